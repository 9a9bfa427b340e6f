/*
 * Whether a chat profile takes new guests, with an optional queued-session count.
 */
namespace Requestor.Application.Core.Chat
{
    public struct ChatProfileOperatorsAvailability
    {
        public bool CanReceiveNewGuests;
        public int? QueuedSessionsCount;
    }
}
