/*
 * Two enums: a one-member results kind and the license kinds.
 */
namespace LotteryBox.Models
{
    public enum GameResultsType
    {
        None
    }

    public enum LicenseType
    {
        BUY_ALL,
        REMOVE_ADS,
        SPECIAL_EDITION
    }
}
