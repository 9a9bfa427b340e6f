/*
 * Relative age labels from minutes to years, each in singular and plural form.
 */
namespace Requestor.Application.Core.Utils
{
    public enum TicketAgeEnum
    {
        MinuteAgo,
        MinutesAgo,
        HourAgo,
        HoursAgo,
        DayAgo,
        DaysAgo,
        MonthAgo,
        MonthsAgo,
        YearAgo,
        YearsAgo
    }
}
