/*
 * Holds a list of CloudKitReferral records and an Error, both set through write-only properties;
 * nothing here reads them back.
 */
using LotteryBox.Data.Models;
using LotteryBox.iOS.Enums;
using System.Collections.Generic;

namespace LotteryBox.iOS.Helpers
{
    public class ReferralBagCompletionItem
    {
        private List<CloudKitReferral> bags;
        public List<CloudKitReferral> Bags { set => bags = value; }

        Error completionError;
        public Error CompletionError { set => completionError = value; }
    }
}
