/*
 * Code-behind for a pool list page. The constructor builds a PoolsPageViewModel from the page's
 * Navigation, game type and needsClose flag, and picks the title from activePools. OnAppearing
 * passes first-time loading to the view model. Tapping a pool then either opens a popup through
 * the view model or reloads member pools and shows App.PoolsPage.
 */
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Models;
using LotteryBox.Utilities;
using LotteryBox.ViewModels.Pools;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LotteryBox.ViewModels.Primary_Game;

namespace LotteryBox.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PoolsPage : ContentPage
    {
        public PoolsPage(bool activePools, bool needsClose, GameType gameType = GameType.None)
        {
            InitializeComponent();
            BindingContext = new PoolsPageViewModel(Navigation, gameType, needsClose);

            if (activePools)
            {
                Titlebar.Title = "Active Pools";
            }
            else
            {
                Titlebar.Title = "Pool Status";
            }
            nativeListView.ItemSelected += nativeListView_ItemSelected;
        }

        #region * * *  Overrides  * * *

        protected override void OnAppearing()
        {
            // If the binding context is missing or of another type, the null-conditional yields
            // null, which never equals false, so loading is skipped. Otherwise the view model
            // loads only while it reports itself uninitialized.
            if ((BindingContext as PoolsPageViewModel)?.IsInitialized == false)
            {
                ((PoolsPageViewModel) BindingContext).OnAppearing();
            }

            base.OnAppearing();
        }

        #endregion

        #region * * *  Event handling  * * *

        void nativeListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (nativeListView.SelectedItem is PoolItem poolItem)
            {
                // With NeedsClose set, the tapped pool is stored on the view model and its popup
                // flag is raised. Otherwise the primary game page's view model reloads member
                // pools before App.PoolsPage becomes the master page's detail.
                if (((PoolsPageViewModel) BindingContext).NeedsClose == true)
                {
                    ((PoolsPageViewModel) BindingContext).SelectedPoolItem = poolItem;
                    ((PoolsPageViewModel) BindingContext).OpenPoolPopup = true;
                }
                else
                {
                    ((SelectPrimaryGamePageViewModel) App.SelectPrimaryGamePage.BindingContext).GetMemberPools();
                    App.LotteryBoxPage.Detail = App.PoolsPage;
                }
            }
        }

        #endregion
    }
}
