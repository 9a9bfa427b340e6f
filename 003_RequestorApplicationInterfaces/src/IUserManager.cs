namespace Requestor.Application.Interfaces
{
    /// <summary>
    /// Marks the user managers of the account storages (database, Active Directory, global
    /// catalog, Azure); callers reach each one's own members through its class.
    /// </summary>
    public interface IUserManager
    {
    }
}
