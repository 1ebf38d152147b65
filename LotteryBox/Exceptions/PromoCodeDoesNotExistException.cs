/*
 * Plain Exception subclass; its message-and-inner constructor keeps an underlying error reachable
 * through the InnerException property for callers.
 */
using System;

namespace LotteryBox.Exceptions
{
    public class PromoCodeDoesNotExistException : Exception
    {
        public PromoCodeDoesNotExistException() : base() { }

        public PromoCodeDoesNotExistException(string message) : base(message) { }

        public PromoCodeDoesNotExistException(string message, Exception inner) : base(message, inner) { }
    }
}
