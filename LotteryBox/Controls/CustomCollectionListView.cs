/*
 * Relays CellTapped from each CustomCollectionViewCell row as the list's own CellItemTapped event:
 * the handler is attached when a cell is set up and detached when that cell is unhooked.
 */
using System;
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class CustomCollectionListView : ListView
    {
		public CustomCollectionListView()
        {
        }

        public delegate void CellItemTappedEvent(object source, System.EventArgs e);
        public event CellItemTappedEvent CellItemTapped;

		protected override void SetupContent(Cell content, int index)
		{
			base.SetupContent(content, index);

			if (content != null)
				((CustomCollectionViewCell)content).CellTapped += Cell_CellTapped;
		}

		void Cell_CellTapped(object source, EventArgs e)
		{
			// Subscribers receive the list as source rather than the tapped cell.
			CellItemTapped?.Invoke(this, e);
		}

		protected override void UnhookContent(Cell content)
		{
			((CustomCollectionViewCell)content).CellTapped -= Cell_CellTapped;
			base.UnhookContent(content);
		}
    }
}
