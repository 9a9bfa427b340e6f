/*
 * A messenger session between peers, adding nothing to its base type.
 */
namespace Requestor.Domain.Model.Entities
{
    public class ChatMessengerPeerSession : ChatMessengerSession
    {

    }
}
