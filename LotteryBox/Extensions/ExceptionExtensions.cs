/*
 * Writes an exception's full text, stack trace included, to debug output.
 */
using System;
using System.Diagnostics;

namespace LotteryBox.Extensions
{
    public static class ExceptionExtensions
    {
        public static void LogError(this Exception ex) => Debug.WriteLine(ex.ToString());
    }
}
