/*
 * Holds one shared, ready-made SettingsItem per settings-menu entry. Each pairs a display name
 * with its SettingsType, and most entries add a subtitle or an icon loaded from a bundled PNG
 * file. The items are built once, when the static class is first used. Every caller reads the same
 * instances, so a property changed on one is seen wherever that item is referenced. The static
 * setters also allow a new item to be put in place of one of them.
 */
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Helpers
{
    public static class SettingsConstant
    {
        /// <summary>
        /// First, RestoreTransaction and LotterySubscriptions set no Icon, so theirs is left null.
        /// </summary>
        public static SettingsItem First { get; set; } = new SettingsItem { Name = "Upgrade to LotteryBox Pro", SettingsType = Enums.SettingsType.UpgradeToPremium };
        public static SettingsItem RestoreTransaction { get; set; } = new SettingsItem { Name = "Restore Transactions", SettingsType = Enums.SettingsType.RestoreTransaction };
        /// <summary>
        /// Invite is the only entry here with IsTellAFriend set, which marks it as the share item.
        /// </summary>
        public static SettingsItem Invite { get; set; } = new SettingsItem { Name = "Invite", Subtitle = "Sharing is caring", Icon = new Image { Source = ImageSource.FromFile("Invite.png") }, IsTellAFriend = true, SettingsType = Enums.SettingsType.Invite };
        public static SettingsItem FavouriteNumber { get; set; } = new SettingsItem { Name = "Favourite Number", Icon = new Image { Source = ImageSource.FromFile("favouriteNumber.png") }, SettingsType = Enums.SettingsType.FavouriteNumber };
        public static SettingsItem Theme { get; set; } = new SettingsItem { Name = "Themes", Icon = new Image { Source = ImageSource.FromFile("Theme.png") }, SettingsType = Enums.SettingsType.Themes };
        public static SettingsItem LotterySubscriptions { get; set; } = new SettingsItem { Name = "Lotteries", Subtitle = "Get lottery information.", SettingsType = Enums.SettingsType.LotterySubscriptions };
        public static SettingsItem ManageSubscriptions { get; set; } = new SettingsItem { Name = "Manage subscription", Icon = new Image { Source = ImageSource.FromFile("subscriptions.png") }, SettingsType = Enums.SettingsType.ManageSubscriptions };
        public static SettingsItem Terms { get; set; } = new SettingsItem { Name = "Terms of Use", Icon = new Image { Source = ImageSource.FromFile("Terms.png") }, SettingsType = Enums.SettingsType.TermsOfUse };
        public static SettingsItem Privacy { get; set; } = new SettingsItem { Name = "Privacy Policy", Icon = new Image { Source = ImageSource.FromFile("privacyPolicy.png") }, SettingsType = Enums.SettingsType.PrivacyPolicy };
        public static SettingsItem HelpAndSupport { get; set; } = new SettingsItem { Name = "Help & Support", Icon = new Image { Source = ImageSource.FromFile("help.png") }, SettingsType = Enums.SettingsType.HelpAndSuppport };
    }
}
