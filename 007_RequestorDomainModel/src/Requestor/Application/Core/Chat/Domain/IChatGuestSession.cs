using System;
using System.Collections.Generic;
namespace Requestor.Application.Core.Chat.Domain
{
    #region Official interfaces

    /// <summary>
    /// The guest-facing session. Expressions is keyed by operator provider key and holds the
    /// guest's latest consent decision for each operator.
    /// </summary>
    public interface IChatGuestSession : IChatSession, IUserSessionsContainer
    {
        DateTime? ClosingDateUtc { get; }

        /// <summary>
        /// Nachricht auf dem Client im Wartezimmer
        /// 
        /// Wird von der ChatApplication beim Öffnen einer Session, nach Freigabe
        /// der Session durch einen Operator oder gegebenenfalls im Wartezimmer
        /// gesetzt oder geändert
        /// </summary>
        IChatTextMessage WaitingMessage { get; }
        /// <summary>
        /// Liefert die Dictionary-Referenz der letzten Ermessenserklärungen
        /// des Gastes zu allen Operatoren
        /// 
        /// Der Key ist der Provider-Key der Operatoren
        /// </summary>
        /// <remarks>
        /// Der Public Getter ist deshalb eine IDictionary-Referenz und keine IEnumerable,
        /// weil bezüglich des Hinzufügens von ganz neuen Operatoren die ChatOperatorProvider
        /// zu verhindert, dass neue Operatoren nach dem Start einer Chat-Session Ermessungserklärungen
        /// beachten müssen.
        /// </remarks>
        IDictionary<string, ChatSessionExpression> Expressions { get; }
        ChatForm Form { get; }
        /// <summary>
        /// IsTerminated and ClosingDateUtc are exposed separately.
        /// </summary>
        bool IsTerminated { get; }
        DateTime? CallStartTime { get; }
        string GuestProviderKey { get; }
        Guid GuestChatProfileKey { get; }
    }
    #endregion

    #region Internal interfaces
    /// <summary>
    /// Minimal session identity, shared with the user containers.
    /// </summary>
    public interface IChatSession : IUserSessionsContainer
    {
        string SessionId { get; }
        bool Disposed { get; }
    }
    #endregion
}
