using Foundation;
using UIKit;

namespace LotteryBox.iOS.Share
{
    /// <summary>A file given to the share sheet: its path, the subject it is shared under and its type</summary>
    public class ActivityItemSource : UIActivityItemSource
    {
        /// <summary>
        /// All three are fixed at construction.
        /// </summary>
        readonly string filePath, subject, typeIdentifier;

        public ActivityItemSource(string filePath, string subject, string typeIdentifier)
        {
            this.filePath = filePath;
            this.subject = subject;
            this.typeIdentifier = typeIdentifier;
        }

        /// <summary>
        /// Subject, then the file URL built from the path, then the type in brackets.
        /// </summary>
        public override string ToString() => $"{subject}: {NSUrl.FromFilename(filePath)} ({typeIdentifier})";
    }
}
