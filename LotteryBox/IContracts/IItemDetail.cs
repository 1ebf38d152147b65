namespace LotteryBox.IContracts
{
    /// <summary>
    /// An item of a game list
    /// </summary>
    public interface IItemDetail
    {
    }

    /// <summary>
    /// The values a game list reads from a game; all are read-only here.
    /// </summary>
    public interface IGameItemDetail
    {
        int GameID { get; }

        int GameTypesID { get; }

        bool IsStarGame { get; }
    }

    public interface IGameItemDetailRepository
    {
    }
}
