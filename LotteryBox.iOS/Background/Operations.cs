/*
 * Runs one game-results fetch through an IServer and forwards its outcome. FetchLatestGames keeps
 * the optional BGAppRefreshTask and a fresh cancellation source, then subscribes to the server's
 * events and starts a download task; success re-raises PostsFetched with the games, the token and
 * that refresh task, while cancellation completes the refresh task as unsuccessful.
 */
using System;
using System.Threading;
using BackgroundTasks;
using LotteryBox.Models;

namespace LotteryBox.iOS
{
	public class Operations
	{
		IDownloadTask downloadTask;
		BGAppRefreshTask refreshTask;
		CancellationTokenSource cancellationTokenSource;
		IServer server;

		private EventHandler<PostsFetchedEventArgs> _FetchPostsCompleted;
		public event EventHandler<PostsFetchedEventArgs> PostsFetched
		{
			add
			{
				_FetchPostsCompleted += value;
			}
			remove
			{
				_FetchPostsCompleted -= value;
			}
		}

		public IServer Server
		{
			set
			{
				server = value;
			}
		}

		public Operations()
		{
		}

		public Operations (IServer server)
		{
			this.server = server;
		}

		#region Methods
		public void FetchLatestGames(BGAppRefreshTask task = null)
		{
			refreshTask = task;
			cancellationTokenSource = new CancellationTokenSource();
			DownloadGamesFromServer(cancellationTokenSource.Token);
		}


		public void CancelOperations()
		{
		}

		void DownloadGamesFromServer(CancellationToken cancellationToken)
		{
			// The server must be set first, by constructor or the Server setter; handlers are
			// added on every call, so after n fetches on one server each success runs
			// FetchPostsSucceeded n times.
			server.Success += FetchPostsSucceeded;
			server.Cancelled += FetchPostCancelled;
			downloadTask = server.CreateDownloadTask(cancellationToken);
			downloadTask.Start();
		}

		void FetchPostsSucceeded(object sender, ServerSuccessEventArgs e)
		{
			var posts = e.Games;
			var fetchPostsCompleted = _FetchPostsCompleted;
			if (fetchPostsCompleted != null)
			{
				fetchPostsCompleted(this, new PostsFetchedEventArgs(posts, cancellationTokenSource.Token, refreshTask));
			}
		}
		#endregion

		#region Events
		void FetchPostCancelled(object sender, EventArgs e)
		{
			if (refreshTask != null)
			{
				refreshTask.SetTaskCompleted(false);
			}
		}
		#endregion
	}
}
