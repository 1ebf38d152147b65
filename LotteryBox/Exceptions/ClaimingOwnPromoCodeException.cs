/*
 * Declares a distinct exception type, so catch blocks can single out this failure from other
 * Exception subclasses.
 */
using System;

namespace LotteryBox.Exceptions
{
    public class ClaimingOwnPromoCodeException : Exception
    {
        public ClaimingOwnPromoCodeException() : base() { }

        public ClaimingOwnPromoCodeException(string message) : base(message) { }

        public ClaimingOwnPromoCodeException(string message, Exception inner) : base(message, inner) { }
    }
}
