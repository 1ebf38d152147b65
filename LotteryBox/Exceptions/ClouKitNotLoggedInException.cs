using System;

namespace LotteryBox.Exceptions
{
    public class ClouKitNotLoggedInException : Exception
    {
        public ClouKitNotLoggedInException() : base() { }

        public ClouKitNotLoggedInException(string message) : base(message) { }

        public ClouKitNotLoggedInException(string message, Exception inner) : base(message, inner) { }
    }
}
