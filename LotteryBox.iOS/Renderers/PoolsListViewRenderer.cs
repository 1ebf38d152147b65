/*
 * Renders NativePoolsListView on iOS as a borderless, transparent table without scroll indicators,
 * and holds a tap handler that opens a random-ball NumberPickerPage. The handler takes its
 * settings from the list's PoolListViewModel binding context and the selected
 * CollectionAutoFillButton, then disables the list. The static CellTapGuard flag, shared with the
 * custom collection renderer, is checked and raised around this work.
 */
using System;
using System.Threading.Tasks;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using CoreGraphics;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using LotteryBox.Models;
using LotteryBox.Helpers;
using LotteryBox.ViewModels;


[assembly: ExportRenderer(typeof(NativePoolsListView), typeof(PoolsListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Pools list view renderer iOS
    /// </summary>
    public class PoolsListViewRenderer : ListViewRenderer
    {
        /// <summary>
        /// Reassigned from the tapped list's binding context on each tap.
        /// </summary>
        PoolListViewModel _ViewModel;

        /// <summary>
        /// on Element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            // NewElement is null while the renderer is being detached, so styling is skipped then.
            if (e.NewElement == null || Control == null)
                return;

            // Separators are hidden both by style and by clear color, and the table background is
            // made see-through.
            Control.SeparatorStyle = UITableViewCellSeparatorStyle.None;
            Control.SeparatorColor = UIColor.Clear;
            Control.BackgroundColor = UIColor.Clear;
            Control.ShowsVerticalScrollIndicator = false;
            Control.ShowsHorizontalScrollIndicator = false;
            Control.RemoveSizingConstraints();
        }

        /// <summary>
        /// Returns at once while the shared guard is raised, including while a custom collection
        /// purchase is running.
        /// </summary>
        async private void List_CellItemTapped(object source, EventArgs e)
        {
            //Stop from excessive calling
            if (Helpers.CellTapGuard.IsWorking)
                return;

            // Yields once before the guard is raised; the flag goes up only after this
            // continuation resumes.
            await Task.Delay(1);

            Helpers.CellTapGuard.IsWorking = true;
            var listView = source as NativePoolsListView;

            if (listView != null)
            {
                _ViewModel = listView.BindingContext as PoolListViewModel;

                // The push is not awaited, so the guard is lowered below as soon as navigation
                // starts; the selected item is passed as null if it is not a
                // CollectionAutoFillButton.
                _ = App.Navigation.PushAsync(new LotteryBox.Views.NumberPickerPage(BallSelectionType.Random, _ViewModel.AccessibleBallOptions, _ViewModel.CurrentGame, listView.SelectedItem as CollectionAutoFillButton, _ViewModel.ListedPowerballOptions, _ViewModel.NumberOfNumbersInPool));

                ElementController.SetValueFromRenderer(Xamarin.Forms.ListView.IsEnabledProperty, false); //disable the tapping if you are tapping a already selected cell, so that it cant tap teh same selected cell multiple times
            }
            // Also reached when the sender is not a NativePoolsListView, so that path lowers the
            // flag too.
            Helpers.CellTapGuard.IsWorking = false;
        }
    }
}
