/*
 * Gives every CustomEntry on iOS a keyboard accessory toolbar with a single Done button that
 * dismisses the keyboard. OnElementChanged builds the toolbar once the native text field exists.
 */
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using LotteryBox.Controls;
using LotteryBox.iOS.Renderers;
using System;


[assembly: ExportRenderer(typeof(CustomEntry), typeof(CustomEntryRenderer))]
namespace LotteryBox.iOS.Renderers
{   
    /// <summary>
    /// Custom entry renderer iOS
    /// </summary>
    public class CustomEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// on Element changed
        /// </summary>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // AddDoneButton reads Control's frame and sets its accessory view, so it runs only
            // once the native field exists.
            if (Control != null)
            {
                this.AddDoneButton();
            }
        }

        /// <summary>
        /// Add Done Button
        /// </summary>
        protected void AddDoneButton()
        {
            // The toolbar is 44 points tall and takes its width from the field's frame at this
            // moment; if that width is still zero, so is the toolbar's.
            UIToolbar toolbar = new UIToolbar
            {
                Frame = new System.Drawing.RectangleF(0.0f, 0.0f, (float)Control.Frame.Size.Width, 44.0f)
            };

            var doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, (sender, args) =>
            {
                // Resigning first responder ends editing and hides the keyboard.
                this.Control.ResignFirstResponder();
            });

            toolbar.Items = new[]
            {
               doneButton
            };

            // UIKit shows the accessory view above the keyboard whenever this field is focused.
            Control.InputAccessoryView = toolbar;
        }

        void OnEventRaised(object sender, EventArgs args)
        {
        
        }
    }
}
