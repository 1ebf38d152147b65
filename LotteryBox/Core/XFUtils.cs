using System;
using LotteryBox.Resources;
using Xamarin.Forms;

namespace LotteryBox.Core
{
    /// <summary>
    /// EnumFromString drops spaces and ignores case, so "Mega Millions" gives
    /// GameType.MegaMillions; text with no match throws ArgumentException. Translate gives back the
    /// key when no resource has it.
    /// </summary>
    public static class XFUtils
    {
        /// <summary>The enum value named by the text (spaces and case left aside)</summary>
        public static T EnumFromString<T>(string text) where T : struct => (T)System.Enum.Parse(typeof(T), text.Replace(" ", ""), true);

        /// <summary>The text in the app's language: its resource when it names one, else itself</summary>
        public static string Translate(this string text) => AppResources.ResourceManager.GetString(text) ?? text;
    }

    /// <summary>The app's messages between pages (Xamarin.Forms' MessagingCenter)</summary>
    public static class MessagingCenterService
    {
        /// <summary>
        /// The callback fires only for messages sent with this same TSender type and message name.
        /// </summary>
        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback) where TSender : class =>
            MessagingCenter.Subscribe(subscriber, message, callback);

        /// <summary>
        /// Reaches only subscribers that registered with this sender type and message.
        /// </summary>
        public static void Send<TSender>(TSender sender, string message) where TSender : class => MessagingCenter.Send(sender, message);
    }
}
