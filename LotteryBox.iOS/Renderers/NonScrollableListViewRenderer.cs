/*
 * Registers NonScrollableListView with an iOS list renderer whose element-change hook only defers
 * to the base renderer, so the control renders like a standard ListView.
 */
using CoreGraphics;
using LotteryBox.iOS.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using LotteryBox.ViewModels;
using LotteryBox;

[assembly: Xamarin.Forms.ExportRenderer(typeof(LotteryBox.Controls.NonScrollableListView), typeof(LotteryBox.iOS.Renderers.NonScrollableListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    public class NonScrollableListViewRenderer : ListViewRenderer
    {
        public static void Initialize() { }

        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);
            return;
        }
    }
}
