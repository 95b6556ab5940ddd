/*
 * Parses free-form date-time text made of space-separated tokens. The first token with '/', '.' or
 * '-' and at least 8 characters is read as the date, and the first token with ':' as the time. A
 * trailing AM or PM then adjusts the hour. The date and time are both required; if either is
 * missing, an exception is thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApmdbLib.Helpers
{
    public class DateTimeHelper
    {
        public static DateTime Parse(string date)
        {
            if (date == null)
                throw new ArgumentException("date");
            // For example "03/15/2020 1:05:00 PM" gives the tokens 03/15/2020, 1:05:00 and PM, and
            // parses to 15 March 2020, 13:05:00.
            string[] splitString = date.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in splitString)
            {
                if ((s.Contains("/") || s.Contains(".") || s.Contains("-")) && s.Length >= 8)
                {
                    //Date found
                    DateTime dateTime = GetDate(s);
                    TimeSpan ts = GetTime(splitString);

                    dateTime = dateTime.Add(ts);

                    // The marker is checked on the whole string, ignoring case: 12 PM stays 12:00,
                    // 12 AM becomes 00:00 and 1 PM becomes 13:00.
                    if (date.ToUpper().EndsWith("PM") && ts.Hours < 12)
                        dateTime = dateTime.Add(new TimeSpan(12,0,0));
                    else if (date.ToUpper().EndsWith("AM") && ts.Hours == 12)
                        dateTime = dateTime.Subtract(new TimeSpan(12,0,0));


                    return dateTime;
                }
            }

            throw new InvalidCastException("date string '" + date + "' cannot cast because no date substring was found.");
        }

        private static TimeSpan GetTime(IEnumerable<string> splitString)
        {
            foreach (string s in splitString)
            {
                // The marker must be its own token; "1:05PM" fails in int.Parse on "05PM".
                if(s.Contains(":") && s.Length >= 3)
                {
                    var splitted = s.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    string hours = "0";
                    string minutes = "0";
                    string seconds = "0";
                    // Missing parts default to 0 and parts beyond three are ignored, so "10:30" is
                    // 10:30:00. Empty parts are dropped, so "10::30" gives 30 minutes.
                    for (int i = 0; i < splitted.Length; i++)
                    {
                        if(i == 0)
                        {
                            hours = splitted[i];
                        }
                        else if(i == 1)
                        {
                            minutes = splitted[i];
                        }
                        else if(i == 2)
                        {
                            seconds = splitted[i];
                        }
                    }

                    var h = int.Parse(hours.Trim());
                    var m = int.Parse(minutes.Trim());
                    var sec = int.Parse(seconds.Trim());
                    var ts = new TimeSpan(h, m, sec);
                    return ts;
                }
            }
            throw new InvalidCastException("Time string '" + string.Join(" ", splitString) + "' cannot be split into hour, minute and second.");
        }

        private static DateTime GetDate(string date)
        {
            string day;
            string month;
            string year;
            // The separator picks the field order: '/' is month/day/year, '-' is year-month-day
            // and '.' is day.month.year. '/' is tested first.
            if (date.Contains("/"))
            {
                var dateparts = date.Split(new[] {'/'}, StringSplitOptions.RemoveEmptyEntries);
                day = dateparts[1];
                month = dateparts[0];
                year = dateparts[2];
            }
            else if(date.Contains("-"))
            {
                var dateparts = date.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                day = dateparts[2];
                month = dateparts[1];
                year = dateparts[0];
            }
            else if (date.Contains("."))
            {
                var dateparts = date.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                day = dateparts[0];
                month = dateparts[1];
                year = dateparts[2];
            }
            else
            {
                throw new InvalidCastException("date string '" + date + "' cannot be split into day, month and year.");
            }

            // A token with fewer than three parts has already failed above with
            // IndexOutOfRangeException; an impossible day or month fails in the DateTime
            // constructor.
            var iDay = int.Parse(day.Trim());
            var iMonth = int.Parse(month.Trim());
            var iYear = int.Parse(year.Trim());

            var dateTime = new DateTime(iYear, iMonth, iDay);
            return dateTime;
        }
    }
}
