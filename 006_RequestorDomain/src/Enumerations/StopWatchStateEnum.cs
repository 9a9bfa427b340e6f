/*
 * Two stopwatch states, Running at 1 and Paused at 2; 0 names neither.
 */
namespace Requestor.Domain.Enumerations
{
    public enum StopWatchStateEnum
    {
        Running = 1,
        Paused = 2
    }
}
