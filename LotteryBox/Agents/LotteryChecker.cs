/*
 * Declares LotteryChecker, which is internal to its assembly. Its only member is an empty public
 * constructor.
 */
using LotteryBox.Common;
using LotteryBox.Data;
using LotteryBox.Data.Enums;
using LotteryBox.Data.Models;
using LotteryBox.Enums;
using LotteryBox.Models;
namespace LotteryBox.Agents
{
    internal class LotteryChecker
    {
        public LotteryChecker()
        {
        }
    }
}
