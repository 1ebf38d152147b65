namespace LotteryBox.Enums
{
    /// <summary>The kind of numbers a pool holds: the pick type of its draw day and the offset of its game</summary>
    public enum NumberType
    {
        /// <summary>
        /// None is the only named value, and it is 0.
        /// </summary>
        None = 0
    }
}
