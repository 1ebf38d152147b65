/*
 * Renders FeedListView on iOS with a transparent table background and invisible separator lines;
 * everything else is left to the stock list view renderer.
 */
using CoreGraphics;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using LotteryBox.Models;
using LotteryBox.ViewModels;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(FeedListView), typeof(FeedListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Feed list view renderer iOS
    /// </summary>
    public class FeedListViewRenderer : ListViewRenderer
    {
        FeedPageViewModel _ViewModel;

        /// <summary>
        /// on element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            // Skips styling when no native table exists or the element is being detached.
            if (Control == null || e.NewElement == null)
                return;

            // The clear background lets the page behind the list show through, and the clear
            // separator color hides the lines between cells without changing the separator style.
            Control.BackgroundColor = UIColor.Clear;
            Control.SeparatorColor = UIColor.Clear;


        }
    }
}
