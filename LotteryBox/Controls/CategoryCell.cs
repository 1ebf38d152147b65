/*
 * Declares an empty ViewCell subclass that adds no members or behavior.
 */
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class CategoryCell : ViewCell
    {
    }
}
