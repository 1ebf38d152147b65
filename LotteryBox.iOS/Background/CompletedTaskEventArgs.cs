/*
 * Carries the native integer identifier of a finished background task to completion subscribers.
 */
using System;
namespace LotteryBox.iOS
{
	public sealed class CompletedTaskEventArgs : EventArgs
	{
		public nint TaskIdentifier { get; private set; }

		public CompletedTaskEventArgs (nint taskIdentifier)
		{
			TaskIdentifier = taskIdentifier;
		}
	}
}
