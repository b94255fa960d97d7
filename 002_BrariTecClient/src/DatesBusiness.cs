/*
 * Turns a past timestamp into relative English text such as "today", "yesterday" or "1 month 2
 * weeks 6 days ago".
 */
using System;

namespace BrariTec.Client
{
    public static class DatesBusiness
    {
        /// <summary>
        /// Under 31 elapsed days, only weeks and days of the truncated elapsed days are used, so
        /// 10.6 days gives "1 week 3 days ago". From 31 days on, calendar differences are used.
        /// Example: date on day 20, now on day 10 two months later, with 30 days in the previous
        /// month. Days -10 becomes 20 and months 2 becomes 1, giving "1 month 2 weeks 6 days ago".
        /// </summary>
        public static string DateToAgo(DateTime date)
        {
            var ret = string.Empty;
            // The input is compared with UtcNow, so it is expected in UTC; a local time shifts the
            // result by the UTC offset.
            var now = DateTime.UtcNow;
            // At 31 days or more, the parts are calendar field differences, borrowing a month
            // or a year where a field of now is smaller than that of the date.
            var years = now.Year - date.Year;
            var months = now.Month - date.Month;
            var days = now.Day - date.Day;
            if (days < 0)
            {
                months--;
                var prev = now.AddMonths(-1);
                days += DateTime.DaysInMonth(prev.Year, prev.Month);
            }
            if (months < 0)
            {
                years--;
                months += 12;
            }
            var weeks = (days / 7);
            days = days % 7;

            var dateDiff = now - date;
            if (dateDiff.TotalDays < 31)
            {
                years = 0;
                months = 0;
                days = (int)dateDiff.TotalDays;
                weeks = (days / 7);
                days = days % 7;
            }

            // All parts zero means less than one whole day has passed.
            if (years == 0 && months == 0 && weeks == 0 && days == 0)
            {
                ret = "today";
            }
            else if (years == 0 && months == 0 && weeks == 0 && days == 1)
            {
                ret = $"yesterday";
            }
            else
            {

                // Zero parts are left out, so 2 years and 3 days reads "2 years 3 days ago".
                if (years > 0)
                {
                    if (years == 1)
                    {
                        ret += $"{years} year ";
                    }
                    else
                    {
                        ret += $"{years} years ";
                    }

                }
                if (months > 0)
                {
                    if (months == 1)
                    {
                        ret += $"{months} month ";
                    }
                    else
                    {
                        ret += $"{months} months ";
                    }
                }
                if (weeks > 0)
                {
                    if (weeks == 1)
                    {
                        ret += $"{weeks} week ";
                    }
                    else
                    {
                        ret += $"{weeks} weeks ";
                    }
                }
                if (days > 0)
                {
                    ret += $"{days} days ";
                }
                ret += "ago";

            }
            return ret.Trim();
        }

    }
}
