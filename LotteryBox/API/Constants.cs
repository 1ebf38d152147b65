namespace LotteryBox.API
{
    /// <summary>Fixed values of the results' number texts.</summary>
    public static class Constants
    {
        public static class LiteralConstants
        {
            /// <summary>
            /// One space character, kept as a named constant for the number texts.
            /// </summary>
            public const string whiteSpace = " ";
        }
    }
}
