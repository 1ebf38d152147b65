/*
 * Keeps a separate set of ball items for editing a winning combination: six main ball slots and
 * two mega ball slots, each a CombinationItem. Init fills every slot with a new item, and Clear
 * resets whatever items the slots hold without replacing them. Because Clear changes the items in
 * place, any other code holding the same items sees the reset. Init, by contrast, detaches the
 * slots from items handed out earlier.
 */
using LotteryBox.ViewModels;
using Xamarin.Forms;

namespace LotteryBox.Models
{
    /// <summary>
    /// Shadow Combination Item - copy information of a winning combination so the user can edit and not break the entire item reference.
    /// </summary>
    public class ShadowCombinationItem : TrackableObject
    {
        #region Private Fields
        /// <summary>
        /// All eight slots start null, so they hold nothing until Init runs or a caller assigns
        /// items.
        /// </summary>
        CombinationItem _Display1;
        CombinationItem _Display2;
        CombinationItem _Display3;
        CombinationItem _Display4;
        CombinationItem _Display5;
        CombinationItem _Display6;
        CombinationItem _MegaBall1Display;
        CombinationItem _MegaBall2Display;
        #endregion

        public ShadowCombinationItem()
        {
        }

        public CombinationItem Display1 { get => _Display1; set => _Display1 = value; }
        public CombinationItem Display2 { get => _Display2; set => _Display2 = value; }
        public CombinationItem Display3 { get => _Display3; set => _Display3 = value; }
        public CombinationItem Display4 { get => _Display4; set => _Display4 = value; }
        public CombinationItem Display5 { get => _Display5; set => _Display5 = value; }
        public CombinationItem Display6 { get => _Display6; set => _Display6 = value; }
        public CombinationItem MegaBall1Display { get => _MegaBall1Display; set => _MegaBall1Display = value; }
        public CombinationItem MegaBall2Display { get => _MegaBall2Display; set => _MegaBall2Display = value; }

        /// <summary>
        /// Replaces every slot, dropping any values in the old items. The new items keep
        /// CombinationItem's defaults, such as Id 0 and a null BallNumber, rather than the values
        /// Clear sets.
        /// </summary>
        public void Init()
        {
            Display1 = new CombinationItem();
            Display2 = new CombinationItem();
            Display3 = new CombinationItem();
            Display4 = new CombinationItem();
            Display5 = new CombinationItem();
            Display6 = new CombinationItem();

            MegaBall1Display = new CombinationItem();
            MegaBall2Display = new CombinationItem();

        }

        /// <summary>
        /// Each slot is checked for null, so calling Clear before Init skips the empty slots
        /// instead of throwing.
        /// </summary>
        public void Clear()
        {
            if (Display1 != null)
            {
                // Only seven properties are reset: Id becomes -1, text becomes empty rather than
                // null, and the ball is made transparent, disabled and hidden. TextColor, Number,
                // IsSelected and the other pick and combination properties keep their values.
                Display1.Id = -1;
                Display1.BallNumber = string.Empty;
                Display1.BallColor = Color.Transparent;
                Display1.FillColor = string.Empty;
                Display1.IsEnabled = false;
                Display1.IsMegaPoolNumber = false;
                Display1.IsVisible = false;
            }

            // Same reset as the first slot.
            if (Display2 != null)
            {
                Display2.Id = -1;
                Display2.BallNumber = string.Empty;
                Display2.BallColor = Color.Transparent;
                Display2.FillColor = string.Empty;
                Display2.IsEnabled = false;
                Display2.IsMegaPoolNumber = false;
                Display2.IsVisible = false;
            }

            // Same reset again; each slot is handled on its own, so one null slot does not stop
            // the others.
            if (Display3 != null)
            {
                Display3.Id = -1;
                Display3.BallNumber = string.Empty;
                Display3.BallColor = Color.Transparent;
                Display3.FillColor = string.Empty;
                Display3.IsEnabled = false;
                Display3.IsMegaPoolNumber = false;
                Display3.IsVisible = false;
            }

            if (Display4 != null)
            {
                Display4.Id = -1;
                Display4.BallNumber = string.Empty;
                Display4.BallColor = Color.Transparent;
                Display4.FillColor = string.Empty;
                Display4.IsEnabled = false;
                Display4.IsMegaPoolNumber = false;
                Display4.IsVisible = false;
            }

            if (Display5 != null)
            {
                Display5.Id = -1;
                Display5.BallNumber = string.Empty;
                Display5.BallColor = Color.Transparent;
                Display5.FillColor = string.Empty;
                Display5.IsEnabled = false;
                Display5.IsMegaPoolNumber = false;
                Display5.IsVisible = false;
            }

            if (Display6 != null)
            {
                Display6.Id = -1;
                Display6.BallNumber = string.Empty;
                Display6.BallColor = Color.Transparent;
                Display6.FillColor = string.Empty;
                Display6.IsEnabled = false;
                Display6.IsMegaPoolNumber = false;
                Display6.IsVisible = false;
            }

            // The mega ball slots get the identical reset, including IsMegaPoolNumber set to
            // false.
            if (MegaBall1Display != null)
            {
                MegaBall1Display.Id = -1;
                MegaBall1Display.BallNumber = string.Empty;
                MegaBall1Display.BallColor = Color.Transparent;
                MegaBall1Display.FillColor = string.Empty;
                MegaBall1Display.IsEnabled = false;
                MegaBall1Display.IsMegaPoolNumber = false;
                MegaBall1Display.IsVisible = false;
            }

            // Second mega ball slot, reset the same way.
            if (MegaBall2Display != null)
            {
                MegaBall2Display.Id = -1;
                MegaBall2Display.BallNumber = string.Empty;
                MegaBall2Display.BallColor = Color.Transparent;
                MegaBall2Display.FillColor = string.Empty;
                MegaBall2Display.IsEnabled = false;
                MegaBall2Display.IsMegaPoolNumber = false;
                MegaBall2Display.IsVisible = false;
            }
        }




    }
}
