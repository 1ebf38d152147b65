namespace LotteryBox.Enums
{
    /// <summary>The kind of a ball in a drawn line</summary>
    public enum GameItemType
    {
        /// <summary>
        /// WhiteBall is 0, the value held when no kind is set.
        /// </summary>
        WhiteBall,
        YellowBall,
        RedBall,
        GreenBall
    }
}
