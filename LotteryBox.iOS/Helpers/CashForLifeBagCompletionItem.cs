/*
 * Holds a completion result: a CloudKitCash4LifePastResult list and an Error. Bags and Data set
 * one shared list, and only Data reads it back.
 */
using LotteryBox.Data.Models;
using LotteryBox.iOS.Enums;
using System.Collections.Generic;

namespace LotteryBox.iOS.Helpers
{
    public class CashForLifeBagCompletionItem
    {
        private List<CloudKitCash4LifePastResult> bags;
        public List<CloudKitCash4LifePastResult> Bags { set => bags = value; }

        Error completionError;
        public Error CompletionError { set => completionError = value; }

        public List<CloudKitCash4LifePastResult> Data { get => bags; set => bags = value; }
    }
}
