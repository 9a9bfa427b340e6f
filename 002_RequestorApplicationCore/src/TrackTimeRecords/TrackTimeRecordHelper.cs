/*
 * Converts a duration in seconds into the unit an activity is billed in, and formats the
 * count-times-price line for a record. GetCalculationOfPrice uses the other two methods for time
 * activities.
 */
using Requestor.Application.Core.Log;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using System;
using System.Collections.Generic;

namespace Requestor.Application.Core.TrackTimeRecords
{
    public static class TrackTimeRecordHelper
    {
        /// <summary>
        /// Returns 0 when there is no duration, no unit or an unlisted unit; otherwise it returns
        /// the fractional amount, e.g. 5400 seconds in Hour gives 1.5.
        /// </summary>
        public static double GetTime(long? durationInSeconds, ActivityUnitEnum? activityUnit)
        {
            if (!durationInSeconds.HasValue)
            {
                return 0;
            }
            TimeSpan span = TimeSpan.FromSeconds(durationInSeconds.Value);
            if (activityUnit.HasValue)
            {
                switch (activityUnit.Value)
                {
                    case ActivityUnitEnum.Second:
                        return span.TotalSeconds;
                    case ActivityUnitEnum.Minute:
                        return span.TotalMinutes;
                    case ActivityUnitEnum.Hour:
                        return span.TotalHours;
                    case ActivityUnitEnum.Day:
                        return span.TotalDays;
                }
            }
            return 0;
        }

        public static string GetCalculationOfPrice(ActivityTypeEnum activityType, ActivityUnitEnum? unit, double? count, long? durationInSeconds, CurrencyEnum currency, string unitLabel, double price)
        {
            // For time activities, unit must have a value, since unit.Value throws otherwise, and
            // the count comes from the duration; other activities use count and their own label.
            string _unitLabel = activityType == ActivityTypeEnum.Time ? GetShortcutForTimeUnit(unit.Value) : unitLabel;
            double _count = Math.Round(activityType == ActivityTypeEnum.Time ? GetTime(durationInSeconds, unit.Value) : count.GetValueOrDefault(), 2);
            // Example: a time activity of 5400 seconds in hours at price 20 gives "1.5 h * 20.00
            // <currency name> / h" in a culture using a dot. The count is rounded to two decimals.
            return _count.ToString() + " " + _unitLabel + " * " + price.ToString("f2") + " " + currency.ToString() + " / " + _unitLabel;
        }

        public static string GetShortcutForTimeUnit(ActivityUnitEnum activityUnitEnum)
        {
            switch (activityUnitEnum)
            {
                case ActivityUnitEnum.Day:
                    return "d";
                case ActivityUnitEnum.Hour:
                    return "h";
                case ActivityUnitEnum.Minute:
                    return "m";
                case ActivityUnitEnum.Second:
                    return "s";
            }
            return "-not defined-";
        }

    }


}
