using LotteryBox.IContracts;
using LotteryBox.Models;
using LotteryBox.Resources;
using LotteryBox.Data.Models;
using LotteryBox.Data;
using Xamarin.Forms;

[assembly: Dependency(typeof(LotteryBox.Repositoties.GameItemDetailRepository))]

namespace LotteryBox.Repositoties
{
    public class GameItemDetailRepository : IGameItemDetailRepository
    {
        public GameItemDetailRepository()
        {
        }
    }
}
