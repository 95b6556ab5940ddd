/*
 * Gives the current time, taken as DateTime.UtcNow.
 */
using System;

namespace Help
{
    public static class NistDateTimeHelper
    {
        public static DateTime Now
        {
            get { return DateTime.UtcNow; }
        }
    }
}
