namespace LotteryBox.Data.Enums
{
    /// <summary>
    /// The games, stored as their number in the GameType columns of the data models (0 = Power Ball, 1 = Mega Millions)
    /// </summary>
    public enum GameType
    {
        /// <summary>
        /// None is -1, so Powerball is 0 and each later member counts up by one. A member added
        /// anywhere but the end renumbers every member after it.
        /// </summary>
        None = -1,
        Powerball,
        MegaMillions,
        NorthCarolinaCash5,
        NewYorkLotto,
        MissourriLotto,
        MOShowMeCash,
        LuckyForLife,
        EuroJackpot,
        SuperLotto,
        Pick3,
        Pick4,
        Cash5,
        Classic3,
        Lotto,
        LottoSixFortyTwo,
        LottoOrLotti,
        Lotto649,
        LottoMax,
        PlayDay,
        LottoAllStar,
        Euromillion,
        DailyGrand,
        LottoKeno,
        DailyKiniplay,
        DailyKiniguess,
        Monthly,
        Historic,
        Simulation,
        Predefine,
        Custom,
        CustomPowerball,
        CustomEuroMillion,
        /// <summary>
        /// These aliases share the numbers above, so ToString of such a value may give either name.
        /// </summary>
        NCCash5 = NorthCarolinaCash5,
        MissouriLotto = MissourriLotto,
        PowerBall = Powerball,
        MegaMillion = MegaMillions
    }
}
