namespace LotteryBox.Models
{
    /// <summary>A member (contact) as the pool member pages list and pick it.</summary>
    public interface IContactItemDetail
    {
        /// <summary>
        /// Get-only, so code holding this interface can read the member id but cannot change it.
        /// </summary>
        int idMember { get; }
    }
}
