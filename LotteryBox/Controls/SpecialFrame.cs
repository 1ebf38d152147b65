/*
 * Frame subclass adding nothing; its only member is an empty constructor.
 */
using Xamarin.Forms;

namespace LotteryBox.Controls
{
    public class SpecialFrame : Frame
    {
        public SpecialFrame()
        {
        }
    }
}
