/*
 * A plain settable shape for a chat message: its type, a numeric date, the text and the sender's
 * name.
 */
using System;
using Requestor.Domain.Enumerations;

namespace Requestor.Domain.Model.Chat
{
    public class ClientMessageScaffold
    {
        public ChatMessageType Type { get; set; }
        public long Date { get; set; }
        public string Text { get; set; }
        public string FullName { get; set; }
    }
}
