using System.Collections.Generic;
using LotteryBox.Data.Models;
using LotteryBox.iOS.Enums;

namespace LotteryBox.iOS.Helpers{
    public class MegaMillionsBagCompletionItem{
        public List<CloudKitMegaMillionsPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }

    public class MissouriLottoBagCompletionItem{
        public List<CloudKitMissourriLottoPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }

     public class MissouriShowMeCashBagCompletionItem{
        public List<CloudKitMissouriShowMeCashPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }

     public class NewYorkLottoBagCompletionItem{
        public List<CloudKitNewYorkLottoPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }

     public class NorthCarolinaCash5BagCompletionItem{
        public List<CloudKitNorthCarolinaCash5PastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }

     public class PowerballBagCompletionItem{
        public List<CloudKitPowerballPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }

    public class TexasLottoBagCompletionItem{
        public List<CloudKitTexasLottoPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }

    public class TexasTwoStepBagCompletionItem{
        public List<CloudKitTexasTwoStepPastResult> Bags {set;internal get; }

        public Error CompletionError { set;  internal get;}
    }
}
