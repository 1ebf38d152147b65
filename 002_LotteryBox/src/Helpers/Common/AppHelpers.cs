using System.Diagnostics;

namespace LotteryBox.Helpers.Common
{
    public static class AppHelpers
    {
        public static void WriteLog(string message) => Debug.WriteLine(message);
    }
}
