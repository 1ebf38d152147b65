/*
 * A plain Exception subclass with no members or state of its own; its three constructors pass the
 * message and inner exception straight to Exception.
 */
using System;

namespace LotteryBox.Exceptions
{
    public class CloudKitServiceUnavailableException : Exception
    {
        public CloudKitServiceUnavailableException() : base() { }

        public CloudKitServiceUnavailableException(string message) : base(message) { }

        public CloudKitServiceUnavailableException(string message, Exception inner) : base(message, inner) { }
    }
}
