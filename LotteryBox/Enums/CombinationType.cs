namespace LotteryBox.Enums
{
    /// <summary>How a combination was made: by hand, by quick pick, within a custom range, ...; the titles of the custom collection items</summary>
    public enum CombinationType
    {
        /// <summary>
        /// Numbered from 0 in this order; add kinds at the end so stored values keep their meaning.
        /// </summary>
        Manual,
        QuickPick,
        QuickPicks,
        QuickDraw,
        PredictCombination,
        Combination,
        MyPickedCombination,
        CustomRangeBag,
        BallBoxCombination
    }
}
