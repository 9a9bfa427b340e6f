namespace Requestor.Domain.Model.Enumerations;

/// <summary>
/// Type of the user's storage
/// </summary>
public enum UserAccountStorageEnum
{
    /// <summary>
    /// SQL
    /// </summary>
    SQL = 1,

    /// <summary>
    /// LDAP
    /// </summary>
    LDAP = 2,

    /// <summary>
    /// AZURE
    /// </summary>
    AZURE = 4,
    /// Active Directory global catalog (the free 3 between LDAP and AZURE).
    ActiveDirectoryGC = 3,
}
