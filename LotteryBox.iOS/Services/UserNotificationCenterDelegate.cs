/*
 * Handles taps on delivered notifications by opening a page chosen from the tapped action and from
 * the user's login and connectivity state. DidReceiveNotificationResponse maps the action
 * identifier to an AppPage plus the notification's tgId payload value, clears the app badge, then
 * signals completion to the system. ContinueNavigation turns that page request into a modal push
 * through App.Navigation.
 */
using System;
using UserNotifications;
using LotteryBox.Helpers;
using Foundation;
using UIKit;
using LotteryBox.ViewModels;
using LotteryBox.Enums;

namespace LotteryBox.iOS.Services
{
    /// <summary>
    /// User notification center delegate iOS
    /// </summary>
    public class UserNotificationCenterDelegate : UNUserNotificationCenterDelegate
    {
        /// <summary>
        /// Keep a strong reference between notification delegate classes.
        /// </summary>
        public UserNotificationCenterDelegate() 
        { 

        }

        /// <summary>
        /// will present notification
        /// </summary>
        /// <param name="center"></param>
        /// <param name="notification"></param>
        /// <param name="completionHandler"></param>
        public override void WillPresentNotification(UNUserNotificationCenter center, UNNotification notification, Action< UNNotificationPresentationOptions> completionHandler)
        {
        }

        /// <summary>
        /// Did receive notification response
        /// </summary>
        /// <param name="center"></param>
        /// <param name="response"></param>
        /// <param name="completionHandler"></param>
        public override void DidReceiveNotificationResponse(UNUserNotificationCenter center, UNNotificationResponse response, System.Action completionHandler)
        {
            // Any exception here, including one from choosing or starting navigation, is caught
            // and dropped.
            try
            {
                // A plain tap on the notification body carries the system default action
                // identifier, which is non-empty and matches neither name below, so it leads to
                // the feed.
                if (!string.IsNullOrEmpty(response.ActionIdentifier))
                {
                    // Both named actions pass the payload's tgId entry; a missing key or a
                    // non-string value gives a null id.
                    if (response.ActionIdentifier.Equals("OpenGame"))
                        ContinueNavigation(AppPage.FeedPage, response.Notification.Request.Content.UserInfo["tgId"] as NSString);
                    else if (response.ActionIdentifier.Equals("PurchaseNumbers"))
                        ContinueNavigation(AppPage.NumberPickerPage, response.Notification.Request.Content.UserInfo["tgId"] as NSString);
                    else
                        ContinueNavigation(AppPage.FeedPage);
                }
                else
                    ContinueNavigation(AppPage.FeedPage);

                // The app icon badge is cleared once the tap is handled, whichever page was
                // chosen.
                UIApplication.SharedApplication.ApplicationIconBadgeNumber = 0;

                // Inform caller it has been handled
                completionHandler();
            }
            catch (Exception e) 
            { 
            }
        }

        /// <summary>
        /// Continue navigation
        /// </summary>
        /// <param name="page"></param>
        /// <param name="id"></param>
        void ContinueNavigation(AppPage page, string id = null)
        {
            // Pushes are started but not awaited, so failures during the push itself are not
            // caught by this try.
            try
            {
                // Three cases: logged in and online, logged in and offline, and logged out, which
                // always goes to the login page whatever page was asked for.
                if (UserSettings.IsLoggedIn && Technical.InternetConnectivity.HasInternet)
                {
                    if (page == AppPage.NumberPickerPage)
                    {
                        // Online, a number-picker request opens PromotionsMenu for the id inside
                        // the menu rather than NumberPickerPage; a PurchaseNumbers tap carrying a
                        // tgId ends up here.
                        _ = App.Navigation.PushModalAsync(new LotteryBox.Views.NavigationItems.MasterDetailMenu(new LotteryBox.Views.PromotionsMenu(id)));

                        // Stored notification entries are cleared only on this online
                        // number-picker path.
                        if (UserSettings.NotificationDictionary != null)
                            UserSettings.NotificationDictionary.Clear();
                    }
                    else
                    {
                        // Online feed and powerball requests open the default menu page, and the
                        // id is not used.
                        _ = App.Navigation.PushModalAsync(new LotteryBox.Views.NavigationItems.MasterDetailMenu());
                    }
                }
                else if (UserSettings.IsLoggedIn)
                {
                    // Offline, the requested picker page itself is opened inside the menu with the
                    // id.
                    if (page == AppPage.NumberPickerPage)
                    {
                        _ = App.Navigation.PushModalAsync(new LotteryBox.Views.NavigationItems.MasterDetailMenu(new LotteryBox.Views.NumberPickerPage(id)));
                    }
                    else if (page == AppPage.PowerballPickerPage)
                    {
                        // The powerball picker gets the id and a second argument of zero.
                        _ = App.Navigation.PushModalAsync(new LotteryBox.Views.NavigationItems.MasterDetailMenu(new LotteryBox.Views.PowerballPickerPage(id, 0)));
                    }
                    else
                    {
                        // Feed requests, and any other page, open the default menu page.
                        _ = App.Navigation.PushModalAsync(new LotteryBox.Views.NavigationItems.MasterDetailMenu());
                    }
                }
                else
                {
                    // Signed-out users get the login flow, and the id is dropped.
                    _ = App.Navigation.PushModalAsync(new LotteryBox.Views.LoginNavigationPage());
                }
            }
            catch (Exception e)
            {
            }

        }
    }
}
