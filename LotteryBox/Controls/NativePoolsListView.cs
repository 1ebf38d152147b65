/*
 * Turns CellTapped from each PoolCustomViewCell row into one CellItemTapped event on the list,
 * sent with the list as source; the handler is added when a cell is set up and removed when it is
 * unhooked.
 */
using System;
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class NativePoolsListView : ListView
    {
        public NativePoolsListView()
        {
        }

        public delegate void CellItemTappedEvent(object source, System.EventArgs e);
        public event CellItemTappedEvent CellItemTapped;

		protected override void SetupContent(Cell content, int index)
		{
			base.SetupContent(content, index);

			if (content != null)
				((PoolCustomViewCell)content).CellTapped += Cell_CellTapped;
		}

		void Cell_CellTapped(object source, EventArgs e)
		{
			CellItemTapped?.Invoke(this, e);
		}

		protected override void UnhookContent(Cell content)
		{
			((PoolCustomViewCell)content).CellTapped -= Cell_CellTapped;
			base.UnhookContent(content);
		}
    }
}
