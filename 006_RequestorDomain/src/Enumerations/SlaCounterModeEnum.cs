/*
 * Picks one of two counting directions: 1 counts down, 2 counts up.
 */
namespace Requestor.Domain.Enumerations
{
    public enum SlaCounterModeEnum
    {
        DownCounter = 1,
        UpCounter = 2
    }
}
