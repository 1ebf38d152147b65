namespace LotteryBox.Data.Models
{
    /// <summary>
    /// A referral record of CloudKit, as a batch of fetched referrals holds it
    /// </summary>
    public class CloudKitReferral
    {
    }
}
