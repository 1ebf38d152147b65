/*
 * A Picker subclass adding a write-only Image property whose setter stores nothing.
 */
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class TransparentPicker : Picker
    {
        public TransparentPicker()
        {
        }
        public string Image
        {
            set
            {   
            }
        }
    }
}
