/*
 * Exception type adding no message, data or members of its own.
 */
using System;

namespace LotteryBox.iOS
{
	public class DownloadCancelledException: Exception
	{
		public DownloadCancelledException()
		{
		}
	}
}
