/*
 * Holds a completion result: a CloudKitEuroJackpotPastResult list and an Error. Bags and Data set
 * one shared list, and only Data reads it. Error reads and writes the same field that
 * CompletionError sets.
 */
using System.Collections.Generic;
using LotteryBox.Data.Models;
using LotteryBox.iOS.Enums;

namespace LotteryBox.iOS.Helpers
{
    public class EuroJackpotBagCompletionItem
    {
        private List<CloudKitEuroJackpotPastResult> bags;
        public List<CloudKitEuroJackpotPastResult> Bags { set => bags = value; }

        Error completionError;
        public Error CompletionError { set => completionError = value; }

        public List<CloudKitEuroJackpotPastResult> Data { get => bags; set => bags = value; }

        public Error Error { get => completionError; set => completionError = value; }
    }
}
