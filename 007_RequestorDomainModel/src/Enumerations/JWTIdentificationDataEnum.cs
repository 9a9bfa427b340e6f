using System;
namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// Eine Aufzählung möglicher Identifikationsverfahren
    /// </summary>
    public enum JWTIdentificationDataEnum
    {
        /// <summary>
        /// Eine global eindeutige Identifikationsnummer
        /// </summary>
        Guid,

        /// <summary>
        /// Ein eindeutiger Benutzername
        /// </summary>
        UserName,

        /// <summary>
        /// Eine eindeutige E-Mail Adresse
        /// </summary>
        Email
    }

    /// <summary>
    /// Eine Aufzählung für Arten von Tags:
    /// Tag-Typen
    /// </summary>
    public enum TagTypeEnum
    {
        /// <summary>
        /// Typeneintrag für Ticket
        /// </summary>
        Ticket = 1,
        /// <summary>
        /// Typeneintrag für Benutzer & Fima
        /// </summary>
        UserAndCompany = 2,
        None = 0,
    }
}
