/*
 * Empty class with only a parameterless constructor and no state.
 */
namespace LotteryBox.iOS.Helpers
{
    public class ErrorHandler
    {
        public ErrorHandler()
        {
        }

    }
}
