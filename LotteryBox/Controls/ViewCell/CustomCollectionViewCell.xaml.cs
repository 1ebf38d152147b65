/*
 * A XAML-compiled view cell that re-raises taps from its tap gesture recognizer as its own
 * CellTapped event, with the cell as the source. The constructor must run InitializeComponent
 * first, because the XAML creates the tapGestureRecognizer that the property returns.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LotteryBox.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomCollectionViewCell : ViewCell
    {
        public int NumberOfTapsRequired { set { } }
        public delegate void CellTappedEvent(object source, EventArgs e);
        public event CellTappedEvent CellTapped;

        public CustomCollectionViewCell()
        {

            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The null-conditional call lets a tap pass without error when no handler is attached.
            CellTapped?.Invoke(this, e);
        }

        public TapGestureRecognizer TapGestureRecognizer { get { return tapGestureRecognizer; } }
    }
}
