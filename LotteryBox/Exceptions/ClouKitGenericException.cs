using System;

namespace LotteryBox.Exceptions
{
    public class ClouKitGenericException : Exception
    {
        public ClouKitGenericException() : base() { }

        public ClouKitGenericException(string message) : base(message) { }

        public ClouKitGenericException(string message, Exception inner) : base(message, inner) { }
    }
}
