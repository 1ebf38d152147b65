using System;

namespace LotteryBox.BL.CustomExceptions
{
    /// <summary>An error of a game's color buttons, shown to the user as it is</summary>
    public class CustomStackButtonException : Exception
    {
        /// <summary>
        /// The message reaches the user unchanged, so it must be readable text.
        /// </summary>
        public CustomStackButtonException(string message) : base(message)
        {
        }
    }
}
