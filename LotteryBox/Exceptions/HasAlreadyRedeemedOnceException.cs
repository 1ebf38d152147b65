/*
 * Exception subclass whose three constructors each pass their arguments unchanged to the matching
 * Exception base constructor, adding no state.
 */
using System;
namespace LotteryBox.Exceptions
{
    public class HasAlreadyRedeemedOnceException : Exception
    {
        public HasAlreadyRedeemedOnceException() : base() { }

        public HasAlreadyRedeemedOnceException(string message) : base(message) { }

        public HasAlreadyRedeemedOnceException(string message, Exception inner) : base(message, inner) { }
    }
}
