/*
 * Text message typed Automation that carries its automation's id, 0 by default.
 * ChatGuestSession.AddMessage leaves the waiting message unchanged for such messages.
 */
using Requestor.Domain.Enumerations;
using System;

namespace Requestor.Domain.Model.Chat
{
    public class ChatAutomationMessage : ChatTextMessage
    {
        public ChatAutomationMessage(int? id, string text, string plainText, DateTime date, string userProviderKey, string fullName, string sessionId, int automationId = 0)
            : base(id, text, plainText, date, userProviderKey, fullName, sessionId, ChatMessageType.Automation)
        {
            AutomationId = automationId;
        }

        public int AutomationId { get; private set; }
    }
}
