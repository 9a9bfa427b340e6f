/*
 * Lists the three states of a call session: ringing, answered, hung up.
 */
namespace Requestor.Application.Core.Call
{
    public enum CallSessionStateEnum
    {
        Ringing,
        Answered,
        Hangup
    }
}
