/*
 * Gives callers a separate exception type to throw and catch; it adds no fields or behavior beyond
 * Exception.
 */
using System;
namespace LotteryBox.Exceptions
{
    public class InvalidDateTimeException : Exception
    {
        public InvalidDateTimeException() : base() { }

        public InvalidDateTimeException(string message) : base(message) { }

        public InvalidDateTimeException(string message, Exception inner) : base(message, inner) { }
    }
}
