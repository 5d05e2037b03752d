/*
 * Measures how long a window stayed open, in seconds since the last OpenWindow, and reports it as
 * the first bucket in Time strictly above that value.
 */
using System;

namespace Other
{
    public class TimeManager
    {
        private readonly static int[] Time = { 5, 10, 15, 30, 60, 120, 600, 1200 };

        private static DateTime _openTime;

        public static void OpenWindow()
        {
            _openTime = DateTime.Now;
        }

        public static string CloseWindow()
        {
            return RoundTime((DateTime.Now - _openTime).TotalSeconds);
        }

        public static string RoundTime(double second)
        {

            string result = "NaN";

            foreach (int l in Time)
            {

                // The comparison is strict, so 5.0 seconds gives "10", and 1200 seconds or more
                // gives "NaN".
                if (l > second)
                {
                    result = l.ToString();
                    break;
                }
            }

            return result;

        }


    }

}
