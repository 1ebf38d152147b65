/*
 * Renders PaddedListViewControl on iOS by replacing the table's data source with a
 * PaddedListViewSource, which is handed the control, the native table and the source the base
 * renderer had installed.
 */
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using CoreGraphics;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using LotteryBox.ViewModels;


[assembly: ExportRenderer(typeof(PaddedListViewControl), typeof(PaddedListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{    
    /// <summary>
    /// Padded list view renderer iOS
    /// </summary>
    public class PaddedListViewRenderer : ListViewRenderer
    {
        /// <summary>
        /// on Element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            // Replacement happens only for an attached element with an existing native table.
            if (e.NewElement == null || Control == null)
                return;

            // Read before replacement so the wrapper receives the base renderer's source rather
            // than itself.
            var source = Control.Source;

            // The cast holds because this renderer is registered only for PaddedListViewControl.
            Control.Source =
                new PaddedListViewSource((PaddedListViewControl)e.NewElement,
                Control,
                source);
        }
    }
}
