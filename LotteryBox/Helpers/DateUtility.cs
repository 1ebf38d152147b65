/*
 * Holds no state or behaviour, only an empty public constructor.
 */
namespace LotteryBox.Helpers
{
    public class DateUtility
    {
        public DateUtility()
        {
        }
    }
}
