/*
 * Holds the state for creating a pool: the game type given at construction, the pool item being
 * built, and status and visibility outputs set from outside.
 */
using Xamarin.Forms;


using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Data;
using LotteryBox.Data.Enums;

namespace LotteryBox.ViewModels
{
    public class CreatePoolViewModel : ViewModelBase
    {
        PoolItem _CurrentPoolItem;
        string _StatusMessage;
        bool _IsSuccess;
        bool _IsAddEntryVisible;
        int _ParentListId;
        GameType _GameType;

        public int ParentListId { set => _ParentListId = value; }

        public GameType GameType { set => _GameType = value; }

        /// <summary>
        /// CurrentPoolItem is the only readable and writable property.
        /// </summary>
        public PoolItem CurrentPoolItem { get => _CurrentPoolItem; set => _CurrentPoolItem = value; }

        public string StatusMessage { set => _StatusMessage = value; }

        public bool IsSuccess { set => _IsSuccess = value; }

        public bool IsAddEntryVisible { set => _IsAddEntryVisible = value; }

        public CreatePoolViewModel(GameType gameType)
        {
            _GameType = gameType;
        }
    }
}
