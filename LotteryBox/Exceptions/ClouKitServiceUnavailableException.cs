using System;

namespace LotteryBox.Exceptions
{
    public class ClouKitServiceUnavailableException : Exception
    {
        public ClouKitServiceUnavailableException() : base() { }

        public ClouKitServiceUnavailableException(string message) : base(message) { }

        public ClouKitServiceUnavailableException(string message, Exception inner) : base(message, inner) { }
    }
}
