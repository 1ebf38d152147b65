/*
 * Stores a page and an id, each through a write-only property.
 */
using LotteryBox.Enums;

namespace LotteryBox.Helpers
{
    public class DeepLinkPage
    {
        private AppPage _Page;
        private string _Id;
        public AppPage Page { set { _Page = value; } }
        public string Id { set { _Id = value; } }
    }
}
