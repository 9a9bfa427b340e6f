/*
 * Declares user operations: querying users and UserResult values, finishing a membership
 * migration, searching by email or phone, managing skills, changing a user id or name, first
 * letters, and tagging users.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IUserService
    {
        IQueryable<User> GetAllUsersAsQueryable();

        /// <summary>
        /// Returns UserResult values keyed by string, and GetUserResult takes a string id.
        /// </summary>
        Dictionary<string, UserResult> GetAllUsers();

        UserResult GetUserResult(string id);

        void FinishMigrationMembershipUnlockDataIntegrityTables();

        /// <summary>
        /// Takes the membership guid together with Active Directory sid, guid, user name and domain
        /// for one user. The unlock and lock members around it take no arguments.
        /// </summary>
        void FinishMigrationMembershipActiveDirectoryUser(string membershipGuid, string adSid, string adGuid, string userName, string domain);

        void FinishMigrationMembershipLockDataIntegrityTables();

        int CheckNumberOfMigratingUsers();

        /// <summary>
        /// Both parameters default to null, so either one may be left out.
        /// </summary>
        List<User> SearchForUser(string email = null, string phone = null);

        void CreateSkillAndAddUsersToSkill(string name, string description, List<string> userProviderKeys);

        IQueryable<Skill> GetAllSkillsAsQueryable();

        Skill GetSkill(int id);

        void DeleteSkill(int id);

        void DeleteUserSkill(string userProviderKey, int id);

        /// <summary>
        /// The order of the id list carries the positions of one user's skills.
        /// </summary>
        void ChangeUsersSkillsPosition(string userProviderKey, List<int> ids);

        Skill AddUserToSkill(string userProviderKey, int id);

        void UpdateSkillAndSetUsersToSkill(int id, string name, string description, List<string> userProviderKeys);

        /// <summary>
        /// Takes an old and a new guid, and returns a bool.
        /// </summary>
        bool ChangeUserId(string oldGuid, string newGuid);

        bool ChangeUserName(string guid, string newUserName);

        /// <summary>
        /// Takes the restrictOperatorsAccessToCustomers flag and the user key, and returns a list
        /// of strings.
        /// </summary>
        List<string> GetFirstLetters(bool restrictOperatorsAccessToCustomers, string userProviderKey);

        /// <summary>
        /// Takes the id of the user who applied the tag, which RemoveTagFromUser does not take.
        /// </summary>
        void AddTagToUser(int tagId, string userProviderKey, string whoDidItUserProviderKey);

        void RemoveTagFromUser(int tagId, string userProviderKey);
    }
}
