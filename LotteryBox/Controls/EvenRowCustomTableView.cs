/*
 * TableView subclass adding nothing; its only member is an empty constructor.
 */
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class EvenRowCustomTableView : TableView
    {
        public EvenRowCustomTableView()
        {
        }
    }
}
