/*
 * A view model for a feed page. On construction it picks a greeting from the local hour. It holds
 * a bindable list of purchase items and a set that mirrors it. It can move pinned items to the
 * front of that list. A messaging subscription writes live winning numbers and winner flags onto
 * the items that match.
 */
namespace LotteryBox.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FormsToolkit;
    using LotteryBox.Data;
    using LotteryBox.Data.Models;
    using LotteryBox.Helpers;
    using LotteryBox.Models;
    using LotteryBox.Resources;
    using Xamarin.Forms;

    public class FeedPageViewModel : ViewModelBase
    {
        INavigation _Navigation;
        bool _HasElements;
        string _Filter;
        string _FeedStatus;
        string _Greetings;
        ObservableRangeCollection<PurchaseItem> _GameDetailItemBag;
        HashSet<PurchaseItem> _BagSet = (new HashSet<PurchaseItem>());
        bool _HasGameColors;

        /// <summary>
        /// Unlike the other properties, this setter raises no change notification, so bound views
        /// do not see the set being replaced.
        /// </summary>
        public HashSet<PurchaseItem> GameBagSet
        {
            get { return _BagSet; }
            set { _BagSet = value; }
        }

        public bool HasGameColors
        {
            get { return _HasGameColors; }
            set
            {
                _HasGameColors = value;
                OnPropertyChanged();
            }
        }

        public string Filter
        {
            get { return _Filter; }
            set
            {
                _Filter = value;
                OnPropertyChanged();
            }
        }

        public string FeedStatus
        {
            get { return _FeedStatus; }
            set
            {
                _FeedStatus = value;
                OnPropertyChanged();
            }
        }

        public string Greetings
        {
            get { return _Greetings; }
            set
            {
                _Greetings = value;
                OnPropertyChanged();
            }
        }

        public ObservableRangeCollection<PurchaseItem> GameDetailItemBag
        {
            get { return _GameDetailItemBag; }
            set
            {
                _GameDetailItemBag = value;
                OnPropertyChanged();
            }
        }

        public bool HasElements
        {
            get { return _HasElements; }
            set
            {
                _HasElements = value;
                OnPropertyChanged();
            }
        }

        public FeedPageViewModel(INavigation navigation)
        {
            _Navigation = navigation;
            GetGreeting();
        }

        /// <summary>
        /// Hours 12 to 14 match no branch and keep the generic label, so at 13:30 the greeting
        /// stays generic. Hours 4 to 11 give morning, 15 to 18 afternoon, and 19 to 23 or 0 to 3
        /// night.
        /// </summary>
        void GetGreeting()
        {
            // get the current hour
            var time = DateTime.Now.TimeOfDay;
            Greetings = AppResources.FeedPageGenericGreetingsLabel;

            if (time.Hours >= 4 && time.Hours <= 11)
                Greetings = AppResources.FeedPageMorningGreetingsLabel;
            else if(time.Hours >= 15 && time.Hours <= 18)
                Greetings = AppResources.FeedPageAfternoonGreetingsLabel;
            else if(time.Hours >= 19 || time.Hours <= 3)
                Greetings = AppResources.FeedPageNightGreetingsLabel;
        }

        /// <summary>
        /// Does a stable partition: pinned items come first and the rest follow, each group in its
        /// original order, and null entries are dropped. For example, A, B (pinned), C becomes B,
        /// A, C.
        /// </summary>
        void MoveCurrentGameToTop()
        {
            var modified = new List<PurchaseItem>();
            var others = new List<PurchaseItem>();

            foreach (var item in GameDetailItemBag)
            {
                if (item == null)
                    continue;

                // The comparison with true treats a missing preference or a null pin flag as not
                // pinned.
                if (item.UserPreference?.IsPinned == true)
                    modified.Add(item);
                else
                    others.Add(item);
            }

            modified.AddRange(others);

            // Both collections are rebuilt as new instances rather than reordered in place.
            // Assigning the bag raises a property change so bindings pick up the new list. A
            // duplicate item appears twice in the bag but only once in the set.
            GameDetailItemBag = new ObservableRangeCollection<PurchaseItem>();
            GameBagSet = new HashSet<PurchaseItem>();

            foreach (var i in modified)
            {
                GameDetailItemBag.Add(i);
                GameBagSet.Add(i);
            }
        }

        public void UnSubscribeToLiveFeed()
        {
            // Removes the subscription registered under the same live-feed key by
            // SubscribeToLiveFeed.
            MessagingService.Current.Unsubscribe(MessageKeys.LiveFeedUpdated);
        }

        void SubscribeToLiveFeed()
        {
            MessagingService.Current.Subscribe<List<GameResultItem>>(MessageKeys.LiveFeedUpdated, (m, p) =>
            {
                // A null or empty batch of results is ignored.
                if (p == null || p.Count() == 0)
                    return;

                foreach (var game in p)
                {
                    // Matches on the item's game type ID against the result's game type cast to
                    // int. Only the first matching item in the bag is updated, and a null bag
                    // yields no match.
                    var item = GameDetailItemBag?.Where(s => s?.LottoGameTypeID == (int)game.LotteryGameType)?.FirstOrDefault();
                    if (item != null)
                    {
                        // update the winning number
                        item.LottoGameNumbers = game.WinningNumber;

                        // The winning numbers are assigned before IsWinner runs, so the check
                        // receives the already updated item.
                        if (item.UserPreference != null)
                        {
                            // calc if has won
                            item.UserPreference.IsWinner = DataAccessHelpers.IsWinner(item, game);

                            // reset alert message
                            item.UserPreference.WinningAlertMessage = null;
                        }
                    }
                }
            });
        }
    }
}
