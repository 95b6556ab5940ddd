/*
 * Writes error messages to standard error, each prefixed with a local timestamp, through one
 * shared instance.
 */
using System;

namespace Log
{
    public class Logger
    {
        public static readonly Logger ErrorHandler = new Logger();

        public void LogErrorMessage(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message);
        }
    }
}
