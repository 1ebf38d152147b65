using System.Collections.Generic;
using UIKit;

namespace LotteryBox.iOS
{
    public enum AnalyticTypes
    {
        BuyLotteryCustomCollection
    }

    /// <summary>The app's analytics events, kept on the device</summary>
    public static class Analytic
    {
        /// <summary>
        /// The list grows with every Post, and nothing here clears it.
        /// </summary>
        public static List<(AnalyticTypes Type, (string Key, string Value)[] Values)> Events { get; } = new List<(AnalyticTypes, (string, string)[])>();

        /// <summary>
        /// The values are kept in the order given; no values gives an empty array.
        /// </summary>
        public static void Post(AnalyticTypes type, params (string Key, string Value)[] values) => Events.Add((type, values));
    }

    public static class UIViewExtensions
    {
        /// <summary>Lets a view size itself: removes the size constraints set on it</summary>
        public static void RemoveSizingConstraints(this UIView view) => view.RemoveConstraints(view.Constraints);
    }
}
