namespace LotteryBox.IContracts
{
    /// <summary>The iOS sound player that view models keep</summary>
    public interface IiOSSound
    {
    }
}
