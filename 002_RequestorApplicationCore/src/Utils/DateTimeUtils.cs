/*
 * Parses free-form duration text into TimeSpan values, merges optional date and time parts into
 * one DateTime, and computes ISO 8601 week numbers and week-based years. TryParseDuration removes
 * spaces and tries five patterns in turn. The first pattern that matches picks the branch that
 * builds the duration.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Requestor.Application.Core.Utils
{
    public static class DateTimeUtils
    {
        public static bool TryParseDuration(string input, out TimeSpan duration)
        {
            duration = TimeSpan.Zero;
            if (string.IsNullOrEmpty(input))
                return false;
            // Spaces are removed first, so "1 h 30 m" is read as "1h30m".
            input = input.Replace(" ", "");
            string[] regex =
            {
                @"^\d+:\d{1,2}$", //1:00
                @"^\d+h\d{1,2}m$", //1h00m
                @"^\d+m?$", //60|60m -> 1h
                @"^\d+([,\.]\d+)?h$", //1h|1.5h|1,75h
                @"^\d+d(\d{1,2}h)?(\d{1,2}m)?$" //1d1h30m
            };

            for (var i = 0; i < regex.Length; i++)
            {
                var r = regex[i];
                // Matching ignores case, which is why the branches below strip both letter cases.
                // Digit runs too long for int make int.Parse throw rather than return false.
                if (!Regex.Match(input, r, RegexOptions.IgnoreCase).Success)
                    continue;
                switch (i)
                {
                    case 0:
                        var time = input.Split(':');
                        // The minute part may reach 99, and TimeSpan carries the excess, so "1:75"
                        // becomes 2 hours 15 minutes.
                        duration = new TimeSpan(int.Parse(time[0]), int.Parse(time[1]), 0);
                        return true;
                    case 1:
                        var time1 = input.Split('h', 'H');
                        // "2h05m" splits into "2" and "05m". Dropping the trailing m leaves 5,
                        // giving 2 hours 5 minutes.
                        time1[1] = time1[1].Substring(0, time1[1].Length - 1);
                        duration = new TimeSpan(int.Parse(time1[0]), int.Parse(time1[1]), 0);
                        return true;
                    case 2:
                        input = input.Replace("m", "").Replace("M", "");
                        // A bare number counts as minutes, so "90" becomes 1 hour 30 minutes.
                        duration = new TimeSpan(0, int.Parse(input), 0);
                        return true;
                    case 3:
                        input = input.Replace("h", "").Replace("H", "");
                        input = input.Replace(',', '.');
                        var value = double.Parse(input, CultureInfo.InvariantCulture);
                        // The comma becomes a dot before the invariant parse. "1,75h" becomes
                        // 1.75, which gives 105 minutes. Fractions are rounded to whole minutes.
                        duration = new TimeSpan(0, (int)Math.Round(value * 60), 0);
                        return true;
                    case 4:
                        // "1d1h30m" yields 1 day, 1 hour and 30 minutes. An absent hour or minute
                        // part counts as 0.
                        var days = int.Parse(Regex.Match(input, @"\d+d", RegexOptions.IgnoreCase).Value.TrimEnd('d', 'D'));
                        var hoursMatch = Regex.Match(input, @"\d{1,2}h", RegexOptions.IgnoreCase);
                        var hours = hoursMatch.Success ? int.Parse(hoursMatch.Value.TrimEnd('h', 'H')) : 0;
                        var minutesMatch = Regex.Match(input, @"\d{1,2}m", RegexOptions.IgnoreCase);
                        var minutes = minutesMatch.Success ? int.Parse(minutesMatch.Value.TrimEnd('m', 'M')) : 0;
                        duration = new TimeSpan(days, hours, minutes, 0);
                        return true;

                }
            }

            // This is reached when no pattern matches, for example "1h30" or "abc".
            duration = TimeSpan.Zero;
            return false;
        }

        /// <summary>
        /// With only time set, time is returned unchanged, date part included. With only date set,
        /// the result is its midnight, or the next midnight when endOfInterval is true, or 23:59 of
        /// the same day when endOfInterval2359 is also true. With both set, the date's day is
        /// joined to the time's hour and minute, with seconds zeroed. With neither set, the result
        /// is null.
        /// </summary>
        public static DateTime? TransformDateAndTime2DateTime(DateTime? date, DateTime? time, bool endOfInterval, bool endOfInterval2359 = false)
        {
            DateTime? result = null;
            if (date == null && time != null)
            {
                result = time;
            }
            else if (date != null && time == null)
            {
                var d = date.Value.Date;
                if (endOfInterval)
                {
                    d = d.AddDays(1);
                    if (endOfInterval2359)
                        d = d.AddMinutes(-1);
                }
                result = d;
            }
            else if (date != null && time != null)
            {
                var d = date.Value;
                var t = time.Value;
                result= new DateTime(d.Year, d.Month, d.Day, t.Hour, t.Minute, 0);
            }
            return result;
        }


        public static int GetIso8601WeekOfYear(DateTime time)
        {
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(time);
            // Monday to Wednesday move three days ahead into the same ISO week. GetWeekOfYear with
            // FirstFourDayWeek then agrees with ISO numbering, so a late-December Monday whose
            // week belongs to the next year gets week 1 instead of 53.
            if ((day >= DayOfWeek.Monday) && (day <= DayOfWeek.Wednesday))
            {
                time = time.AddDays(3);
            }

            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(time, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        public static int GetIso8601Year(DateTime time)
        {
            var day = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(time);
            // The Thursday of the ISO week decides its year.
            time = time.AddDays(4 - (day == DayOfWeek.Sunday ? 7 : (int)day));

            // Sunday counts as 7, so a Sunday moves back three days to its Thursday, and a Monday
            // moves ahead three.
            return time.Year;
        }
    }
}
