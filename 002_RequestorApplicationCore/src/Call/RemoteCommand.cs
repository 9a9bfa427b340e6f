/*
 * Four commands for controlling a call remotely: make, answer, reject, hang up.
 */
namespace Requestor.Application.Core.Call
{
    public enum RemoteCommand
    {
        MakeCall,
        AnswerCall,
        RejectCall,
        HangupCall
    }
}
