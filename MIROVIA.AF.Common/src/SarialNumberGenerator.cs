/*
 * Builds 15-character serial numbers from the local time to the second, plus a three-digit counter
 * that all callers share through a static field and lock.
 */
using System;

namespace MIROVIA.AF.Common
{
    public class SarialNumberGenerator
    {
        static SarialNumberGenerator _instance = null;

        static int _counter;

        static readonly object _counterLock = new object();

        public static SarialNumberGenerator Instance()
        {
            if (_instance == null)
            {
                _instance = new SarialNumberGenerator();
            }
            return _instance;
        }

        private SarialNumberGenerator()
        {

        }
        /// <summary>
        /// Longer input keeps its first length characters; shorter input is left-padded with padChar.
        /// </summary>
        string KeepLength(string input, int length, char padChar)
        {
            if (input.Length - length > 0)
            {
                return input.Substring(0, length);
            }
            return input.PadLeft(length, padChar);
        }
        public int Counter
        {
            get
            {
                lock (_counterLock)
                {
                    // The counter yields 0 through 998 and then wraps. After 998 is returned the
                    // field holds 999, so the next read resets it and returns 0.
                    if (_counter >= 999)
                    {
                        _counter = 0;
                    }
                    return _counter++;
                }
            }
        }

        public string GetSarialNumber()
        {
            // Twelve timestamp digits come first, then the counter zero-padded to three digits, so
            // 7 gives "007".
            return DateTime.Now.ToString("yyMMddHHmmss") + KeepLength(Counter.ToString(), 3, '0');
        }
    }
}
