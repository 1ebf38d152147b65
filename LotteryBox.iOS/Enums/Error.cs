using Foundation;

namespace LotteryBox.iOS.Enums
{
    /// <summary>
    /// The error a CloudKit operation completed with, as the completion items keep it (null when it succeeded)
    /// </summary>
    public sealed class Error
    {
        readonly NSError error;

        Error(NSError error) { this.error = error; }

        /// <summary>
        /// A null NSError converts to a null Error, so success stays null.
        /// </summary>
        public static implicit operator Error(NSError error) => error == null ? null : new Error(error);

        /// <summary>
        /// error is never null here, since only a non-null NSError is wrapped.
        /// </summary>
        public override string ToString() => error.LocalizedDescription;
    }
}
