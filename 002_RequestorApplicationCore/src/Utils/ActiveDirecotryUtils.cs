/*
 * Lists Active Directory groups and their members for a configured LDAP domain. Both public
 * methods pick the domain controller whose LDAPDomain equals the argument, get a PrincipalContext
 * for it from the LDAP user manager, and dispose that context when done.
 * GetADGroupUserProviderKeys finds each group by GUID and collects member GUIDs. If GetMembers
 * throws, it falls back to ListGroupMembers, which reads the group's member attribute through
 * DirectorySearcher. That fallback counts members that are foreign security principals instead of
 * listing them.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Security;

namespace Requestor.Application.Core.Utils
{
    #region Active directory


    public class ActiveDirecotryUtils
    {
        public class ActiveDirectoryGroup
        {
            public string Id { get; set; }
            public string Name { get; set; }
        }

        public static List<ActiveDirectoryGroup> GetActiveDirectoryGroups(string domain)
        {
            // dc is null when no configured controller has this LDAPDomain, and it is passed to
            // GetADPrincipalContext as is.
            var dc = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.FirstOrDefault(d => d.LDAPDomain == domain);

            // The cast requires the LDAP entry of StorageManagerList to be an ADUserManager; any
            // other type throws InvalidCastException here.
            using (PrincipalContext principalContext = ((ADUserManager)UserManagers.StorageManagerList[UserAccountStorageEnum.LDAP]).GetADPrincipalContext(dc))
            {
                // A GroupPrincipal with name "*" acts as a query-by-example template that matches
                // every group in the context.
                PrincipalSearcher searcher = new PrincipalSearcher(new GroupPrincipal(principalContext, "*"));
                // Id holds the group GUID as a string, the same form GetADGroupUserProviderKeys
                // later parses with IdentityType.Guid.
                return searcher.FindAll().Select(x => new ActiveDirectoryGroup { Id = x.Guid.ToString(), Name = x.Name }).OrderBy(x=>x.Name).ToList();
            }
        }

        public class AdUserGroupWithUsers
        {
            public string Id { get; set; }
            public List<string> Users { get; set; }
        }

        /// <summary>
        /// Only GUIDs that resolve to a group produce an entry, so the result can be shorter than
        /// groupIds; a repeated id yields a repeated entry.
        /// </summary>
        public static List<AdUserGroupWithUsers> GetADGroupUserProviderKeys(List<string> groupIds, string domain)
        {
            List<AdUserGroupWithUsers> results = new List<AdUserGroupWithUsers>();
            var dc = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.FirstOrDefault(d => d.LDAPDomain == domain);
            using (PrincipalContext principalContext = ((ADUserManager)UserManagers.StorageManagerList[UserAccountStorageEnum.LDAP]).GetADPrincipalContext(dc))
            {
                foreach(var groupId in groupIds)
                {
                    var adGroup = GroupPrincipal.FindByIdentity(principalContext, IdentityType.Guid, groupId);
                    if (adGroup != null)
                    {
                        AdUserGroupWithUsers adUser = new AdUserGroupWithUsers();
                        adUser.Id = groupId;
                        try
                        {
                            // ToList runs inside the try, so errors raised while enumerating
                            // members are caught here, not later by the caller.
                            using (PrincipalSearchResult<Principal> users = adGroup.GetMembers())
                            {
                                adUser.Users = users.Select(x => x.Guid.ToString()).ToList();
                            }

                            results.Add(adUser);
                        }
                        catch (Exception ex)
                        {
                            // The fallback fills a fresh list, so the entry is still added even if
                            // ListGroupMembers finds nothing.
                            adUser.Users = new List<string>();
                            var countOfForeignMembers = ListGroupMembers(dc, adGroup.DistinguishedName, adUser.Users);
                            results.Add(adUser);
                            // A positive foreign count is treated as the likely cause and logged
                            // in place of the original exception message.
                            if (countOfForeignMembers > 0)
                            {
                                Logs.AddErrorLog(string.Format("GetMembers of group \"{0}\" in domain \"{1}\", count of members from another domain (will not be displayed in the group): {2}", adGroup.Name, domain, countOfForeignMembers));
                            }
                            else
                            {
                                Logs.AddErrorLog(string.Format("GetMembers of group \"{0}\" in domain \"{1}\", error: {2}", adGroup.Name, domain, ex.Message));
                            }
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Adds the GUID of each non-foreign member to members and returns how many
        /// foreignSecurityPrincipal members were skipped. On any error it logs and returns the
        /// count so far, leaving members partly filled.
        /// </summary>
        private static int ListGroupMembers(DomainController dc, string groupDistinguishedName, List<string> members)
        {
            int countOfForeignMembers = 0;

            try
            {
                using (DirectoryEntry rootEntry = new DirectoryEntry(dc.LDAPConnectionString, dc.LDAPUserName, dc.LDAPPassword))
                using (DirectorySearcher searcher = new DirectorySearcher(rootEntry))
                {
                    searcher.Filter = String.Format("(&(objectClass=group)(distinguishedName={0}))", EscapeLdapFilterValue(groupDistinguishedName));
                    searcher.PropertiesToLoad.Add("member");
                    // If the group is not found, FindOne returns null and the resulting exception
                    // is caught below.
                    foreach (String member in searcher.FindOne().GetDirectoryEntry().Properties["member"])
                    {
                        searcher.Filter = String.Format("(&(distinguishedName={0}))", EscapeLdapFilterValue(member));
                        searcher.PropertiesToLoad.Add("objectClass");
                        PropertyCollection props = searcher.FindOne().GetDirectoryEntry().Properties;

                        // objectClass is multi-valued, so its Value is read as an object array of
                        // class names.
                        if (!(props["objectClass"].Value as object[]).Contains("foreignSecurityPrincipal"))
                        {
                            // objectGUID is read as a byte array and turned into the same string
                            // form that Principal.Guid gives elsewhere.
                            Guid guid = new Guid((byte[])props["objectGUID"].Value);
                            members.Add(guid.ToString());
                        }
                        else
                        {
                            countOfForeignMembers++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(string.Format("ListGroupMembers of group \"{0}\", error: {1}", groupDistinguishedName, ex.Message));
            }

            return countOfForeignMembers;
        }

        /// <summary>
        /// Null or empty input is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // The backslash is replaced first so the backslashes added by later escapes are not
            // escaped again; for example "a(b)" becomes "a\28b\29".
            return value.Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29").Replace("\0", "\\00");
        }
    }

    #endregion
}
