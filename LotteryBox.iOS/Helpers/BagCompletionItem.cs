/*
 * Result holders for CloudKit fetches of past lottery draws, one class per game, each pairing that
 * game's record list with an Error. Bags and CompletionError have public setters but internal
 * getters, so code outside this assembly can fill them but not read them through those names. Some
 * classes add public Data and Error aliases over the same values, and some add a Success flag
 * stored apart from Error. The Texas Lotto holder is built with a query cursor alongside its batch
 * so a caller can ask for the next one.
 */
using System.Collections.Generic;
using CloudKit;
using LotteryBox.Data.Models;
using LotteryBox.iOS.Enums;

namespace LotteryBox.iOS.Helpers{
    public class MegaMillionsBagCompletionItem{
        public List<CloudKitMegaMillionsPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}

        /// <summary>
        /// An alias, not a copy: for example, assigning a list to Data makes Bags return that same
        /// list, and the reverse.
        /// </summary>
        public List<CloudKitMegaMillionsPastResult> Data { get => Bags; set => Bags = value; }

        /// <summary>
        /// Reads and writes CompletionError, giving public read access to a value whose own getter
        /// is internal.
        /// </summary>
        public Error Error { get => CompletionError; set => CompletionError = value; }
    }

    public class MissouriLottoBagCompletionItem{
        public List<CloudKitMissourriLottoPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}

        public List<CloudKitMissourriLottoPastResult> Data { get => Bags; set => Bags = value; }

        public Error Error { get => CompletionError; set => CompletionError = value; }
    }

     public class MissouriShowMeCashBagCompletionItem{
        public List<CloudKitMissouriShowMeCashPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}

        public Error Error { get => CompletionError; set => CompletionError = value; }

        /// <summary>
        /// Independent of Error: setting Success to true leaves any stored error in place, and the
        /// reverse.
        /// </summary>
        public bool Success { get; set; }
    }

     public class NewYorkLottoBagCompletionItem{
        public List<CloudKitNewYorkLottoPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}

        public Error Error { get => CompletionError; set => CompletionError = value; }

        public bool Success { get; set; }
    }

     public class NorthCarolinaCash5BagCompletionItem{
        public List<CloudKitNorthCarolinaCash5PastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}

        public Error Error { get => CompletionError; set => CompletionError = value; }

        public bool Success { get; set; }
    }

     public class PowerballBagCompletionItem{
        public List<CloudKitPowerballPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}

        public Error Error { get => CompletionError; set => CompletionError = value; }

        public bool Success { get; set; }
    }

    public class TexasLottoBagCompletionItem{
        public List<CloudKitTexasLottoPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}

        /// <summary>The batch's draws and the cursor of the next batch</summary>
        public TexasLottoBagCompletionItem(CKQueryCursor cursor, List<CloudKitTexasLottoPastResult> data)
        {
            // Cursor has no setter, so this constructor is the only place it is set; CloudKit
            // returns a null cursor after the last batch, which tells the caller to stop fetching.
            Cursor = cursor;
            Bags = data;
        }

        public CKQueryCursor Cursor { get; }
    }

    public class TexasTwoStepBagCompletionItem{
        public List<CloudKitTexasTwoStepPastResult> Bags {set;internal get; }

        /// <summary>
        /// No public alias here, so only code in this assembly can read the records or the error.
        /// </summary>
        public Error CompletionError { set;  internal get;}
    }
}
