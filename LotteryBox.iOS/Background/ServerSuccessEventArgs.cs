/*
 * Carries the list of game results a successful server download produced to Success subscribers.
 */
using System;
using System.Collections.Generic;
using LotteryBox.Models;

namespace LotteryBox.iOS
{
	public sealed class ServerSuccessEventArgs : EventArgs
	{
		public List<GameResultItem> Games { get; private set; }
		public ServerSuccessEventArgs (List<GameResultItem> games)
		{
			Games = games;
		}
	}
}
