/*
 * Turns an exception into a long toast that shows only its message.
 */
using System;

namespace LotteryBox.Helpers
{
    /// <summary>Short messages to the user</summary>
    public class WhisperMessage
    {
        public static WhisperMessage Instance { get; } = new WhisperMessage();

        /// <summary>
        /// A null ex throws here before any toast appears.
        /// </summary>
        public void ShowOnErrorToast(Exception ex) => LotteryHelper.ShowToast(ex.Message, ToastLength.Long);
    }
}
