/*
 * Declares PastResultAgent, an internal class visible only within its assembly. It has no members.
 */
using LotteryBox.Common;
using Xamarin.Forms;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Models;

namespace LotteryBox.Agents
{
    internal class PastResultAgent
    {
    }
}
