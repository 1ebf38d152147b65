/*
 * Renders CustomCollectionListView on iOS as a borderless, transparent table with no scroll
 * indicators, and holds a tap handler that buys every item in the bound custom game collection.
 * The handler reads the list's binding context as CustomGameCollectionPageViewModel, posts one
 * analytics event per gaming item, then awaits ProcessPurchases. A static CellTapGuard flag, also
 * used by the pools list renderer, is checked and raised around this work so a tap arriving while
 * it is raised returns at once.
 */
using System;
using System.Threading.Tasks;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using LotteryBox.Controls;
using LotteryBox.ViewModels;
using LotteryBox.iOS.Renderers;
using LotteryBox.Models;
using LotteryBox.Helpers;


[assembly: ExportRenderer(typeof(CustomCollectionListView), typeof(CustomCollectionListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Custom collection list view renderer iOS
    /// </summary>
    public class CustomCollectionListViewRenderer : ListViewRenderer
    {
        /// <summary>
        /// Reassigned from the tapped list's binding context on each tap; it is null if that
        /// context is not a CustomGameCollectionPageViewModel.
        /// </summary>
        CustomGameCollectionPageViewModel _ViewModel;

        /// <summary>
        /// on Element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            // The base call creates the UITableView in Control, which the styling below needs.
            base.OnElementChanged(e);

            // NewElement is null while the renderer is being detached, so styling is skipped then.
            if (e.NewElement == null || Control == null)
                return;

            // Separators are hidden both by style and by a clear color, and the clear background
            // lets the page behind the table show through.
            Control.SeparatorStyle = UITableViewCellSeparatorStyle.None;
            Control.SeparatorColor = UIColor.Clear;
            Control.BackgroundColor = UIColor.Clear;
            Control.ShowsVerticalScrollIndicator = false;
            Control.ShowsHorizontalScrollIndicator = false;
            Control.RemoveSizingConstraints();
        }

        /// <summary>
        /// The guard is read before any await, so a call arriving while a run is active returns
        /// synchronously.
        /// </summary>
        async private void List_CellItemTapped(object source, EventArgs e)
        {
            //Stop from excessive calling
            if (Helpers.CellTapGuard.IsWorking)
                return;

            // Yields once before the guard is raised; the flag goes up only after this
            // continuation resumes.
            await Task.Delay(1);

            // Raised before the purchase work and lowered at the end, so taps arriving in between
            // are dropped.
            Helpers.CellTapGuard.IsWorking = true;
            var listView = source as CustomCollectionListView;

            if (listView != null)
            {
                _ViewModel = listView.BindingContext as CustomGameCollectionPageViewModel;

                // One analytics event per item: with three gaming items, three
                // BuyLotteryCustomCollection posts are made before any purchase is processed.
                foreach (PurchaseItem item in _ViewModel.CustomGameCollection.GamingItems)
                {

                    // Numeric fields are sent as strings through ToString, while Case0 is sent as
                    // is under the key text.
                    Analytic.Post(AnalyticTypes.BuyLotteryCustomCollection,
                        ("lotteryKind", item.LotteryKind.ToString()),
                        ("LotteryName", item.LotteryName),
                        ("NumberA", item.NumberA.ToString()),
                        ("NumberB", item.NumberB.ToString()),
                        ("NumberC", item.NumberC.ToString()),
                        ("NumberD", item.NumberD.ToString()),
                        ("NumberE", item.NumberE.ToString()),
                        ("NumberF", item.NumberF.ToString()),
                        ("Power", item.PowerBall.ToString()),
                        ("winningTurnover", item.WinningTurnover.ToString()),
                        ("playersTurnover", item.PlayersTurnover.ToString()),
                        ("price", item.Price.ToString()),
                        ("text", item.Case0));
                }
                // Awaited, so the guard stays raised until all purchases have been processed.
                await _ViewModel.ProcessPurchases();
            }
            // Also reached when the sender is not a CustomCollectionListView, so that path lowers
            // the flag too.
            Helpers.CellTapGuard.IsWorking = false;
        }
    }
}
