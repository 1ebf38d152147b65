/*
 * Registers GameItemDetailRepository with the Xamarin.Forms DependencyService so it can be
 * resolved as IGameItemDetailRepository. The class holds only an empty constructor.
 */
using LotteryBox.IContracts;
using LotteryBox.Models;
using LotteryBox.Resources;
using LotteryBox.Data.Models;
using LotteryBox.Data;
using Xamarin.Forms;

[assembly: Dependency(typeof(LotteryBox.Repositories.GameItemDetailRepository))]

namespace LotteryBox.Repositories
{
    public class GameItemDetailRepository : IGameItemDetailRepository
    {
        public GameItemDetailRepository()
        {
        }
    }
}
