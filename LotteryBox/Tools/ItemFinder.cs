/*
 * Declares a public class in the Tools namespace with no members.
 */
using Xamarin.Forms;

namespace LotteryBox.Tools
{
    public class ItemFinder
    {
    }
}
