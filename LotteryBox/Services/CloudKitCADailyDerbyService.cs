namespace LotteryBox.Services
{
    // LotteryBox.Services.CloudKitCADailyDerbyService
    using LotteryBox.Data.Models;
    
    public class CloudKitCADailyDerbyService
    {
        public CloudKitCADailyDerbyService()
        {
        }
    }
}
