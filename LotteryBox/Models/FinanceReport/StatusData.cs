/*
 * An ObservableCollection of SpendingStatus entries that adds only a parameterless constructor.
 */
using System.Collections.ObjectModel;

namespace LotteryBox.Models.FinanceReport
{
    public class StatusData: ObservableCollection<SpendingStatus>
    {
        public StatusData() : base()
        {
        }
    }
}
