using System;
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class NativePoolsNoPrimaryGameListView : ListView
    {
        public NativePoolsNoPrimaryGameListView()
        {
        }

        public delegate void CellItemTapedEvent(object source, System.EventArgs e);
        public event CellItemTapedEvent CellItemTaped;

		protected override void SetupContent(Cell content, int index)
		{
			base.SetupContent(content, index);

			if (content != null)
				((PoolCustomViewCell)content).CellTaped += Cell_CellTaped;
		}

		void Cell_CellTaped(object source, EventArgs e)
		{
			CellItemTaped?.Invoke(this, e);
		}

		protected override void UnhookContent(Cell content)
		{
			((PoolCustomViewCell)content).CellTaped -= Cell_CellTaped;
			base.UnhookContent(content);
		}
    }
}
