/*
 * Holds the image file names that show each game's name, one constant string per game.
 */
namespace LotteryBox.Helpers
{
    /// <summary>The images of the games' names</summary>
    public static class ResourceImages
    {
        /// <summary>
        /// Being const, these values are copied into the code that uses them, so a renamed file
        /// needs those callers rebuilt.
        /// </summary>
        public const string MEGAMILLIONSGAMENAME = "megamillions_name.png";
        public const string POWERBALLGAMENAME = "powerball_name.png";
        public const string PICK3GAMENAME = "pick3_name.png";
        public const string PICK4GAMENAME = "pick4_name.png";
        public const string CASH5GAMENAME = "cash5_name.png";
        public const string BASIC3GAMENAME = "basic3_name.png";
        public const string SUPERLOTTOGAMENAME = "superlotto_name.png";
    }
}
