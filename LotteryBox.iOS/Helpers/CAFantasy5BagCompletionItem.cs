/*
 * Holds a completion result: a list of CloudKitCAFantasy5PastResult items and an Error. Bags and
 * Data set the same list, and only Data reads it back.
 */
using System.Collections.Generic;
using LotteryBox.Data.Models;
using LotteryBox.iOS.Enums;

namespace LotteryBox.iOS.Helpers
{
    public class CAFantasy5BagCompletionItem
    {
        private List<CloudKitCAFantasy5PastResult> bags;
        public List<CloudKitCAFantasy5PastResult> Bags { set => bags = value; }

        Error completionError;
        public Error CompletionError { set => completionError = value; }

        public List<CloudKitCAFantasy5PastResult> Data { get => bags; set => bags = value; }
    }
}
