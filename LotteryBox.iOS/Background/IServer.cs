using System;
using System.Threading;

namespace LotteryBox.iOS
{
    /// <summary>The server that the background refresh downloads the latest game results from</summary>
    public interface IServer
    {
        /// <summary>
        /// Raised with the downloaded results when a download succeeds.
        /// </summary>
        event EventHandler<ServerSuccessEventArgs> Success;

        /// <summary>
        /// Raised when a download ends without results.
        /// </summary>
        event EventHandler Cancelled;

        /// <summary>A download of the latest results that raises Success (or Cancelled) when it ends</summary>
        IDownloadTask CreateDownloadTask(CancellationToken cancellationToken);
    }

    /// <summary>
    /// A download made by CreateDownloadTask that does nothing until Start.
    /// </summary>
    public interface IDownloadTask
    {
        CancellationToken DownloadToken { get; }

        void Start();

        void Cancel();
    }
}
