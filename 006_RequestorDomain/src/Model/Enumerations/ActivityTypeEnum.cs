/*
 * Two enums: activity kind, Time or General, and time unit from Second to Day.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum ActivityTypeEnum
    {
        Time = 1,
        General = 2
    }

    public enum ActivityUnitEnum
    {
        Second = 1,
        Minute = 2,
        Hour = 3,
        Day = 4
    }
}
