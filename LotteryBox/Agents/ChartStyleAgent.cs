/*
 * Empty agent with only a parameterless constructor and no state.
 */
using LotteryBox.Data;
using LotteryBox.Data.Models;
using LotteryBox.Models;
using Xamarin.Forms;

namespace LotteryBox.Agents
{
    public class ChartStyleAgent
    {
        public ChartStyleAgent()
        {
        }
    }
}
