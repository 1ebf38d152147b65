/*
 * Declares a service class whose only member is an empty parameterless constructor.
 */
namespace LotteryBox.Services
{
    using LotteryBox.Data.Models;
    
    public class CloudKitCAFantasy5Service
    {
        public CloudKitCAFantasy5Service()
        {
        }
    }
}
