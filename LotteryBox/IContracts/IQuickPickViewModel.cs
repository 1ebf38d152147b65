namespace LotteryBox.IContracts
{
    /// <summary>A view model that makes quick picks</summary>
    public interface IQuickPickViewModel
    {
    }
}
