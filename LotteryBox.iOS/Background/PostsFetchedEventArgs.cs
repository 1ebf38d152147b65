/*
 * Bundles fetched game results with the fetch's cancellation token and the background refresh
 * task, which is null when the fetch was started without one.
 */
using System;
using BackgroundTasks;
using LotteryBox.Models;
using System.Collections.Generic;
using System.Threading;

namespace LotteryBox.iOS
{
	public sealed class PostsFetchedEventArgs : EventArgs
	{
		public List<GameResultItem> Games { get; private set; }
		public CancellationToken CancellationToken { set; private get; }
		public BGAppRefreshTask Task { get; private set; }
		public PostsFetchedEventArgs (List<GameResultItem> games, CancellationToken cancellationToken, BGAppRefreshTask task)
		{
			Games = games;
			CancellationToken = cancellationToken;
			Task = task;
		}
	}
}
