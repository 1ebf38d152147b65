/*
 * Kinds of settings-menu entry; each SettingsItem in SettingsConstant carries one to say which
 * entry it is.
 */
namespace LotteryBox.Enums
{
    public enum SettingsType
    {
        UpgradeToPremium,
        Invite,
        FavouriteNumber,
        Themes,
        LotterySubscriptions,
        RestoreTransaction,
        ManageSubscriptions,
        TermsOfUse,
        PrivacyPolicy,
        HelpAndSuppport
    }
}
