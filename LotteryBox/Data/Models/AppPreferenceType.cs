/*
 * Kinds of app preference, numbered from zero in declared order.
 */
namespace LotteryBox.Data.Models
{
    public enum AppPreferenceType
    {
        ExclusiveTheme,
        SubscriptionTheme,
        InstantPickUsage
    }
}
