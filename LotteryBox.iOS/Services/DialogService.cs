/*
 * Shows UIKit alerts without needing an existing page by creating a transparent UIWindow, making
 * it key and visible, and presenting the alert from its empty root view controller. One overload
 * offers OK and, only when a callback is given, Cancel, reporting true or false; the other adds a
 * text field and reports the entered text on OK or null on Cancel.
 */
using Foundation;
using FormsToolkit;
using LotteryBox.iOS.Services;
using LotteryBox.IContracts;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using Xamarin.Forms; 

[assembly: Xamarin.Forms.Dependency(typeof(DialogService))]
namespace LotteryBox.iOS.Services
{
    public class DialogService : IDialogService
    {
        public DialogService()
        {
        }

        public void ShowAlert(string title, string message, string okText = "OK", string cancelText = "Cancel", AlertOKCancelDelegate action = null)
        {
            var alert = UIAlertController.Create(title, message, UIAlertControllerStyle.Alert);

            // Without a callback the alert has this single OK button, and pressing it only
            // dismisses the alert.
            alert.AddAction(UIAlertAction.Create(okText, UIAlertActionStyle.Default, actionOK => {
                if (action != null)
                    action(true);
            }));

            if (action != null)
                alert.AddAction(UIAlertAction.Create(cancelText, UIAlertActionStyle.Default, actionCancel => {
                    action(false);
                }));

            // A window level of Alert + 1 places this window above windows at the standard alert
            // level.
            var alertWindow = new UIWindow
            {
                TintColor = Xamarin.Forms.Color.FromHex("#264973").ToUIColor(),
                Screen = UIScreen.MainScreen,
                BackgroundColor = UIColor.Clear,
                WindowLevel = UIKit.UIWindowLevel.Alert + 1,
            };
            alertWindow.RootViewController = new UIViewController();
            alertWindow.RootViewController.View.BackgroundColor = UIColor.Clear;
            alertWindow.MakeKeyAndVisible();
           
            alertWindow.RootViewController.PresentViewController(alert, true, null);
        }

        public void ShowAlert(string title, string message, string placeholder, AlertTextInputDelegate action = null)
        {
            UITextField field = null;

            var alert = UIAlertController.Create(title, message, UIAlertControllerStyle.Alert);

            alert.AddTextField(textField => {
                // The configuration handler runs during AddTextField, before any button can be
                // pressed, so OK can later read this field's current text; the placeholder
                // argument becomes the initial editable text, not a gray hint.
                field = textField;
                textField.Text = placeholder;
            });

            alert.AddAction(UIAlertAction.Create("OK", UIAlertActionStyle.Default, actionOK => {
                if (action != null)
                    action(true, field.Text);
            }));

            if (action != null)
                alert.AddAction(UIAlertAction.Create("Cancel", UIAlertActionStyle.Default, actionCancel => {
                    action(false, null);
                }));
          
            var alertWindow = new UIWindow
            {
                TintColor = Xamarin.Forms.Color.FromHex("#264973").ToUIColor(),
                Screen = UIScreen.MainScreen,
                BackgroundColor = UIColor.Clear,
                WindowLevel = UIKit.UIWindowLevel.Alert + 1,
            };
            alertWindow.RootViewController = new UIViewController();
            alertWindow.RootViewController.View.BackgroundColor = UIColor.Clear;
            alertWindow.MakeKeyAndVisible();

            alertWindow.RootViewController.PresentViewController(alert, true, null);



        }
    }

}
