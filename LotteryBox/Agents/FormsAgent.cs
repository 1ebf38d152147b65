/*
 * Stores form entry styling values in the shared form variable manager. It does this through
 * write-only static properties, each keyed by a constant.
 */
using Xamarin.Essentials;
using LotteryBox.Common;
using Xamarin.Forms;
using static LotteryBox.Common.Constant;
using LotteryBox.IContracts;

namespace LotteryBox.Agents
{
    public class FormsAgent
    {
        static string entryBackground;
        static string entryTextColor;

        static string EntryBackground
        {
            set => Common.Management.Instance.formVariableManager.Set(EntryBg, value);
        }

        static string EntryTextColor
        {
            // The key is written as Constant.EntryTextColor because the bare name EntryTextColor
            // would resolve to this property itself.
            set => Common.Management.Instance.formVariableManager.Set(Constant.EntryTextColor, value);
        }

        public FormsAgent()
        {
        }
    }
}
