/*
 * Carries one integer setting, MaxLength, that passes straight through to a private property with
 * no range check, so zero or negative values are kept.
 */
using Xamarin.Forms;

namespace LotteryBox.Controls
{
	public class CustomEntryParams
	{
        public int MaxLength
        {
            get { return _MaxLength; }
            set { _MaxLength = value; }
        }
        private int _MaxLength { get; set; }
        
	}
}
