/*
 * Registers iOSListViewRenderer for CustomizableListView; it performs the stock ListView rendering
 * and adds no native changes of its own.
 */
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(CustomizableListView), typeof(iOSListViewRenderer))]

namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// IOS list view renderer 
    /// </summary>
    public class iOSListViewRenderer : ListViewRenderer
    {     
        
        /// <summary>
        /// on element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            // The base call creates the UITableView in Control.
            base.OnElementChanged(e);

            // Both checks pass only for an attached element with a native table; customization
            // belongs after this guard.
            if (e.NewElement == null || Control == null)
                return;
        }
    }
}
