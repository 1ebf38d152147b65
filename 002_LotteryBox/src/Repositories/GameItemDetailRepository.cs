using LotteryBox.IContracts;
using LotteryBox.Models;
using LotteryBox.Resources;
using FormsToolkit;
using LotteryBox.Data.Models;
using LotteryBox.Managers;
using LotteryBox.Data;
using LotteryBox.Services.Contracts;

namespace LotteryBox.Repositoties
{
    public class GameItemDetailRepository : IGameItemDetailRepository
    {
        public GameItemDetailRepository()
        {
        }
    }
}
