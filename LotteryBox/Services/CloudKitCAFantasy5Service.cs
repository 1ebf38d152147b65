namespace LotteryBox.Services
{
    // LotteryBox.Services.CloudKitCAFantasy5Service
    using LotteryBox.Data.Models;
    
    public class CloudKitCAFantasy5Service
    {
        public CloudKitCAFantasy5Service()
        {
        }
    }
}
