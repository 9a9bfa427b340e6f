using Requestor.Domain.Model.Enumerations;
using System;
namespace Requestor.Application.Core.Chat.Domain
{
    #region Offical interfaces
    /// <summary>
    /// Oeffentlicher Teil von IChatOperatorUser
    /// </summary>
    public interface IChatAuthenticatedUser : IChatUser
    {
        ChatUserVisibility Visibility { get; }

        ChatMessengerUserStatusEnum Status { get; }
        DateTime? LastActivity { get; }


    }

    /// <summary>
    /// Both invisible levels also prevent this user from taking others into sight.
    /// </summary>
    public enum ChatUserVisibility
    {
        /// <summary>
        /// Gast & Operator sehen den Benutzer
        /// </summary>
        VisibleToEverybody,
        /// <summary>
        /// Gaeste koennen den Benutzer nicht sehen, der Benutzer sieht Gaeste & Operatoren
        /// Der Benutzer kann nicht in den Blickkontakt nehmen
        /// </summary>
        InvisibleToGuests,
        /// <summary>
        /// Weder Gast noch Operator sehen den Benutzer
        /// Der Benutzer kann nicht in den Blickkontakt nehmen
        /// </summary>
        InvisibleToEverybody
    }

    /// <summary>
    /// Oeffentlicher Teil von ChatOperatorUserSession
    /// </summary>
    public interface IChatMessengerUserSession : IChatUserSession
    {
        /// <summary>
        /// Liefert true wenn der Benutzer für den Benutzer sichtbar ist, für den dieses
        /// IChatOperatorUserSession-Objekt repräsentativ ist
        /// </summary>
        bool InSight { get; }
    }
    #endregion
}
namespace Requestor.Application.Core.Chat.Domain
{
    /// <summary>
    /// Adds the operator's chat-profile membership state to the authenticated user.
    /// </summary>
    public interface IChatOperatorUser : IChatAuthenticatedUser
    {
        /// <summary>
        /// Liefert true wenn der Benutzer in mindestens einem geeigneten Chatprofil angemeldet ist
        /// und true wenn für ihn in mindestens einem Chatprofil eine Verteilregel existiert
        /// </summary>
        bool CanReceiveNewGuests { get; }

        /// <summary>
        /// Liefert true wenn der Benutzer in mindestens einem Chatprofil angemeldet ist
        /// </summary>
        bool IsInAnyChatProfile { get; }
    }
}
