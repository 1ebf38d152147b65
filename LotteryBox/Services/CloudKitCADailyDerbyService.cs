/*
 * Declares a service class whose only member is an empty parameterless constructor.
 */
namespace LotteryBox.Services
{
    using LotteryBox.Data.Models;
    
    public class CloudKitCADailyDerbyService
    {
        public CloudKitCADailyDerbyService()
        {
        }
    }
}
