/*
 * Backs the custom games page with a list of custom games that is created when first read, a
 * no-games flag and a message, all stored without change notification.
 */
using System.Collections.ObjectModel;
using LotteryBox.Models;
using LotteryBox.Data;

namespace LotteryBox.ViewModels
{
    public class CustomGamesPageViewModel : ViewModelBase
    {
        ObservableCollection<CustomGameItem> _CustomGamesBag;
        bool _NoCustomGameFound;
        string _Message;


        public ObservableCollection<CustomGameItem> CustomGamesBag
        {
            set { this._CustomGamesBag = value; }
            // When the field is null, reading creates an empty collection through the setter, so
            // this getter never returns null.
            get
            {
                if (_CustomGamesBag is null)
                    CustomGamesBag = new ObservableCollection<CustomGameItem>();

                return _CustomGamesBag;
            }
        }
        public bool NoCustomGameFound { set { _NoCustomGameFound = value; } get { return _NoCustomGameFound; } }

        public string Message { set { _Message = value; } get { return _Message; } }



        public CustomGamesPageViewModel()
        {
        }
    }
}
