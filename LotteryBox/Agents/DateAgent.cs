/*
 * Declares the public DateAgent class, which has no members.
 */
using Xamarin.Essentials;

namespace LotteryBox.Agents
{
    public class DateAgent
    {
    }
}
