using System;
namespace Requestor.Application.Core.Chat.Domain
{
    public interface IChatBaseMessage
    {
        /// <summary>
        /// Die laufende Message-Nummer in allen Chat-Sessions.
        /// Wird von ChatGuestMessageManager beim Hinzufügen der neuen Nachricht zum Manager vergeben
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Bei Gast- und Operator-Nachrichten wird hier der UserProviderKey ihres Absenders eingetragen
        /// 
        /// Ansonsten ist der Wert gleich der SessionId
        /// </summary>
        string UserProviderKey { get; }
        /// <summary>
        /// Bei Gast- und Operator-Nachrichten wird hier die SessionId der Session eingetragen, welcher die Nachricht zugeordet ist.
        /// 
        /// Ansonsten ist der Wert gleich der SessionId
        /// </summary>
        string SessionId { get; }
        /// <summary>
        /// Zeitpunkt in UTC
        /// </summary>
        DateTime Date { get; }
        /// <summary>
        /// For system messages, both UserProviderKey and SessionId hold the SessionId.
        /// </summary>
        ChatMessageType Type { get; }
    }
}
