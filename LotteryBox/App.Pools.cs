using System.Threading.Tasks;
using LotteryBox.Data;
using Xamarin.Forms;

namespace LotteryBox
{
    public partial class App
    {
        /// <summary>The store, as the pool lists fetch it</summary>
        public static Task<PlatformStore> GetDatabase() => Task.FromResult(Database);

        /// <summary>The navigation of the page the user sees</summary>
        public static INavigation Navigation => Current.MainPage.Navigation;

        /// <summary>The pages of the master-detail layout that a pool picked on the pools page opens (when the page is not shown to pick a pool)</summary>
        public static MasterDetailPage LotteryBoxPage { get; set; }

        /// <summary>
        /// The page for choosing the primary game; null until assigned.
        /// </summary>
        public static Page SelectPrimaryGamePage { get; set; }

        /// <summary>
        /// The pools page; null until assigned, so readers must check it before navigating.
        /// </summary>
        public static Page PoolsPage { get; set; }
    }
}
