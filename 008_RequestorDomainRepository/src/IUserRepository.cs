using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
  /// <summary>
  /// User lookups and the steps used when migrating membership data.
  /// </summary>
  public interface IUserRepository : IGenericRepository<User>
  {
    /// <summary>
    /// Returns dictionary of all USERS' guids and names
    /// </summary>
    Dictionary<string, UserResult> GetAllUsers();

    UserResult GetUserResult(string id);

    #region Used during membership migrations

    /// <summary>
    /// Links a migrated membership user to its Active Directory SID, GUID, user name and domain.
    /// </summary>
    void FinishMigrationMembershipActiveDirectoryUser(string membershipGuid, string adSid, string adGuid, string userName, string domain);
    /// <summary>
    /// Lock and unlock are a pair: lock before changing ids, unlock after, or the data integrity
    /// tables stay locked.
    /// </summary>
    void FinishMigrationMembershipLockDataIntegrityTables();
    void FinishMigrationMembershipUnlockDataIntegrityTables();

    /// <summary>
    /// Replace oldGuid with newGuid in all tables that are using Guids as foreign keys
    /// </summary>
    bool ChangeUserId(string oldGuid, string newGuid);

    /// <summary>
    /// Returns false when the rename was not applied.
    /// </summary>
    bool ChangeUserName(string guid, string newUserName);
    #endregion
  }
}
