/*
 * Holds a completion result: a list of CloudKitCADailyDerbyPastResult items and an Error. Bags and
 * Data set the same list, and only Data reads it back.
 */
using System.Collections.Generic;
using LotteryBox.Data.Models;
using LotteryBox.iOS.Enums;

namespace LotteryBox.iOS.Helpers
{
    public class CADailyDerbyBagCompletionItem
    {
        private List<CloudKitCADailyDerbyPastResult> bags;
        public List<CloudKitCADailyDerbyPastResult> Bags { set => bags = value; }

        Error completionError;
        public Error CompletionError { set => completionError = value; }

        public List<CloudKitCADailyDerbyPastResult> Data { get => bags; set => bags = value; }
    }
}
