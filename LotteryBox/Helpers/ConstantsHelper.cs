/*
 * A static class with no members, so it defines no constants.
 */
namespace LotteryBox.Helpers
{
    public static class ConstantsHelper
    {
    }
}
