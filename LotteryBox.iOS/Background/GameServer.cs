/*
 * Raises Success with a list of game results or Cancelled with empty arguments, each through a
 * handler copied to a local first so an unsubscribe between the null check and the call cannot
 * null it. The nested GameDownloadTask holds a success callback, a cancellation callback and a
 * token; Start awaits DownloadGameResults on a thread-pool thread and hands the games to the
 * success callback.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LotteryBox.Models;
using LotteryBox.iOS;

namespace LotteryBox.iOS
{
	public partial class GameServer : IServer
	{
		private EventHandler<ServerSuccessEventArgs> _FetchSucceeded;
		private EventHandler _FetchCancelled;
		public event EventHandler<ServerSuccessEventArgs> Success
		{
			add 
			{
				_FetchSucceeded += value;
			}
			remove 
			{
				_FetchSucceeded -= value;
			}
		}

		public event EventHandler Cancelled
		{
			add 
			{
				_FetchCancelled += value;
			}
			remove 
			{
				_FetchCancelled -= value;
			}
		}

		public GameServer()
		{
		}
		#region Methods
		private void OnSuccess(List<GameResultItem> posts)
		{
			var fetchSucceeded = _FetchSucceeded;
			if (fetchSucceeded != null)
			{
				fetchSucceeded(this, new ServerSuccessEventArgs(posts));
			}
		}

		private void OnCancelled()
		{
			var fetchCancelled = _FetchCancelled;
			if (fetchCancelled != null)
			{
				fetchCancelled(this, EventArgs.Empty);
			}
		}
		#endregion
		#region IDownloadTask Implementation
		partial class GameDownloadTask : IDownloadTask
		{
			public CancellationToken DownloadToken { get; private set; }

			Action<List<GameResultItem>> success;
			Action cancelled;

			public GameDownloadTask(Action<List<GameResultItem>> success, Action cancelled, CancellationToken cancellationToken)
			{
				this.success = success;
				this.cancelled = cancelled;
				DownloadToken = cancellationToken;
			}

			public void Start()
			{
				Task.Run(async () =>
				{
					// Every exception, whether from the download or from the success callback
					// itself, is caught below and turned into a call to the cancellation callback,
					// so both callbacks can run for one download.
					try
					{
						var games = await DownloadGameResults();
						success(games);
					}
					catch (Exception)
					{
						cancelled();
					}
				});
			}

			public void Cancel()
			{
				
			}
		}
		#endregion
	}
}
