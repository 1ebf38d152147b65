using LotteryBox.Data.Models;
using LotteryBox.IContracts;
using LotteryBox.Managers;
using LotteryBox.Resources;
using LotteryBox.Services;
using LotteryBox.Services.Contracts;

namespace LotteryBox.Providers
{
    public class GreetingsProvider
    {
        public GreetingsProvider()
        {
        }
    }
}
