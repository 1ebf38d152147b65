/*
 * Declares the public ListViewStyleAgent class, which has no members.
 */
using LotteryBox.Common;
using Xamarin.Forms;
using static LotteryBox.Common.Constant;

namespace LotteryBox.Agents
{
    public class ListViewStyleAgent
    {
    }
}
