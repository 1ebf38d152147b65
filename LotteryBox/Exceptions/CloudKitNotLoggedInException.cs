/*
 * A plain Exception subclass with no members of its own; its three constructors pass the message
 * and inner exception straight to Exception.
 */
using System;

namespace LotteryBox.Exceptions
{
    public class CloudKitNotLoggedInException : Exception
    {
        public CloudKitNotLoggedInException() : base() { }

        public CloudKitNotLoggedInException(string message) : base(message) { }

        public CloudKitNotLoggedInException(string message, Exception inner) : base(message, inner) { }
    }
}
