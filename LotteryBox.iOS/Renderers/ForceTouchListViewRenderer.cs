using CoreGraphics;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(ForceTouchListView), typeof(ForceTouchListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Force touch list view renderer iOS
    /// </summary>
    public class ForceTouchListViewRenderer : ListViewRenderer
    {
        /// <summary>
        /// on element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            // The base call builds the native table, so Control is only meaningful after it.
            base.OnElementChanged(e);

            // This returns when there is no native table or the element is being removed.
            if (Control == null || e.NewElement == null)
                return;
        }
    }
}
