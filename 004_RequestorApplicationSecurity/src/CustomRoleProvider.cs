using Requestor.Domain.Model.Entities;
using Requestor.Infrastructure.Repository.EF;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Security;

namespace Requestor.Application.Security
{
    public class CustomRoleProvider : RoleProvider
    {
        private bool pWriteExceptionsToEventLog;
        private string pApplicationName;
        /// <summary>
        /// Expression-bodied, so every use of database below calls DbContextManager.GetDbContext
        /// again.
        /// </summary>
        private RequestorDBContext database => DbContextManager.GetDbContext();

        public bool WriteExceptionsToEventLog
        {
            get
            {
                return pWriteExceptionsToEventLog;
            }
            set
            {
                pWriteExceptionsToEventLog = value;
            }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            // A null or empty provider name falls back to "CustomRoleProvider" before it is passed
            // to the base class.
            if (name == null || name.Length == 0)
            {
                name = "CustomRoleProvider";
            }
            // The key is removed before Add because NameValueCollection.Add appends to an existing
            // key instead of replacing its value.
            if (string.IsNullOrEmpty(config["description"]))
            {
                config.Remove("description");
                config.Add("description", "Custom Role provider");
            }
            base.Initialize(name, config);
            // Compared after ToUpper, so "true" or "True" turn the flag on; any other value or a
            // missing key leaves it false.
            if (config["writeExceptionsToEventLog"] != null && config["writeExceptionsToEventLog"].ToUpper() == "TRUE")
            {
                pWriteExceptionsToEventLog = true;
            }
        }

        public override string ApplicationName
        {
            get
            {
                return pApplicationName;
            }
            set
            {
                pApplicationName = value;
            }
        }

        public override string[] GetAllRoles()
        {
            return database.Roles.Select(r => r.Name).ToArray();
        }

        /// <summary>
        /// Matches both parts of the name: "DOM\bob" finds UserName "bob" with Domain "DOM", while
        /// a bare "bob" is looked up with the null domain DomainUserName gives it; returns null
        /// when no row matches.
        /// </summary>
        private User GetUser(string usernameWithDomain)
        {
            DomainUserName domainUser = new DomainUserName(usernameWithDomain);
            return database.Users.FirstOrDefault(u => u.UserName == domainUser.UserName && u.Domain == domainUser.Domain);
        }
        public override string[] GetRolesForUser(string username)
        {
            User user = GetUser(username);
            if (user != null)
            {
                return user.Roles.Select(x => x.Role.Name).ToArray();
            }
            // An unknown user gets an empty array rather than null.
            return new string[] { };
        }

        public override string[] GetUsersInRole(string rolename)
        {
            var role = database.Roles.FirstOrDefault(x => x.Name == rolename);
            // An unknown role yields null, unlike GetRolesForUser, which returns an empty array.
            if (role == null) { return null; }
            return role.Users
                .Select(x => (!string.IsNullOrEmpty(x.User.Domain)) ? x.User.Domain + "\\" + x.User.UserName : x.User.UserName)
                .ToArray();
        }

        public override bool IsUserInRole(string username, string rolename)
        {
            var user = GetUser(username);
            if (user == null) { return false; }
            return user.Roles.Any(x => x.Role.Name == rolename);
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            foreach (string username in usernames)
            {
                // Each username must name an existing user, because the result is used below
                // without a null check.
                User user = GetUser(username);
                foreach (string rolename in roleNames)
                {
                    // First throws when no role has this name, so every entry in roleNames must
                    // already exist; a role the user already holds is skipped, so repeated names
                    // add no second link.
                    var role = database.Roles.First(x => x.Name == rolename);
                    if (!user.Roles.Any(x => x.RoleId == role.Id))
                    {
                        user.Roles.Add(new RequestorUserRole { User = user, Role = role, UserId = user.Id, RoleId = role.Id });
                    }
                }
            }
            // Saved once after both loops, so all the new links go through one SaveChanges call.
            database.SaveChanges();
        }

        public override void CreateRole(string roleName)
        {
            // Each call adds a new row whose id is a fresh GUID string.
            database.Roles.Add(new RequestorRole() { Id = Guid.NewGuid().ToString(), Name = roleName });
            database.SaveChanges();
        }

        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole)
        {
            var roleToDelete = database.Roles.FirstOrDefault(r => r.Name == roleName);
            if (roleToDelete != null)
            {
                database.Roles.Remove(roleToDelete);
                database.SaveChanges();
            }
            // Returns true whether or not a role with this name was found.
            return true;
        }

        public override string[] FindUsersInRole(string roleName, string usernameToMatch)
        {
            var role = database.Roles.FirstOrDefault(x => x.Name == roleName);
            if (role == null) { return null; }
            // Only the user-name part is searched for usernameToMatch as a substring, never the
            // domain; for example "bo" finds DOM\bob.
            return role.Users.Where(x => x.User.UserName.Contains(usernameToMatch))
                .Select(x => (!string.IsNullOrEmpty(x.User.Domain)) ? x.User.Domain + "\\" + x.User.UserName : x.User.UserName)
                .ToArray();
        }

        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames)
        {
            foreach (string username in usernames)
            {
                User user = GetUser(username);
                foreach (string rolename in roleNames)
                {
                    // The role is looked up among the user's own links, so a role name the user
                    // does not hold is passed over without error.
                    var role = user.Roles.FirstOrDefault(x => x.Role.Name == rolename);
                    if (role != null)
                    {
                        user.Roles.Remove(role);
                    }
                }
            }
            database.SaveChanges();
        }

        public override bool RoleExists(string roleName)
        {
            return database.Roles.Any(r => r.Name == roleName);
        }

        private static bool IsGuid(string guid)
        {
            // Decides by hyphen count alone; a GUID in the usual 8-4-4-4-12 form has four.
            return (NumberOfChars(guid, '-') == 4);
        }

        private static bool IsSID(string sid)
        {
            // Decides by hyphen count alone: the string must contain exactly seven hyphens.
            return (NumberOfChars(sid, '-') == 7);
        }

        private static int NumberOfChars(string s, char c)
        {
            int count = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == c) { count++; }
            }
            return count;
        }
    }
}
