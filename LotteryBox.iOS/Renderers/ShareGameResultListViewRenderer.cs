/*
 * Renders ShareGameResultListView on iOS with row selection switched off on the native table.
 */
using Xamarin.Forms.Platform.iOS;
using Foundation;
using UIKit;
using LotteryBox.iOS.Renderers;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.ShareGameResultListView), typeof(LotteryBox.iOS.Renderers.ShareGameResultListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class ShareGameResultListViewRenderer : ListViewRenderer
    {
        #region ViewModel
        private ViewModels.ShareGameResultsViewModel _ViewModel;
        #endregion

        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            // With selection off, tapping a row does not select or highlight it; Control exists
            // only after the base call.
            Control.AllowsSelection = false;

            return;
        }
    }
}
