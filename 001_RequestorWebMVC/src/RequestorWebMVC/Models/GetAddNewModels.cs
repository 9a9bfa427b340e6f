/*
 * Declares four enums of time periods, time sources and relative timing; only
 * ImmediatelyBeforeAfterEnum has a member with the value 0, so it is the only one whose unset
 * fields match a name.
 */
using System.Web;
using System.Web.Mvc;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;

namespace RequestorWebMVC.Models
{
    public enum TimePeriodType
    {
        ThisDay = 1,
        ThisWeek = 2,
        ThisMonth = 3,
        ThisQuarter = 4,
        ThisYear = 5,
        All = 6,
    }

    public enum TimeSourceType
    {
        Predefined = 1,
        History = 2,
        Custom = 3
    }

    /// <summary>
    /// Values run from 1 to 25 without gaps; adding members after 25 leaves the existing numbers
    /// unchanged.
    /// </summary>
    public enum HistoryTimePeriodType
    {
        Hour = 1,
        Day = 2,
        Week = 3,
        Month = 4,
        Quarter = 5,
        Year = 6,
        All = 7,
        Average = 8,
        TotalNumber = 9,
        Minutes = 10,
        LastHour = 11,
        Lastday = 12,
        Last24Hours = 13,
        OnlyToday = 14,
        LastWeek = 15,
        WithinLast7Days = 16,
        LastMonth = 17,
        ThreeMonths = 18,
        LastYear = 19,
        Current = 20,
        Custom = 21,
        None = 22,
        Sla = 23,
        Solver = 24,
        HistoryTitleTest = 25,
    }

    /// <summary>
    /// Immediately is 0, so a field of this type that is never set reads as Immediately.
    /// </summary>
    public enum ImmediatelyBeforeAfterEnum
    {
        Immediately = 0,
        Before = 1,
        After = 2
    }
}
