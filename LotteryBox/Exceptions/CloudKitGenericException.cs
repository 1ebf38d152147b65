/*
 * A plain Exception subclass; its three constructors pass the message and inner exception straight
 * to Exception.
 */
using System;

namespace LotteryBox.Exceptions
{
    public class CloudKitGenericException : Exception
    {
        public CloudKitGenericException() : base() { }

        public CloudKitGenericException(string message) : base(message) { }

        public CloudKitGenericException(string message, Exception inner) : base(message, inner) { }
    }
}
