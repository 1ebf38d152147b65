namespace LotteryBox.IContracts
{
    /// <summary>
    /// OK is true when the user chose OK and false for Cancel.
    /// </summary>
    public delegate void AlertOKCancelDelegate(bool OK);

    public delegate void AlertTextInputDelegate(bool OK, string text);

    /// <summary>The native alert: an OK alert (with Cancel when an action waits for the answer), and one that takes a text</summary>
    public interface IDialogService
    {
        /// <summary>
        /// Only when an action is passed does an answer wait, so the Cancel button matters only
        /// then.
        /// </summary>
        void ShowAlert(string title, string message, string okText = "OK", string cancelText = "Cancel", AlertOKCancelDelegate action = null);

        /// <summary>
        /// Picked over the other overload by the placeholder; text holds the entry.
        /// </summary>
        void ShowAlert(string title, string message, string placeholder, AlertTextInputDelegate action = null);
    }
}
