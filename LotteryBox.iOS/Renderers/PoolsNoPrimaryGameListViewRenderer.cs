/*
 * Renders the pools list on iOS with native multiple selection enabled, and copies each selection
 * from the list into the bound view model's SelectedItem collection.
 */
using System;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using UIKit;
using LotteryBox;
using LotteryBox.iOS.Renderers;
using Xamarin.Forms;
using LotteryBox.ViewModels;
using LotteryBox.Models;
using CoreGraphics;
using LotteryBox.Controls;

[assembly: ExportRenderer(typeof(NativePoolsNoPrimaryGameListView), typeof(PoolsNoPrimaryGameListViewRenderer))]

namespace LotteryBox.iOS.Renderers
{
    public class PoolsNoPrimaryGameListViewRenderer : ListViewRenderer
    {
        #region ViewModel
        /// <summary>
        /// Taken from the list's BindingContext when the element attaches; the as cast gives null
        /// when the context is another type.
        /// </summary>
        private PoolListNoPrimaryGameSelectionViewModel _ViewModel;
        #endregion

        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                _ViewModel = e.NewElement.BindingContext as PoolListNoPrimaryGameSelectionViewModel;

                Control.AllowsSelection = true;
                Control.AllowsMultipleSelection = true;

                // Subscribed once per new element, so the handler runs for every ItemSelected the
                // list raises.
                e.NewElement.ItemSelected += List_CellItemTapped;

                return;
            }

            return;
        }

        private async void List_CellItemTapped(object source, EventArgs e)
        {
            var listView = source as ListView;
            if (listView != null)
            {
                // Clearing before adding keeps one entry: selecting A then B leaves only B in
                // SelectedItem, although the native table allows several.
                _ViewModel.SelectedItem.Clear();

                _ViewModel.SelectedItem.Add((PoolItemDetail)listView.SelectedItem);

                return;             
            }
            return;
        }
    }
}
