/*
 * Extension methods naming a time zone at a given moment, using its daylight name when daylight
 * saving applies then.
 */
using System;
using System.Windows.Forms;

namespace LorriTo.Process.Tasks.Pdf.Scheduling
{
    internal static class TimeZoneExtension
    {
        /// <summary>
        /// Starts from the zone Id, or DaylightName in daylight time, and keeps each
        /// space-separated word's first letter, or the whole word if it starts with '(': "W. Europe
        /// Standard Time" gives "WEST". Two spaces in a row give an empty word, on which item[0]
        /// throws.
        /// </summary>
        public static string GetTzAbbreviation(this TimeZoneInfo tz, DateTime timetocheck)
        {
            string timezone = tz.Id;
            if (tz.SupportsDaylightSavingTime && tz.IsDaylightSavingTime(timetocheck))
            {
                timezone = tz.DaylightName;
            }

            string[] words = timezone.Split(' ');
            string abbreviation = string.Empty;
            foreach (var item in words)
            {
                if (item[0] != '(')
                {
                    abbreviation += item[0];
                }
                else
                {
                    abbreviation += item;
                }
            }

            return abbreviation;
        }

        /// <summary>
        /// Returns StandardName, or DaylightName while daylight saving applies at timetocheck.
        /// </summary>
        public static string GetTzCorrected(this TimeZoneInfo tz, DateTime timetocheck)
        {
            string timezone = tz.StandardName;
            if (tz.SupportsDaylightSavingTime && tz.IsDaylightSavingTime(timetocheck))
            {
                timezone = tz.DaylightName;
            }

            return timezone;
        }
    }
}
