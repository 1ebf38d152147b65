/*
 * The password page's modes; setup is its only one.
 */
namespace LotteryBox.Enums
{
    public enum EPasswordMode
    {
        Setup
    }
}
