/*
 * Renders GameColorListView on iOS with a transparent background and hidden separators, and keeps
 * the element's binding context as a CustomizeGameColorViewModel.
 */
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using LotteryBox.ViewModels;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(GameColorListView), typeof(GameColorListViewRenderer))]
namespace LotteryBox.iOS.Renderers
{
    /// <summary>
    /// Game color list view renderer iOS
    /// </summary>
    public class GameColorListViewRenderer : ListViewRenderer
    {
        CustomizeGameColorViewModel _ViewModel;

        /// <summary>
        /// on Element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            base.OnElementChanged(e);

            // Skips all setup when no native table exists or the element is being detached.
            if (Control == null || e.NewElement == null)
                return;

            // Clear background and separator color let the page show through and hide the lines
            // between cells.
            Control.BackgroundColor = UIColor.Clear;
            Control.SeparatorColor = UIColor.Clear;

            // Captured once, when the element is attached; it is null if the context has another
            // type or is set later, since BindingContext changes are not tracked here.
            _ViewModel = e.NewElement.BindingContext as CustomizeGameColorViewModel;          
        }
    }
}
