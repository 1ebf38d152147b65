using Xamarin.Forms;

// The CloudKit readers that the shared code fetches with DependencyService.Get<T>()
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.PowerballHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.NewYorkLottoHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.NorthCarolinaCash5HistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.MissouriShowMeCashHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.MissouriLottoHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.MegaMillionsHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.EuroJackpotHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.LuckyForLifeHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.CAFantasy5HistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.CASuperLottoHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.CADailyDerbyHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.Cash4LifeHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.TexasLottoHistoryCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.GameCloudKit))]
[assembly: Dependency(typeof(LotteryBox.iOS.CloudKit.SubscriptionCloudKit))]
