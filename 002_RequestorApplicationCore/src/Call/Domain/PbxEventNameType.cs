/*
 * Names PBX call and agent events; test_call's explicit 7 matches its default position.
 */
namespace Requestor.Application.Core.Call.Domain
{
    public enum PbxEventNameType
    {
        Ringing,
        Answered,
        Hangup,
        AgentLogin,
        AgentLogout,
        AgentPaused,
        AgentUnPaused,
        test_call = 7,
    }
}
