namespace LotteryBox.IContracts
{
    /// <summary>A view model that checks numbers against a draw (a game's, or a custom game's pool)</summary>
    public interface ICheckNumbersViewModel
    {
    }

    /// <summary>The plays kept in the bet bucket</summary>
    public interface IBetBucketViewModel
    {
    }

    /// <summary>The favorite combinations</summary>
    public interface IFavoritesViewModel
    {
    }

    /// <summary>The history of checks and winnings</summary>
    public interface IHistoryViewModel
    {
    }
}
