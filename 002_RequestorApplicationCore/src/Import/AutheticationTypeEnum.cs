namespace Requestor.Application.Core.Import
{
    /// <summary>
    /// How imported users get their passwords.
    /// </summary>
    public enum AutheticationTypeEnum
    {
        /// <summary>The password given in the import data.</summary>
        Database = 0,
        /// <summary>A generated password.</summary>
        Auto = 1,
        /// <summary>The password column chosen for the CSV import.</summary>
        SameForAll = 2,
        /// <summary>The account is created and an invitation e-mail is sent instead of a password.</summary>
        Invitation = 3,
        /// <summary>The accounts are active without a password check at import.</summary>
        Active = 4,
        /// <summary>A basic account with the password given in the import data.</summary>
        Basic = 5,
    }
}
