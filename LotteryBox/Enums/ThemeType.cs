/*
 * Theme choices with explicit integer values from 0 to 5.
 */
namespace LotteryBox.Enums
{
    public enum ThemeType
    {
        Default = 0,
        Dark = 1,
        Halloween = 2,
        Christmas = 3,
        Birthday = 4,
        Wedding = 5
    }
}
