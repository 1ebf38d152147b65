/*
 * Backs the form for editing a custom game. The constructor keeps the given game, sets a fixed
 * status message and fills the colour theme choices, and each property raises change notification
 * through SetProperty when it is replaced.
 */
using System.Collections.Generic;
using Xamarin.Forms;

using LotteryBox.Data.Models;
using LotteryBox.Models;
using LotteryBox.Data;



namespace LotteryBox.ViewModels
{
    public class EditCustomGamePageViewModel : ViewModelBase
    {
        #region C'tor
        public EditCustomGamePageViewModel(CustomGameItem game)
        {
            Game = game;
            StatusMessage = "Complete the form below to update the selected game";

            GetThemes();
        }
        #endregion

        #region Properties
        private CustomGameItem _Game;
        private string _StatusMessage;
        private List<string> _ThemeBag;

        public CustomGameItem Game
        {
            get => _Game;
            set { SetProperty(ref _Game, value); }
        }
        
        public string StatusMessage
        {
            get => _StatusMessage;
            set { SetProperty(ref _StatusMessage, value); }
        }

        public List<string> ThemeBag
        {
            get => _ThemeBag;
            set { SetProperty(ref _ThemeBag, value); }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Replaces ThemeBag with a new list of eight colour names each time it runs, so the view
        /// is notified of the whole list rather than of single items.
        /// </summary>
        public void GetThemes()
        {
            ThemeBag = new List<string>() { "Pink", "Yellow", "Red", "Orange", "Green", "Cyan", "Blue", "Violet" };
        }
        #endregion
    }
}
