/*
 * Holds the data for sharing a game's results. The constructor records the game type, name and
 * navigation, and the remaining fields are filled through set-only properties that raise
 * PropertyChanged with the property's name. None of these properties has a getter, so values flow
 * into the view model but are never read back through them.
 */
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Helpers;
using LotteryBox.Models;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace LotteryBox.ViewModels
{
	public class ShareGameResultsViewModel : ViewModelBase
	{
        string _Title;
        string _SubTitle;

        INavigation _Navigation;

        ObservableRangeCollection<PurchaseItem> _GameBag;

        GameType _GameType;
        public GameType GameType
        {
            set
            {

                this._GameType = value;
                OnPropertyChanged("GameType");
            }
        }

        string _GameName;
        public string GameName
        {
            set
            {
                this._GameName = value;
                OnPropertyChanged("GameName");
            }
        }

        public ObservableRangeCollection<PurchaseItem> GameBag
        {
            set
            {

                this._GameBag = value;
                OnPropertyChanged("GameBag");
            }
        }

        public string Title
        {
            set
            {

                this._Title = value;
                OnPropertyChanged("Title");
            }
        }

        public string SubTitle
        {
            set
            {

                this._SubTitle = value;
                OnPropertyChanged("SubTitle");
            }
        }

        public Xamarin.Forms.Color BackgroundColor
        {
            set
            {
                // The assigned value is not stored; setting this only raises the change
                // notification.
                OnPropertyChanged("BackgroundColor");
            }
        }

        public ShareGameResultsViewModel(GameType gameType, string gameName, INavigation navigation)
        {
            // Assigned through the property setters so bindings are notified; Title, SubTitle and
            // GameBag stay unset until assigned later.
            GameType = gameType;
            GameName = gameName;
            _Navigation = navigation;


        }
    }
}
