/*
 * Holds the state for creating or editing a custom collection: an edit flag, a game type, the item
 * being edited, status outputs and a fixed list of three ways to enter combinations. Values arrive
 * through the constructor or write-only setters, and CustomCollectionItems is the only readable
 * member.
 */
using System.Collections.Generic;
using Xamarin.Forms;


using LotteryBox.Enums;
using LotteryBox.Helpers;
using LotteryBox.Models;
using LotteryBox.Data;
using LotteryBox.Data.Enums;

namespace LotteryBox.ViewModels
{
    public class CreateCustomCollectionViewModel : ViewModelBase
    {
        CustomCollectionItem _CustomCollectionItem;
        string _StatusMessage;
        bool _IsSuccess;
        bool _IsAddEntryVisible;
        int _ParentListId;
        GameType _GameType;
        bool _IsEditMode;

        public int ParentListId { set => _ParentListId = value; }

        public GameType GameType { set => _GameType = value; }

        public bool IsEditMode { set => _IsEditMode = value; }

        public CustomCollectionItem CustomCollectionItem { set => _CustomCollectionItem = value; }

        public string StatusMessage { set => _StatusMessage = value; }

        public bool IsSuccess { set => _IsSuccess = value; }

        /// <summary>
        /// gameType defaults to GameType.None; passing a null item leaves the field unset rather
        /// than clearing it.
        /// </summary>
        public CreateCustomCollectionViewModel(bool isEditMode, CustomCollectionItem customCollectionItem = null, GameType gameType = GameType.None)
        {
            _IsEditMode = isEditMode;
            _GameType = gameType;

            if (customCollectionItem != null)
                _CustomCollectionItem = customCollectionItem;
        }

        /// <summary>The ways to add a combination to a collection: picked by hand, quick picks, quick draws within a custom range</summary>
        public List<CustomCollectionItem> CustomCollectionItems { get; } = new List<CustomCollectionItem>
        {
            new CustomCollectionItem { Title = CombinationType.Manual.ToString(), CombinationType = CombinationType.Manual },
            new CustomCollectionItem { Title = CombinationType.QuickPicks.ToString(), CombinationType = CombinationType.QuickPicks },
            new CustomCollectionItem { Title = CombinationType.QuickDraw.ToString(), CombinationType = CombinationType.QuickDraw }
        };
    }
}
