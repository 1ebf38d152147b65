/*
 * A plain exception type with no extra state; its three constructors pass an optional message and
 * inner exception to Exception.
 */
using System;

namespace LotteryBox.Exceptions
{
    public class AlreadyClaimedRewardException : Exception
    {
        public AlreadyClaimedRewardException()
        {
        }
        public AlreadyClaimedRewardException(string message) : base(message)
        {
        }

        public AlreadyClaimedRewardException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
