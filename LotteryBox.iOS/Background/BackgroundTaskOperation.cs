/*
 * Starts a caller-supplied unstarted Task and, after it completes, raises BeginTaskCompleted with
 * the identifier it was given; the wait and the event call run on a thread-pool thread. Each
 * StartTask call replaces the cancellation source that CancelOperations signals.
 */
using System;
using UIKit;
using System.Threading.Tasks;
using System.Threading;

namespace LotteryBox.iOS
{
	public class BackgroundTaskOperation
	{
		#region Computed Properties
		public string DatabaseSubscriptionId { set; private get; }
		#endregion

		#region Private Variables
		private EventHandler<CompletedTaskEventArgs> _endTaskRequested;
		private CancellationTokenSource cancellationTokenSource;
		#endregion

		#region Constructors
		public BackgroundTaskOperation ()
		{
		}
		#endregion

		#region Events
		public event EventHandler<CompletedTaskEventArgs> BeginTaskCompleted
		{
			add
			{
				_endTaskRequested += value;
			}
			remove
			{
				_endTaskRequested -= value;
			}

		}
		#endregion

		#region Public Methods
		public void CancelOperations()
		{
			if (cancellationTokenSource != null)
			{
				cancellationTokenSource.Cancel();
			}
		}

		public void StartTask(nint taskIdentifier, Task task)
		{
			cancellationTokenSource = new CancellationTokenSource();
			// Task.Start throws unless the task is still unstarted, for example one made with new
			// Task(...) rather than Task.Run.
			task.Start();
			Task.Run(async () =>
			{
				await task;
				var handle = _endTaskRequested;
				if (handle != null)
				{
					handle (this, new CompletedTaskEventArgs (taskIdentifier));
				}
			});
		}
		#endregion
	}
}
