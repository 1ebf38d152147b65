using LotteryBox.iOS.ViewControllers.Alerts;

namespace LotteryBox.iOS.Helpers
{
    public class ErrorHandler
    {
        public ErrorHandler()
        {
        }

    }
}
