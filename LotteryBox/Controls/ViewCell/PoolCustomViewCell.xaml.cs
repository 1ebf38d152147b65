/*
 * A view cell that raises its own CellTapped event when tapped, with the cell as the source. The
 * constructor attaches a single-tap recognizer after InitializeComponent. NumberOfTapsRequired
 * changes that recognizer in place, and the getter exposes it for further wiring.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PoolCustomViewCell : ViewCell
    {
        public delegate void CellTappedEvent(object source, System.EventArgs e);
        public event CellTappedEvent CellTapped;
        TapGestureRecognizer tapGestureRecognizer;

        public PoolCustomViewCell()
		{
            InitializeComponent();

            tapGestureRecognizer = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
            };

            tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;

            GestureRecognizers.Add(tapGestureRecognizer);
		}

        public int NumberOfTapsRequired
        {
            set { tapGestureRecognizer.NumberOfTapsRequired = value; }
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            // Passes this cell, not the recognizer, as sender; nothing happens when no handler is
            // attached.
            CellTapped?.Invoke(this, e);
        }

        public TapGestureRecognizer TapGestureRecognizer
        {
            get { return tapGestureRecognizer; }
        }
    }
}
