/*
 * Keeps an in-memory index of application users and runs account operations around it: lookup,
 * creation, invitation, deletion, approval, renaming, password checks and lockout counting.
 * Lookups try two concurrent dictionaries, one keyed by domain-qualified user name and one by
 * provider key. On a miss, or for an entry older than MAX_AGE, they go to the database and to the
 * Identity user managers of the active storages. Those load paths end in GetUser(UserResult),
 * which rebuilds the entry in both dictionaries. InitMembershipUsersRCache refills everything,
 * synchronising LDAP users and groups per domain controller and assigning default roles; the AD
 * property names gathered there feed the select lists.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.DirectoryServices;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.AutomationEvent;
using Microsoft.AspNet.Identity.EntityFramework;


namespace Requestor.Application.Core.Users
{
    /// <summary>
    /// Static, so the caches, counters and resolved services are shared by every request in the
    /// application domain.
    /// </summary>
    public static class MembershipR
    {
        /// <summary>
        /// Set for the whole run of InitMembershipUsersRCache and cleared in its finally block;
        /// while it is true, another call to that method returns false without doing anything.
        /// </summary>
        private static bool _cacheIsBeingUpdated = false;
        /// <summary>
        /// Reset to false at the start of each rebuild and set to true only after the LDAP load,
        /// group pruning and role repair have all finished without reaching the outer catch.
        /// </summary>
        private static bool _cacheHasBeenInitialized = false;

        public static bool CacheIsBeingUpdated
        {
            get
            {
                return _cacheIsBeingUpdated;
            }
        }

        public static bool CacheHasBeenInitialized
        {
            get
            {
                return _cacheHasBeenInitialized;
            }
        }

        /// <summary>
        /// Keyed by the string DomainUserName.GetUsernameWithDomain produces and compared ignoring
        /// case, so names differing only in letter case share one entry. GetUserByEmail,
        /// GetUsersInRole, GetUsersInRoles and GetAllCachedUsers read only this dictionary.
        /// </summary>
        private static ConcurrentDictionary<string, MembershipUserR> cache_MembershipR_GetUserByUserName = new ConcurrentDictionary<string, MembershipUserR>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Keyed by provider key (the Identity user Id) with the default case-sensitive comparer.
        /// GetUser(UserResult) stores the same MembershipUserR instance here and in the name
        /// dictionary, so the two views agree until one of them is invalidated.
        /// </summary>
        private static ConcurrentDictionary<string, MembershipUserR> cache_MembershipR_GetUserByUserProviderKey = new ConcurrentDictionary<string, MembershipUserR>();
        /// <summary>
        /// Compared with each entry's CacheAge. A lookup that finds an entry at or beyond this age
        /// removes it and reloads. The exception is GetUserByUserProviderKey with useCacheOnly,
        /// which returns stale entries as they are.
        /// </summary>
        private static TimeSpan MAX_AGE = new TimeSpan(24, 0, 0); // 1 day
        /// <summary>
        /// Set to the UTC time at which InitMembershipUsersRCache last finished successfully; it
        /// stays at DateTime.MinValue until the first full load.
        /// </summary>
        public static DateTime CacheLastUpdate = DateTime.MinValue;

        /// <summary>
        /// Identifies one LDAP attribute name seen on user objects of one domain.
        /// HashSet&lt;DomainProperty&gt; uses the default equality comparer, which calls this
        /// IEquatable implementation, so an attribute reported by many users of a domain is stored
        /// once.
        /// </summary>
        public class DomainProperty : IEquatable<DomainProperty>
        {
            public string Domain;
            public string Property;

            public bool Equals(DomainProperty other)
            {
                // The comparison is ordinal and case-sensitive, so "mail" and "Mail" in the same
                // domain count as two properties.
                return this.Domain.Equals(other.Domain) && this.Property.Equals(other.Property);
            }

            public override int GetHashCode()
            {
                // The hash joins both parts with a dot; for example, domain CORP and property mail
                // hash as "CORP.mail". Equal pairs therefore give equal hashes, as HashSet
                // requires.
                return string.Concat(Domain, ".", Property).GetHashCode();
            }
        }

        /// <summary>
        /// Refilled per domain by LoadUsersFromLDAP, which first removes that domain's entries and
        /// then adds every property name found on its user objects. The domain and property list
        /// methods read only this set, so they return nothing until an LDAP load has run.
        /// </summary>
        private static HashSet<DomainProperty> PropertiesList = new HashSet<DomainProperty>();

        /// <summary>
        /// Failed-login counts for names that have no SQL account to hold them: LDAP logins, and
        /// SQL logins with an unknown user name. Keys are the names as passed to the login methods,
        /// compared case-sensitively. The counts live only in memory.
        /// </summary>
        private static ConcurrentDictionary<string, Int32> UsersAccessFailedCounts = new ConcurrentDictionary<string, Int32>();

        #region Injects
        /// <summary>
        /// Each service is resolved from the container once, when the class is first used, and that
        /// instance serves every later call from any request.
        /// </summary>
        public static IUnitOfWork _unitOfWork = IoCWorker.Resolve<IUnitOfWork>();
        public static IUserDetailService _userDetailService = IoCWorker.Resolve<IUserDetailService>();
        public static ICustomerService _customerService = IoCWorker.Resolve<ICustomerService>();
        public static IUserService _userService = IoCWorker.Resolve<IUserService>();
        public static IEmailNotificationService _emailNotificationService = IoCWorker.Resolve<IEmailNotificationService>();
        public static IViewGroupRepository _viewGroupRepository = IoCWorker.Resolve<IViewGroupRepository>();
        public static IUserFieldService _userFieldService = IoCWorker.Resolve<IUserFieldService>();
        public static IInternalGroupService _internalGroupService = IoCWorker.Resolve<IInternalGroupService>();
        public static IOperatorGroupService _operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();
        public static IAdUserGroupService _adUserGroupService = IoCWorker.Resolve<IAdUserGroupService>();
        public static ITagService _tagService = IoCWorker.Resolve<ITagService>();
        #endregion

        /// <summary>
        /// Scans the name dictionary first, matching the e-mail ignoring case. On a miss, each
        /// active storage is asked in turn and the first one that knows the address wins; null
        /// means none does.
        /// </summary>
        public static MembershipUserR GetUserByEmail(string email)
        {
            var mur = cache_MembershipR_GetUserByUserName.Values.FirstOrDefault(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase));
            if (mur == null)
            {
                // OrderByDescending puts the true result of x == SQL ahead of false, and ThenBy
                // orders the rest by enum value. For example, active storages LDAP and SQL are
                // asked as SQL then LDAP, whatever order ActiveStorageList holds.
                List<UserAccountStorageEnum> storageList = UserManagers.ActiveStorageList.OrderByDescending(x => x == UserAccountStorageEnum.SQL).ThenBy(x => (int)x).ToList();
                foreach (UserAccountStorageEnum storageItem in storageList)
                {
                    mur = GetUserByEmail(email, storageItem);
                    if (mur != null)
                    {
                        return mur;
                    }
                }
            }
            return mur;
        }

        /// <summary>
        /// Returns null without any query when the address fails StringUtils.IsValidEmail.
        /// Otherwise the storage's user manager resolves the address to an Id, and the full
        /// MembershipUserR is loaded by GetUserByUserProviderKey restricted to that storage, which
        /// also refreshes the caches.
        /// </summary>
        public static MembershipUserR GetUserByEmail(string email, UserAccountStorageEnum userStorage)
        {
            if (StringUtils.IsValidEmail(email))
            {
                User u = Microsoft.AspNet.Identity.UserManagerExtensions.FindByEmail(UserManagers.GetUserManager(userStorage), email);
                if (u == null) return null;
                return GetUserByUserProviderKey(u.Id, false, userStorage);
            }

            return null;
        }

        /// <summary>
        /// Resolves the signed-in user of the current HTTP request. Returns null outside a request,
        /// before a handler is assigned, or when the request is not authenticated. Under Windows
        /// integrated authentication the identity name is looked up in LDAP, and the LDAP module
        /// must be active or an exception is thrown. Otherwise the forms-authentication cookie is
        /// decrypted; without that cookie the result is also null.
        /// </summary>
        public static MembershipUserR GetUser()
        {
            MembershipUserR mur = null;

            if (HttpContext.Current != null && HttpContext.Current.Handler != null && HttpContext.Current.Request != null && HttpContext.Current.Request.IsAuthenticated)
            {
                if (RequestorConfig.loadedConfig.WindowsIntegratedAuthentication)
                {
                    string uwd = HttpContext.Current.User.Identity.Name;

                    UserAccountStorageEnum uas;
                    if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active)
                    {
                        uas = UserAccountStorageEnum.LDAP;
                    }
                    else
                    {
                        throw new Exception("GetUser WindowsIntegratedAuthentication LDAP must be enabled.");
                    }

                    mur = MembershipR.GetUser(new DomainUserName(uwd), uas);

                }
                else
                {
                    HttpCookie authCookie = HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
                    if (authCookie != null)
                    {
                        FormsAuthenticationTicket authTicket = FormsAuthentication.Decrypt(authCookie.Value);

                        // The provider key travels in the ticket's UserData string, which
                        // UserIdentityHelper parses; the lookup runs without a storage
                        // restriction.
                        string userProviderKey = UserIdentityHelper.GetUserProviderKey(authTicket.UserData);
                        mur = MembershipR.GetUserByUserProviderKey(userProviderKey, false);
                    }
                }
            }

            return mur;
        }

        /// <summary>
        /// If user storage SQL has not been found in cache, database is firstly searched in DB. If not found with all storages, searched in AD.
        /// </summary>
        /// <param name="userProviderKey">Unique key in client database.</param>
        /// <returns></returns>
        public static MembershipUserR GetUserByUserProviderKey(string userProviderKey, bool useCacheOnly = false, UserAccountStorageEnum? userStorage = null)
        {
            // Null or empty keys return null at once. A cached entry is used when no storage was
            // requested or its storage matches. It is returned if younger than MAX_AGE or if
            // useCacheOnly is set, and removed otherwise. A cached entry of another storage is
            // left in place, and the lookup goes to the requested storage only.
            if (string.IsNullOrEmpty(userProviderKey)) return null;

            MembershipUserR mur;

            if (cache_MembershipR_GetUserByUserProviderKey.TryGetValue(userProviderKey, out mur))
            {
                if (userStorage == null || mur.User.AccountStorage == userStorage.Value)
                {
                    // The non-short-circuit | evaluates both sides but gives the same result as
                    // ||: either a fresh entry or a cache-only request returns the entry.
                    if (mur.CacheAge < MAX_AGE | useCacheOnly)
                    {
                        return mur;
                    }

                    cache_MembershipR_GetUserByUserProviderKey.TryRemove(userProviderKey, out mur);
                }
            }

            // With useCacheOnly nothing beyond the dictionary is consulted, so a miss, or an entry
            // of another storage, yields null.
            if (useCacheOnly) return null;


            List<UserAccountStorageEnum> storageOrder;
            if (userStorage.HasValue) //if im looking for the user in cache or for the user from anywhere
            {
                storageOrder = new List<UserAccountStorageEnum> { userStorage.Value };
            }
            else
            {
                // Without a requested storage the database is tried first through the user
                // service. A row found there goes through GetUser(User), which reloads the full
                // UserResult by Id and caches it.
                User userInDB = _userService.GetAllUsersAsQueryable().FirstOrDefault(x => x.Id == userProviderKey);
                if (userInDB != null)
                {
                    return GetUser(userInDB);
                }

                // The user managers are asked only when the database has no row, SQL first and
                // then the others by enum value.
                storageOrder = UserManagers.ActiveStorageList.OrderByDescending(x => x == UserAccountStorageEnum.SQL).ThenBy(x => (int)x).ToList();
            }


            // The first manager that returns a user with both Id and UserName set wins; a partial
            // result is skipped and the next storage is tried.
            foreach (UserAccountStorageEnum uas in storageOrder)
            {
                User usr = null;
                usr = Microsoft.AspNet.Identity.UserManagerExtensions.FindById(UserManagers.GetUserManager(uas), userProviderKey);


                if (usr != null && usr.Id != null && usr.UserName != null)
                {
                    return GetUser(usr);
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up each key through the full fallback chain, keeping the input order and dropping
        /// keys that resolve to no user; an empty list returns at once.
        /// </summary>
        public static List<MembershipUserR> GetUsersByUserProviderKeys(List<string> userProviderKeys)
        {
            List<MembershipUserR> users = new List<MembershipUserR>();

            if (userProviderKeys.Count == 0) return users;

            foreach (string upk in userProviderKeys)
            {
                MembershipUserR mur = MembershipR.GetUserByUserProviderKey(upk);
                if (mur != null) users.Add(mur);
            }

            return users;
        }

        /// <summary>
        /// Maps provider key to FullName_LastNameFirst for the users that resolve. ToDictionary
        /// throws ArgumentException on a repeated key, so a key listed twice in the input makes
        /// this call throw.
        /// </summary>
        public static Dictionary<string, string> GetUsersFullNamesDictionaryByUserProviderKeys(List<string> userProviderKeys)
        {
            List<MembershipUserR> murs = GetUsersByUserProviderKeys(userProviderKeys);
            Dictionary<string, string> result = GetUsersFullNamesDictionary(murs);

            return result;
        }

        /// <summary>
        /// Works like the previous method, but each value is the last-name-first name followed by
        /// the user's highest-role abbreviation in parentheses, or by a dash when the user has no
        /// highest role.
        /// </summary>
        public static Dictionary<string, string> GetUsersFullNamesDictionaryByUserProviderKeysWithRoleAbbrev(List<string> userProviderKeys)
        {
            List<MembershipUserR> murs = GetUsersByUserProviderKeys(userProviderKeys);
            Dictionary<string, string> result = GetUsersFullNamesDictionaryWithRoleAbbrev(murs);

            return result;
        }

        public static Dictionary<string, string> GetUsersFullNamesDictionary(IEnumerable<MembershipUserR> murs)
        {
            return murs.ToDictionary(x => x.UserProviderKey, x => x.FullName_LastNameFirst);
        }

        public static Dictionary<string, string> GetUsersFullNamesDictionaryWithRoleAbbrev(IEnumerable<MembershipUserR> murs)
        {
            // RolesR.RoleEnum2Abbrev supplies the abbreviation text; duplicate provider keys make
            // ToDictionary throw here as well.
            return murs.ToDictionary(x => x.UserProviderKey, x => string.Format("{0} ({1})", x.FullName_LastNameFirst, (x.HighestRole.HasValue ? RolesR.RoleEnum2Abbrev(x.HighestRole.Value) : "-")));
        }

        /// <summary>
        /// Loads the complete UserResult for the entity's Id from the user service instead of using
        /// the passed entity's fields, then builds and caches it. A null user returns null.
        /// </summary>
        public static MembershipUserR GetUser(User user)
        {
            if (user == null) return null;

            return GetUser(_userService.GetUserResult(user.Id));
        }

        /// <summary>
        /// Converts each user through GetUser(User), so every element costs one UserResult load and
        /// refreshes both caches; users that yield null are left out.
        /// </summary>
        public static List<MembershipUserR> GetUsers(List<User> users)
        {
            List<MembershipUserR> mur = new List<MembershipUserR>();

            foreach (User user in users)
            {
                MembershipUserR u = GetUser(user);
                if (u != null) mur.Add(u);
            }

            return mur;
        }

        /// <summary>
        /// Builds the cached MembershipUserR from a UserResult and stores it under both keys,
        /// replacing any earlier entry; every load path refreshes the caches this way. A missing
        /// time-zone id or language falls back to the configured default. The flag passed after the
        /// language is true when the user name equals the e-mail.
        /// </summary>
        public static MembershipUserR GetUser(UserResult ur)
        {
            if (ur == null) return null;

            string userProviderKey = ur.User.Id;

            // Role names are parsed into RolesEnum with Enum.Parse, which throws for a name with
            // no enum member. TimeZoneInfo.FindSystemTimeZoneById throws TimeZoneNotFoundException
            // when the stored id is not installed on the host. In both cases the user cannot be
            // loaded.
            MembershipUserR mu = new MembershipUserR(ur.User, ur?.Roles?.Select(x => (RolesEnum)Enum.Parse(typeof(RolesEnum), x.Name)).ToList(), ur.TimeZoneValue != null ? TimeZoneInfo.FindSystemTimeZoneById(ur.TimeZoneValue) : RequestorConfig.loadedConfig.DefaultTimeZone, ur.Language == null ? RequestorConfig.loadedConfig.DefaultLanguage : ur.Language.Value, ur?.User.UserName == ur.User.Email, ur.Customer, ur.Customers, ur.Phones, ur.TagsIds);

            mu.FirstName = ur.FirstName;
            mu.LastName = ur.LastName;
            mu.MiddleName = ur.MiddleName;
            mu.DisplayName = ur.DisplayName;
            mu.NoteBesideName = ur.NoteBesideName;
            mu.HasPhoto = ur.HasPhoto;
            mu.PhotoUrlHash = ur.PhotoUrlHash;
            mu.HasProduct = ur.HasProduct;
            // The name key is rebuilt from the entity's Domain and UserName, so it matches the key
            // GetUser(DomainUserName) looks up.
            string usernameWithDomain = new DomainUserName(ur.User.Domain, ur.User.UserName).GetUsernameWithDomain();

            // remove
            MembershipUserR mur;
            // Each key is removed before the add because TryAdd does nothing when the key is
            // already present; the removal is what lets the new instance replace the old one.
            cache_MembershipR_GetUserByUserName.TryRemove(usernameWithDomain, out mur);

            // add
            cache_MembershipR_GetUserByUserName.TryAdd(usernameWithDomain, mu);

            // remove
            cache_MembershipR_GetUserByUserProviderKey.TryRemove(userProviderKey, out mur);

            // add        
            cache_MembershipR_GetUserByUserProviderKey.TryAdd(userProviderKey, mu);

            return mu;
        }

        /// <summary>
        /// Parses the combined name string with DomainUserName and delegates to the DomainUserName
        /// overload.
        /// </summary>
        public static MembershipUserR GetUser(string usernameWithDomain, UserAccountStorageEnum userStorage)
        {
            DomainUserName dun = new DomainUserName(usernameWithDomain);

            return GetUser(dun, userStorage);
        }

        /// <summary>
        /// A fresh cached entry is returned only if its storage matches. A fresh entry of another
        /// storage is kept but bypassed, and the result of the storage lookup then replaces it
        /// under the same name key. Stale entries are removed first. LDAP users are found by name
        /// through the AD user manager, SQL users through Identity FindByName with the
        /// domain-qualified name. Any other storage throws NotImplementedException.
        /// </summary>
        public static MembershipUserR GetUser(DomainUserName domainUsername, UserAccountStorageEnum userStorage)
        {
            MembershipUserR mur;
            string usernameWithDomain = domainUsername.GetUsernameWithDomain();

            if (cache_MembershipR_GetUserByUserName.TryGetValue(usernameWithDomain, out mur))
            {
                if (mur.CacheAge < MAX_AGE)
                {
                    if (mur.AccountStorage == userStorage)
                    {
                        return mur;
                    }
                }
                else
                {
                    cache_MembershipR_GetUserByUserName.TryRemove(usernameWithDomain, out mur);
                }

            }

            User user = null;

            if (userStorage == UserAccountStorageEnum.LDAP)
            {
                user = GetADUser(domainUsername);
            }
            else if (userStorage == UserAccountStorageEnum.SQL)
            {
                user = Microsoft.AspNet.Identity.UserManagerExtensions.FindByName(UserManagers.GetUserManager(userStorage), usernameWithDomain);
            }
            else if (userStorage == UserAccountStorageEnum.LDAP)
            {
                user = Microsoft.AspNet.Identity.UserManagerExtensions.FindByName(UserManagers.GetUserManager(userStorage), usernameWithDomain);
            }
            else
            {
                throw new NotImplementedException("MembershipR GetUser()");
            }

            // GetUser(User) returns null when no user was found; otherwise it reloads and caches
            // the full record.
            return GetUser(user);
        }

        /// <summary>
        /// Filters the name dictionary by storage and leaves out the user named exactly
        /// "superadmin". The query is deferred and runs as LINQ to Objects against the live
        /// dictionary when enumerated, not as SQL.
        /// </summary>
        public static IQueryable<MembershipUserR> GetAllCachedUsers(UserAccountStorageEnum userStorage)
        {
            return cache_MembershipR_GetUserByUserName.Where(x => x.Value.AccountStorage == userStorage).Where(x => x.Value.UserName != "superadmin").Select(x => x.Value).AsQueryable();
        }

        /// <summary>
        /// Returns all cached users of every storage, superadmin included, taken from the name
        /// dictionary only.
        /// </summary>
        public static IQueryable<MembershipUserR> GetAllCachedUsers()
        {
            return cache_MembershipR_GetUserByUserName.Select(x => x.Value).AsQueryable();
        }

        /// <summary>
        /// Empties both dictionaries; later lookups reload each user on demand from the database or
        /// the user managers.
        /// </summary>
        public static void InvalidateAllUsers()
        {
            cache_MembershipR_GetUserByUserName.Clear();
            cache_MembershipR_GetUserByUserProviderKey.Clear();
        }

        /// <summary>
        /// Drops every cached entry for the name and reloads it at once, choosing SQL when the name
        /// has no domain and LDAP when it has one.
        /// </summary>
        public static void RefreshUser(DomainUserName domainUserName)
        {
            InvalidateUser(domainUserName);

            GetUser(domainUserName, string.IsNullOrEmpty(domainUserName.Domain) ? UserAccountStorageEnum.SQL : UserAccountStorageEnum.LDAP);
        }

        /// <summary>
        /// Drops the key's entries in both dictionaries and reloads through the full fallback chain
        /// with no storage restriction.
        /// </summary>
        public static void RefreshUserByUserProviderKey(string userProviderKey)
        {
            InvalidateUserByUserProviderKey(userProviderKey);

            GetUserByUserProviderKey(userProviderKey);
        }

        /// <summary>
        /// InvalidateUser and InvalidateUserByUserProviderKey call each other, so removing a user
        /// from one dictionary also removes it from the other. This method removes by name key,
        /// then invalidates every provider-key entry whose stored user name and domain match. The
        /// matches are copied with ToList before any removal starts.
        /// </summary>
        private static void InvalidateUser(DomainUserName domainUserName)
        {
            if (cache_MembershipR_GetUserByUserName.ContainsKey(domainUserName.GetUsernameWithDomain()))
            {
                MembershipUserR mur;
                cache_MembershipR_GetUserByUserName.TryRemove(domainUserName.GetUsernameWithDomain(), out mur);
            }

            foreach (KeyValuePair<string, MembershipUserR> kvp in cache_MembershipR_GetUserByUserProviderKey.Where(x => x.Value.UserName == domainUserName.UserName && x.Value.Domain == domainUserName.Domain).ToList())
            {
                if (kvp.Key != null)
                {
                    InvalidateUserByUserProviderKey(kvp.Key);
                }
            }
        }

        /// <summary>
        /// Mirrors InvalidateUser: removes the provider-key entry, then passes every name entry
        /// whose stored UserProviderKey matches back to InvalidateUser, rebuilding the
        /// DomainUserName from the dictionary key.
        /// </summary>
        private static void InvalidateUserByUserProviderKey(string userProviderKey)
        {
            if (cache_MembershipR_GetUserByUserProviderKey.ContainsKey(userProviderKey))
            {
                MembershipUserR mur;
                cache_MembershipR_GetUserByUserProviderKey.TryRemove(userProviderKey, out mur);
            }

            foreach (KeyValuePair<string, MembershipUserR> kvp in cache_MembershipR_GetUserByUserName.Where(x => x.Value.UserProviderKey == userProviderKey).ToList())
            {
                if (kvp.Key != null)
                {
                    InvalidateUser(new DomainUserName(kvp.Key));
                }
            }
        }

        /// <summary>
        /// Strips every role the user holds through RolesR, with the given interface source, before
        /// deleting the account. The storage defaults to SQL.
        /// </summary>
        public static OperationMessage DeleteUser(string userProviderKey, ActionInterfaceSourceEnum actionInterfaceSource, out bool passedThruTests, UserAccountStorageEnum userAccountStorage = UserAccountStorageEnum.SQL)
        {
            passedThruTests = false;
            UserManager<User> userManager = UserManagers.GetUserManager(userAccountStorage);

            // cleare roles
            foreach (RolesEnum role in Enum.GetValues(typeof(RolesEnum)).Cast<RolesEnum>())
            {
                if (RolesR.IsUserInRole(userProviderKey, role))
                {
                    RolesR.RemoveUserFromRole(userProviderKey, role, actionInterfaceSource);
                }
            }

            User usr = Microsoft.AspNet.Identity.UserManagerExtensions.FindById(userManager, userProviderKey);
            IdentityResult r = Microsoft.AspNet.Identity.UserManagerExtensions.Delete(userManager, usr);
            // The caches and the search index are cleared and UserDeleted automation events run
            // only after a successful Identity delete. On failure the roles removed above stay
            // removed. LastUpdatedUtc is set only on the in-memory entity, after deletion, so the
            // events see the deletion time.
            if (r.Succeeded)
            {
                InvalidateUserByUserProviderKey(userProviderKey);
                LuceneUsers.DeleteUser(userProviderKey);

                usr.LastUpdatedUtc = DateTime.UtcNow;
                AutomationEventActionCore.CheckAndRunAutomationEvents(usr, AutomationEventSourceEnum.UserDeleted, actionInterfaceSource);

                return new OperationMessage(LocalizationRes.AccountDeleteSuccess, MessageType.Success);
            }

            return new OperationMessage(LocalizationRes.AccountDeleteFailed, MessageType.Error);
        }

        /// <summary>
        /// Sets IsApproved on the SQL account and records the signed-in user as the last updater.
        /// Outside an authenticated request GetUser() returns null; the exception from reading its
        /// key is caught and returned as an error message, like any other failure.
        /// </summary>
        public static OperationMessage ChangeUserApproved(string userProviderKey, bool approve, ActionInterfaceSourceEnum actionInterfaceSource)
        {
            try
            {
                MembershipUserR mur = MembershipR.GetUser();

                UserManager<User> userManager = UserManagers.GetUserManager(UserAccountStorageEnum.SQL);
                User usr = Microsoft.AspNet.Identity.UserManagerExtensions.FindById(userManager, userProviderKey);
                usr.IsApproved = approve;
                usr.LastUpdatedUtc = DateTime.UtcNow;
                usr.LastUpdatedByUserProviderKey = mur.UserProviderKey;
                Requestor.Application.Security.UserManagerExtensions.Update(userManager, usr);

                // Refreshing after the Identity update makes the cached entry show the new
                // approval state before the UserUpdated automation events run.
                RefreshUserByUserProviderKey(userProviderKey);

                AutomationEventActionCore.CheckAndRunAutomationEvents(usr, AutomationEventSourceEnum.UserUpdated, actionInterfaceSource);

                return new OperationMessage(string.Format(approve ? LocalizationRes.AccountEnabled : LocalizationRes.AccountDisabled, usr.UserName), MessageType.Success);
            }
            catch (Exception ex)
            {
                return new OperationMessage(ex);
            }
        }

        /// <summary>
        /// Creates a SQL account whose user name is the lower-cased, trimmed e-mail, with a random
        /// password from GeneratePassword, one role, and optional names taken from friendlyName. A
        /// validation failure, an existing name or an Identity create failure throws instead of
        /// returning a result. The account is added to the search index, UserCreated automation
        /// events run, and the result is loaded fresh by provider key.
        /// </summary>
        public static MembershipUserR CreateAccountFromEmail(string email, string friendlyName, LanguageEnum language, RolesEnum userRole, ActionInterfaceSourceEnum actionInterfaceSource, int? internalGroupId = null)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                throw new Exception("Email address has not been set.");
            }

            // Addresses longer than 256 characters are rejected here, so the Truncate to 256 that
            // follows never shortens an accepted address.
            if (email.Length > 256)
            {
                throw new Exception(String.Format("Email length too long: {0}", email));
            }

            string username = email.ToLower().Trim().Truncate(256, false);

            // The existence check takes the SQL lookup path, which consults the name dictionary
            // first.
            var mur = MembershipR.GetUser(username, UserAccountStorageEnum.SQL);
            if (mur != null)
            {
                throw new Exception(String.Format("User with login {0} already exists. In {1} accounts.", username, mur.User.AccountStorage == UserAccountStorageEnum.SQL ? "external" : "internal"));
            }

            // The generated password is only hashed; this method neither returns nor stores it in
            // plain form.
            string password = GeneratePassword();
            string passwordHash = UserManagers.GetUserManager(UserAccountStorageEnum.SQL).PasswordHasher.HashPassword(password);

            User newUserObject = new User
            {
                UserName = username,
                PasswordHash = passwordHash,
                Email = email,
            };

            IdentityResult result = Microsoft.AspNet.Identity.UserManagerExtensions.Create(UserManagers.GetUserManager(UserAccountStorageEnum.SQL), newUserObject);

            if (result != IdentityResult.Success)
            {
                throw new Exception(IdentityErrorCodeToString(result));
            }

            // Re-reading by Id gives the entity as stored; the role, detail and update calls below
            // work on it.
            User newUser = Microsoft.AspNet.Identity.UserManagerExtensions.FindById(UserManagers.GetUserManager(UserAccountStorageEnum.SQL), newUserObject.Id);

            RolesR.SetUserRoles(newUser.Id, new[] { userRole }, actionInterfaceSource);

            string firstName = null;
            string lastName = null;
            if (!string.IsNullOrEmpty(friendlyName))
            {
                // Only the first two space-separated parts are used, each cut to 50 characters.
                // "Alpha Beta Gamma" gives first name Alpha and last name Beta, and a double space
                // between two words makes the last name an empty string.
                string[] names = friendlyName.Split(new char[] { ' ' });
                if (names.Length > 0)
                {
                    firstName = names[0].Truncate(50, false);
                }
                if (names.Length > 1)
                {
                    lastName = names[1].Truncate(50, false);
                }
            }

            // A detail row may already exist for the new Id, so it is updated if found and
            // inserted otherwise; both paths write the same names, the default time zone and the
            // requested language.
            UserDetail ud = _userDetailService.Get(newUser.Id, false);
            if (ud != null)
            {
                ud.FirstName = firstName;
                ud.LastName = lastName;
                ud.TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;
                ud.Language = language;
                _userDetailService.Update(ud);
            }
            else
            {
                _userDetailService.Insert(new UserDetail { UserProviderKey = newUser.Id, FirstName = firstName, LastName = lastName, TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone, Language = language });
            }

            // Commits the detail changes before the Identity update below stamps LastUpdatedUtc
            // with the new user as its own updater.
            _unitOfWork.SaveChanges();

            newUser.LastUpdatedUtc = DateTime.UtcNow;
            newUser.LastUpdatedByUserProviderKey = newUser.Id;
            Requestor.Application.Security.UserManagerExtensions.Update(UserManagers.GetUserManager(UserAccountStorageEnum.SQL), newUser);

            // Group membership is set only when an id is given; this method does not check that
            // the group exists.
            if (internalGroupId != null)
            {
                IInternalGroupService ig = IoCWorker.Resolve<IInternalGroupService>();
                ig.SetUserToInternalGroup(newUser.Id, internalGroupId.Value);
            }

            LuceneUsers.AddUser(newUser);

            AutomationEventActionCore.CheckAndRunAutomationEvents(newUser, AutomationEventSourceEnum.UserCreated, actionInterfaceSource);

            // Loading by provider key through the full chain also places the new user in both
            // caches.
            return MembershipR.GetUserByUserProviderKey(newUser.Id);
        }

        /// <summary>
        /// Version for WS
        /// </summary>
        public static MembershipRCreateResult CreateUser(string username, string password, string email, RolesEnum role, string firstname, string lastname, string middlename, TimeZoneInfo timezone, string createdByUserProviderKey = null)
        {
            // This web-service overload fills the remaining CreateUser parameters with no
            // customer, groups, note or forced password change, and uses the configured default
            // language.
            return CreateUser(username, password, email, role, firstname, lastname, middlename, timezone, null, null, null, null, null, RequestorConfig.loadedConfig.DefaultLanguage, false, null, null, null, null, createdByUserProviderKey);
        }

        /// <summary>
        /// Version for WS
        /// </summary>
        public static MembershipRCreateResult CreateUser(string username, string password, string email, RolesEnum role, string firstname, string lastname, string middlename, TimeZoneInfo timezone, LanguageEnum language, string createdByUserProviderKey = null)
        {
            // Same as the previous overload, with the language supplied by the caller.
            return CreateUser(username, password, email, role, firstname, lastname, middlename, timezone, null, null, null, null, null, language, false, null, null, null, null, createdByUserProviderKey);
        }

        /// <summary>
        /// Version for WS
        /// </summary>
        public static MembershipRCreateResult CreateUser(string username, string password, string email, RolesEnum role, string firstname, string lastname, string middlename, TimeZoneInfo timezone, int? putInCustomerId, IEnumerable<int> putInInternalGroupIds, IEnumerable<int> putInOperatorGroupIds, string adminNote, LanguageEnum language, bool changeUserPasswordAfterLogging, string additionalInformation = null, List<string> phones = null, string displayName = null, string noteBesideName = null, string createdByUserProviderKey = null)
        {
            // A single optional customer id becomes both the one-element customer list and the
            // default customer. The UI overload assigns customers only when that id is given.
            List<int> customerIds = new List<int>();
            if (putInCustomerId != null)
            {
                customerIds.Add(putInCustomerId.Value);
            }

            return CreateUser(username, password, email, role, firstname, lastname, middlename, timezone, customerIds, putInCustomerId, putInInternalGroupIds, putInOperatorGroupIds, adminNote, language, changeUserPasswordAfterLogging, additionalInformation, phones, displayName, noteBesideName, createdByUserProviderKey);
        }

        /// <summary>
        /// Version for UI
        /// </summary>
        public static MembershipRCreateResult CreateUser(string username, string password, string email, RolesEnum role, string firstname, string lastname, string middlename, TimeZoneInfo timezone, List<int> putInCustomerIds, int? putInCustomerIdDefault, IEnumerable<int> putInInternalGroupIds, IEnumerable<int> putInOperatorGroupIds, string adminNote, LanguageEnum language, bool changeUserPasswordAfterLogging, string additionalInformation = null, List<string> phones = null, string displayName = null, string noteBesideName = null, string createdByUserProviderKey = null, ActionInterfaceSourceEnum actionInterface = ActionInterfaceSourceEnum.Web)
        {

            // Reports every validation and Identity error as a failed result instead of throwing.
            // The existence check looks the name up in SQL as passed, before the trim below. A
            // name with an inner whitespace character is rejected, and the name is cut to 256
            // characters.
            if (MembershipR.GetUser(new DomainUserName(username), UserAccountStorageEnum.SQL) != null)
            {
                return new MembershipRCreateResult(String.Format("User with login {0} already exists. In Requestor accounts.", username));
            }

            username = username.Trim();
            if (username.Any(x => Char.IsWhiteSpace(x)))
            {
                return new MembershipRCreateResult("Username contains whitespace char.");
            }
            username = StringUtils.Truncate(username, 256, false);

            string passwordHash = UserManagers.GetUserManager(UserAccountStorageEnum.SQL).PasswordHasher.HashPassword(password);

            User user = new User
            {
                UserName = username.Trim(),
                PasswordHash = passwordHash,
                Email = email
            };

            // Blank numbers are dropped and duplicates removed before whitespace is stripped. Each
            // number is then cut to 20 characters and numbered by position. For example, ["12 34",
            // "", "1234"] gives two phones, both "1234", with Index 0 and 1.
            if (phones != null && phones.Any())
            {
                user.Phones = phones
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Distinct()
                    .Select((x, index) => new UserPhone { Phone = x.RemoveWhitespace().Truncate(20), Index = index })
                    .ToList();
            }

            IdentityResult result = Microsoft.AspNet.Identity.UserManagerExtensions.Create(UserManagers.GetUserManager(UserAccountStorageEnum.SQL), user);

            if (result == IdentityResult.Success)
            {
                string UserId = user.Id.ToString();

                if (new List<RolesEnum>() { RolesEnum.SuperOperator, RolesEnum.Administrator }.Contains(role))// super operators and administrators are operators too
                {
                    RolesR.AddUserToRole(user.Id, RolesEnum.Operator);
                }

                // Together with the previous step, an Administrator ends up in Operator,
                // SuperOperator and Administrator, a SuperOperator in Operator and SuperOperator,
                // and any other role only in itself.
                if (role == RolesEnum.Administrator)
                {
                    RolesR.AddUserToRole(user.Id, RolesEnum.SuperOperator);
                }

                RolesR.AddUserToRole(user.Id, role);

                // The detail row is fetched by the new Id and created when absent. Every field is
                // overwritten either way: names are cut to 50 characters, the display name to 256,
                // and the creation time is set to the current UTC time.
                UserDetail userDetail = _userDetailService.Get(UserId, false);
                bool isNewUserDetail = false;
                if (userDetail == null)
                {
                    userDetail = new UserDetail();
                    userDetail.UserProviderKey = UserId;
                    isNewUserDetail = true;
                }

                userDetail.FirstName = StringUtils.Truncate(firstname, 50, false);
                userDetail.LastName = StringUtils.Truncate(lastname, 50, false);
                userDetail.MiddleName = StringUtils.Truncate(middlename, 50, false);
                userDetail.TimeZone = timezone;
                userDetail.AdminNote = adminNote;
                userDetail.Language = language;
                userDetail.DisplayName = StringUtils.Truncate(displayName, 256, false);
                userDetail.AdditionalInformation = additionalInformation;
                userDetail.CreatedByUserProviderKey = createdByUserProviderKey;
                userDetail.CreatedDateUtc = DateTime.UtcNow;
                userDetail.NoteBesideName = noteBesideName;
                if (isNewUserDetail)
                {
                    _userDetailService.Insert(userDetail);
                }
                else
                {
                    _userDetailService.Update(userDetail);
                }

                // Customers are assigned only when a default customer id is given, and
                // putInCustomerIds is passed as it stands. Without an explicit creator, the
                // signed-in user of the current request, if any, is recorded as creator.
                if (putInCustomerIdDefault.HasValue)
                {
                    if (string.IsNullOrEmpty(createdByUserProviderKey))
                    {
                        MembershipUserR mu = MembershipR.GetUser();
                        if (mu != null)
                        {
                            createdByUserProviderKey = mu.UserProviderKey;
                        }
                    }

                    _customerService.SetUserToCustomers(UserId, putInCustomerIds, putInCustomerIdDefault, createdByUserProviderKey, actionInterface);
                }

                // Internal groups take precedence: operator groups are applied only when the
                // internal group list is null, so passing both applies just the internal ones.
                // Internal group ids that do not resolve are skipped; operator group ids are
                // passed on unchecked.
                if (putInInternalGroupIds != null)
                {
                    IInternalGroupService igService = IoCWorker.Resolve<IInternalGroupService>();
                    foreach (int groupId in putInInternalGroupIds)
                    {
                        if (igService.Get(groupId) != null) igService.SetUserToInternalGroup(UserId, groupId);
                    }
                }
                else if (putInOperatorGroupIds != null)
                {
                    IOperatorGroupService ogService = IoCWorker.Resolve<IOperatorGroupService>();
                    foreach (int groupId in putInOperatorGroupIds)
                    {
                        ogService.SetUserToOperatorGroup(UserId, groupId);
                    }
                }

                // An existing forced-password-change record is deleted before a new one is
                // inserted, so a single fresh record replaces it.
                if (changeUserPasswordAfterLogging)
                {
                    if (_userDetailService.HasChangePasswordAfterLogging(UserId))
                    {
                        _userDetailService.DeleteAfterLoggingChangePassword(UserId);
                    }
                    _userDetailService.InsertAfterLoggingChangePassword(UserId);
                }

                // Commits the pending unit-of-work changes made above. The user is then re-read by
                // Id, cached through GetUser(User) and added to the search index.
                _unitOfWork.SaveChanges();

                user = Microsoft.AspNet.Identity.UserManagerExtensions.FindById(UserManagers.GetUserManager(UserAccountStorageEnum.SQL), user.Id);
                MembershipUserR umr = MembershipR.GetUser(user);
                LuceneUsers.AddUser(umr.User);

                return new MembershipRCreateResult(umr);
            }
            else
            {
                return new MembershipRCreateResult(MembershipR.IdentityErrorCodeToString(result));
            }
        }

        /// <summary>
        /// Wraps a single optional customer id into the list-and-default form the main overload
        /// takes.
        /// </summary>
        public static OperationMessage CreateUserAndSendInvitation(string userName,
                                                string emailAddress,
            RolesEnum role,
                                                string firstName,
                                                string lastName,
                                                TimeZoneInfo timeZone,
                                                int? customerId,
                                                List<int> internalGroupIds,
                                                List<int> operatorGroupIds,
                                                LanguageEnum language,
                                                List<string> phones,
            out MembershipUserR newUser,
            out bool emailSent)
        {
            List<int> customerIds = new List<int>();
            if (customerId.HasValue)
            {
                customerIds.Add(customerId.Value);
            }

            return CreateUserAndSendInvitation(userName,
                                                emailAddress,
            role,
                                                firstName,
                                                lastName,
                                                timeZone,
                                                customerIds,
                                                customerId,
                                                internalGroupIds,
                                                operatorGroupIds,
                                                language,
                                                phones,
            out newUser,
            out emailSent);
        }

        /// <summary>
        /// Creates a SQL account with a random password and e-mails an activation link, not
        /// credentials. Every outcome is reported in the returned message instead of thrown.
        /// newUser is set only when the notification resource exists, and emailSent reports whether
        /// sending succeeded. The account stays created even if no e-mail goes out.
        /// </summary>
        public static OperationMessage CreateUserAndSendInvitation(string userName,
                                                string emailAddress,
            RolesEnum role,
                                                string firstName,
                                                string lastName,
                                                TimeZoneInfo timeZone,
                                                List<int> customerIds,
                                                int? customerIdsDefault,
                                                List<int> internalGroupIds,
                                                List<int> operatorGroupIds,
                                                LanguageEnum language,
                                                List<string> phones,
            out MembershipUserR newUser,
            out bool emailSent)
        {
            OperationMessage op = new OperationMessage("UNKNOWN ERROR", MessageType.Error);
            newUser = null;
            emailSent = false;
            userName = userName.Trim();
            if (userName.Any(x => Char.IsWhiteSpace(x)))
            {
                return new OperationMessage("Username contains whitespace char.", MessageType.Error);
            }
            if (StringUtils.IsValidEmail(emailAddress))
            {
                MembershipRCreateResult mr;
                try
                {
                    // A thrown exception is logged and turned into a failed result carrying its
                    // message, so the branch below reports it like any other creation error.
                    mr = CreateUser(userName, MembershipR.GeneratePassword(), emailAddress, role, firstName, lastName, null, timeZone, customerIds, customerIdsDefault, internalGroupIds, operatorGroupIds, null, language, false, null, phones);
                    if (mr.Succeeded)
                    {
                        op = new OperationMessage(mr.Error, MessageType.Error);
                    }
                }
                catch (Exception ex)
                {
                    mr = new MembershipRCreateResult(ex.Message);
                    Logs.AddErrorLog(ex);
                }

                if (mr.Succeeded)
                {
                    // The notification text is looked up by resource type in the requested
                    // language; when there is none, no e-mail is sent and the message says so.
                    EmailNotificationLanguage notifLang = NotificationCore.GetLanguageResource(_emailNotificationService.GetOrGetNew(NotificationResourceEnum.UserNewAccountCreated), language);
                    if (notifLang != null)
                    {
                        string url = RequestorConfig.loadedConfig.BaseUrl;
                        Guid userKey = Guid.NewGuid();
                        // Trailing slashes are trimmed from the configured base URL so the
                        // activation path joins with a single slash. The GUID in the path is the
                        // key later stored with the pending verification.
                        string urlAccountActivation = String.Format("{0}/Account/Activation/{1}", url.TrimEnd(new char[] { '/' }), userKey);

                        // The subject gets %USERNAME%, %EMAIL% and %NAME% replaced; the body also
                        // gets %URL% and %ACCOUNT_ACTIVATION_URL%, wrapped in anchor tags when
                        // notifications are HTML. The name comes from a throw-away
                        // MembershipUserR, so its FullName rules apply.
                        Email email = new Email
                        {
                            Subject = notifLang.Subject.Replace("%USERNAME%", userName).Replace("%EMAIL%", emailAddress).Replace("%NAME%", new MembershipUserR { FirstName = firstName, LastName = lastName, UserName = userName }.FullName),
                            Body = notifLang.Body.Replace("%USERNAME%", userName).Replace("%EMAIL%", emailAddress).Replace("%NAME%", new MembershipUserR { FirstName = firstName, LastName = lastName, UserName = userName }.FullName).Replace("%URL%", RequestorConfig.loadedConfig.EmailNotificationsInHtml ? String.Format("<a href=\"{0}\">{0}</a>", url) : url).Replace("%ACCOUNT_ACTIVATION_URL%", RequestorConfig.loadedConfig.EmailNotificationsInHtml ? String.Format("<a href=\"{0}\">{0}</a>", urlAccountActivation) : urlAccountActivation),
                            Html = RequestorConfig.loadedConfig.EmailNotificationsInHtml,
                            To = new EmailTo[] { new EmailTo { EmailAddress = emailAddress } }
                        };
                        string error = "";
                        emailSent = EmailCore.SendEmail(out error, email, null, false);
                        // The new user is re-read by name from SQL whether or not sending
                        // succeeded.
                        newUser = GetUser(userName, UserAccountStorageEnum.SQL);
                        if (emailSent)
                        {
                            // Only a sent e-mail records the activation key against the user's
                            // provider key and address; after a failed send no key exists for the
                            // link.
                            _userDetailService.InsertUserAwaitingForEmailVerification(new UserAwaitingForEmailVerification { Key = userKey, UserProviderKey = newUser.UserProviderKey, Email = emailAddress });
                            op = new OperationMessage(LocalizationRes.UserEmailInvitationSent, MessageType.Success);
                        }
                        else
                        {
                            op = new OperationMessage("Email credentials problem: " + error, MessageType.Error);
                        }
                    }
                    else
                    {
                        op = new OperationMessage("EmailNotification has not been found.", MessageType.Error);
                    }
                }
                else
                {
                    op = new OperationMessage(mr.Error, MessageType.Error);
                }
            }
            else
            {
                op = new OperationMessage("Not a valid e-mail address.", MessageType.Error);
            }
            return op;
        }

        /// <summary>
        /// Builds a random password that meets the loaded password policy, loading the policy first
        /// if needed. The characters-and-numbers rule reserves one letter and one digit, the
        /// small-and-big rule one lower-case and one upper-case letter, and the special rule one
        /// symbol, each at a distinct random position. Every other position takes a character from
        /// letters, digits and symbols combined.
        /// </summary>
        public static string GeneratePassword()
        {
            // Holds both lower- and upper-case letters and supplies the letter reserved by the
            // characters-and-numbers rule.
            string upperCase = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string specialCase = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789" + "!@#$%^&*_-=+";
            if (PasswordPolicyConfig.loadedConfig == null)
            {
                PasswordPolicyConfig.Load();
            }
            int maxSize = 0;
            if (PasswordPolicyConfig.loadedConfig.GetPasswordMustContainCharactesAndNumbers())
            {
                maxSize = maxSize + 2;
            }
            if (PasswordPolicyConfig.loadedConfig.GetPasswordMustContainSmallAndBigCharacters())
            {
                maxSize = maxSize + 2;
            }
            if (PasswordPolicyConfig.loadedConfig.GetPasswordMustContainSpecialCharacter())
            {
                maxSize = maxSize + 1;
            }
            // With all three rules on, the reserved count is 2 + 2 + 1 = 5, and a minimum length
            // of 8 raises the size to 8, leaving three free positions. With no rules and a minimum
            // of 0 the size stays 0 and the result is an empty string.
            if (PasswordPolicyConfig.loadedConfig.GetMinLength() > maxSize)
            {
                maxSize = PasswordPolicyConfig.loadedConfig.GetMinLength();
            }

            // charsUsed marks reserved positions. The retry loops below keep drawing until they
            // hit an unused position, which always exists because the size is at least the number
            // of reservations.
            char[] chars = new char[maxSize];
            bool[] charsUsed = new bool[maxSize];
            for (int i = 0; i < maxSize; i++)
            {
                charsUsed[i] = false;
            }
            if (PasswordPolicyConfig.loadedConfig.GetPasswordMustContainCharactesAndNumbers())
            {
                int charNumber;
                do
                {
                    // SecureRandomNumber returns a value from 1 to maxSize, so subtracting 1 gives
                    // a valid array index.
                    charNumber = SecureRandomNumber(maxSize) - 1;
                }
                while (charsUsed[charNumber]);
                charsUsed[charNumber] = true;
                chars[charNumber] = upperCase[(SecureRandomNumber(upperCase.Length)) - 1];

                do
                {
                    charNumber = SecureRandomNumber(maxSize) - 1;
                }
                while (charsUsed[charNumber]);
                charsUsed[charNumber] = true;
                chars[charNumber] = "0123456789"[(SecureRandomNumber("0123456789".Length)) - 1];
            }
            if (PasswordPolicyConfig.loadedConfig.GetPasswordMustContainSmallAndBigCharacters())
            {
                int charNumber;
                do
                {
                    charNumber = SecureRandomNumber(maxSize) - 1;
                }
                while (charsUsed[charNumber]);
                charsUsed[charNumber] = true;
                chars[charNumber] = "abcdefghijklmnopqrstuvwxyz"[(SecureRandomNumber("abcdefghijklmnopqrstuvwxyz".Length)) - 1];

                do
                {
                    charNumber = SecureRandomNumber(maxSize) - 1;
                }
                while (charsUsed[charNumber]);
                charsUsed[charNumber] = true;
                chars[charNumber] = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[(SecureRandomNumber("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length)) - 1];
            }
            if (PasswordPolicyConfig.loadedConfig.GetPasswordMustContainSpecialCharacter())
            {
                int charNumber;
                do
                {
                    charNumber = SecureRandomNumber(maxSize) - 1;
                }
                while (charsUsed[charNumber]);
                charsUsed[charNumber] = true;
                chars[charNumber] = "!@#$%^&*_-=+"[(SecureRandomNumber("!@#$%^&*_-=+".Length)) - 1];
            }
            // Fills every position not reserved above from the combined set, so the password is
            // exactly maxSize characters long.
            for (int i = 0; i < maxSize; i++)
            {
                if (charsUsed[i] == false)
                {
                    charsUsed[i] = true;
                    chars[i] = specialCase[(SecureRandomNumber(specialCase.Length)) - 1]; ;
                }
            }

            return new string(chars);
        }

        /// <summary>
        /// Draws one byte from the cryptographic generator and maps it into 1..maxNumber as
        /// remainder plus one: a byte of 200 with maxNumber 8 gives 200 % 8 + 1 = 1. A maxNumber of
        /// 0 throws DivideByZeroException. Because the byte is at most 255, results above 256 never
        /// occur.
        /// </summary>
        private static int SecureRandomNumber(int maxNumber)
        {
            byte[] randomNumber = new byte[1];
            RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider();
            rngCsp.GetBytes(randomNumber);
            return (Convert.ToInt32(randomNumber[0]) % maxNumber) + 1;
        }

        /// <summary>
        /// Authenticates against AD and returns the matching database user, not the AD object; null
        /// means AD rejected the login. If AD accepts the credentials but no row has that user name
        /// and domain, an LDAP-storage row with the same user name is migrated to the AD identity.
        /// Otherwise a new user is created from AD and placed in its AD groups. The method then
        /// calls itself again to read the fresh row.
        /// </summary>
        private static User GetADUser(DomainUserName domainUserName, string password)
        {
            ADUserManager usrManager = UserManagers.GetUserManager(UserAccountStorageEnum.LDAP) as ADUserManager;
            UserFromAD aduser = usrManager.Find(domainUserName, password);
            if (aduser != null)
            {
                User userFromCache = _userService.GetAllUsersAsQueryable().FirstOrDefault(u => u.UserName == domainUserName.UserName && u.Domain == domainUserName.Domain);

                if (userFromCache == null)
                {
                    //AD user with username and domain not found
                    //try to find sql user with storage ad and userName only
                    //if we found original sql user, update it to AD user
                    //then run user from ad creating
                    User existedADUser = _userService.GetAllUsersAsQueryable().FirstOrDefault(x => (int)x.AccountStorage == (int)UserAccountStorageEnum.LDAP && x.UserName == aduser.UserName);

                    if (existedADUser != null)
                    {
                        // The migration runs between unlocking and relocking the data-integrity
                        // tables, and the finally block relocks them even when the migration
                        // throws.
                        IUserService userService = IoCWorker.Resolve<IUserService>();
                        try
                        {
                            userService.FinishMigrationMembershipUnlockDataIntegrityTables();
                            userService.FinishMigrationMembershipActiveDirectoryUser(existedADUser.Id, aduser.Sid, aduser.Id, aduser.UserName, aduser.Domain);
                        }
                        finally
                        {
                            userService.FinishMigrationMembershipLockDataIntegrityTables();
                        }
                    }
                    else
                    {
                        var newUser = CreateUserFromAdUser(aduser, UserAccountStorageEnum.LDAP);
                        AddUserToAdUserGroupsAndSetRole(newUser, aduser.MemberOf);
                    }

                    return GetADUser(domainUserName, password);
                }
                else if (userFromCache.AccountStorage != UserAccountStorageEnum.LDAP) // user has been automatically registered, but storage and id is still in storage SQL.
                {
                    // Only the storage is persisted here, through the AD user manager's
                    // UpdateStorage.
                    userFromCache.AccountStorage = UserAccountStorageEnum.LDAP;
                    usrManager.UpdateStorage(userFromCache);
                }

                return userFromCache;

            }

            return null;
        }

        /// <summary>
        /// Name-only AD lookup without a password. The LDAP branch of GetUser(DomainUserName, ...)
        /// uses it, which GetUser() reaches under Windows integrated authentication.
        /// </summary>
        private static User GetADUser(DomainUserName domainUserName)
        {
            ADUserManager usrManager = UserManagers.GetUserManager(UserAccountStorageEnum.LDAP) as ADUserManager;
            return usrManager.FindByName(domainUserName);
        }



        /// <summary>
        /// Checks a password against the given storage and updates the failure counters. A user
        /// found with these credentials has its count reset; otherwise the count for the name goes
        /// up. Success also requires an approved account that is not locked out, so a correct
        /// password for a locked or unapproved account returns false even though the count was
        /// reset.
        /// </summary>
        public static bool ValidateUser(string usernameWithDomain, string password, UserAccountStorageEnum storage, bool writeToLog, EventSourceEnum? source = null)
        {
            User usr = null;

            if (storage == UserAccountStorageEnum.LDAP)
            {
                usr = GetADUser(new DomainUserName(usernameWithDomain), password);
            }
            else
            {
                usr = Microsoft.AspNet.Identity.UserManagerExtensions.Find(UserManagers.GetUserManager(storage), usernameWithDomain, password);
            }

            if (usr != null)
            {
                ResetAccessFailedCount(usernameWithDomain, usr);
            }
            else
            {
                IncreaseAccessFailedCount(usernameWithDomain, storage);
            }

            bool succ = usr != null && usr.IsApproved && !IsLockedOut(usr);

            // LOG
            if (succ && writeToLog && usr != null)
            {
                // The user is reloaded by provider key from the storage just checked, so the login
                // event carries the current full name.
                LogLogin(MembershipR.GetUserByUserProviderKey(usr.Id, false, storage), source);
            }

            return succ;
        }

        /// <summary>
        /// Collects OS, browser and IP from the current request. When a user is given, it inserts a
        /// Login event with the UTC time and the source; a null user records nothing.
        /// </summary>
        public static void LogLogin(MembershipUserR mu, EventSourceEnum? source = null)
        {
            IEventService eventService = IoCWorker.Resolve<IEventService>();
            string os, ip, browser;
            ClientInformation.GetInformationFrom(out os, out browser, out ip);

            if (mu != null)
            {
                eventService.InsertUserActivityLog(new Event
                {
                    DateAddUTC = DateTime.UtcNow,
                    Source = source,
                    Type = EventTypeEnum.Login,
                    Ip = ip,
                    Os = os,
                    FullName = mu.FullName,
                    UserProviderKey = mu.UserProviderKey,
                    Browser = browser
                });
            }
        }

        /// <summary>
        /// SQL users have their stored AccessFailedCount set to 0 and saved. For any other storage,
        /// or a null user, the in-memory counter under the login name is removed.
        /// </summary>
        private static void ResetAccessFailedCount(string usernameWithDomain, User user)
        {
            if (user != null && user.AccountStorage == UserAccountStorageEnum.SQL)
            {
                user.AccessFailedCount = 0;
                Requestor.Application.Security.UserManagerExtensions.Update(UserManagers.GetUserManager(UserAccountStorageEnum.SQL), user);
            }
            else
            {
                Int32 i;
                UsersAccessFailedCounts.TryRemove(usernameWithDomain, out i);
            }
        }

        /// <summary>
        /// A known SQL user that is not yet locked has the failure recorded by
        /// SQLUserManager.AccessFailed, with the policy's attempt limit and lock time; an already
        /// locked user is left unchanged. Unknown SQL names and all other storages increment the
        /// in-memory counter, which starts at 1: three failures for an unknown name leave it at 3.
        /// </summary>
        private static void IncreaseAccessFailedCount(string usernameWithDomain, UserAccountStorageEnum userAccountStorage)
        {
            if (userAccountStorage == UserAccountStorageEnum.SQL)
            {

                MembershipUserR mur = GetUser(usernameWithDomain, UserAccountStorageEnum.SQL);
                if (mur != null)
                {
                    if (!IsLockedOut(mur.User))
                    {
                        (mur.User.GetUserManager() as SQLUserManager).AccessFailed(mur.User.Id, PasswordPolicyConfig.loadedConfig.GetNumberOfAttemps(), PasswordPolicyConfig.loadedConfig.GetLockTime());
                    }
                }
                else
                {
                    UsersAccessFailedCounts.AddOrUpdate(usernameWithDomain, 1, (key, oldValue) => oldValue + 1);
                }
            }
            else
            {
                UsersAccessFailedCounts.AddOrUpdate(usernameWithDomain, 1, (key, oldValue) => oldValue + 1);
            }
        }

        /// <summary>
        /// Decides whether the login form needs a captcha. The current failure count is read, and
        /// one is added for the attempt in progress. When that reaches the limit and the account is
        /// not locked, showCaptchaForNextAttemp is set, and the return value says whether the limit
        /// is already exceeded. With a limit of 3, a stored count of 2 gives 3: a captcha is
        /// requested and false returned. A stored count of 3 gives 4 and true.
        /// </summary>
        public static bool ShowCaptchaToUser(string username, string domain, UserAccountStorageEnum userAccountStorage, out bool showCaptchaForNextAttemp)
        {
            bool failed = false;
            showCaptchaForNextAttemp = false;

            int accessFailedCount = 0;
            int maxFailedAccessAttempts = 0;

            if (userAccountStorage == UserAccountStorageEnum.SQL)
            {
                maxFailedAccessAttempts = PasswordPolicyConfig.loadedConfig.GetNumberOfAttemps();
                MembershipUserR mur = GetUser(username, UserAccountStorageEnum.SQL);
                if (mur != null)
                {
                    accessFailedCount = mur.User.AccessFailedCount;
                }
                else
                {
                    // GetOrAdd creates a zero entry for an unknown name, so even a check leaves a
                    // counter in the dictionary.
                    accessFailedCount = UsersAccessFailedCounts.GetOrAdd(username, 0);
                }
            }
            else
            {
                // Non-SQL counters are keyed by the domain-qualified name, and the limit comes
                // from the matching domain controller. GetNumberOfAttemps returns 0 when none
                // matches, so every attempt then reaches the limit.
                string usernameWithDomain = GetUsernameWithDomain(username, domain);
                maxFailedAccessAttempts = GetNumberOfAttemps(domain);
                accessFailedCount = UsersAccessFailedCounts.GetOrAdd(usernameWithDomain, 0);
            }

            accessFailedCount = accessFailedCount + 1;

            if (maxFailedAccessAttempts >= 0 && accessFailedCount >= maxFailedAccessAttempts)
            {
                if (!IsLockedOut(username, domain, userAccountStorage))
                {
                    showCaptchaForNextAttemp = true;
                    failed = accessFailedCount > maxFailedAccessAttempts;
                }
            }

            return failed;
        }

        /// <summary>
        /// For SQL, a known account defers to IsLockedOut(User), and an unknown SQL name counts as
        /// locked once its in-memory count reaches the policy limit plus one; with a limit of 3
        /// that is a count of 4. For any other storage both numbers stay 0, and 0 &gt;= 1 is false,
        /// so the result is false.
        /// </summary>
        public static bool IsLockedOut(string username, string domain, UserAccountStorageEnum userAccountStorage)
        {
            int maxFailedAccess = 0;
            int accessCount = 0;
            if (userAccountStorage == UserAccountStorageEnum.SQL)
            {
                maxFailedAccess = PasswordPolicyConfig.loadedConfig.GetNumberOfAttemps();
                MembershipUserR mur = GetUser(username, UserAccountStorageEnum.SQL);
                if (mur != null)
                {
                    return IsLockedOut(mur.User);
                }
                else
                {
                    accessCount = UsersAccessFailedCounts.GetOrAdd(username, 0);
                }
            }

            return accessCount >= maxFailedAccess + 1;
        }

        /// <summary>
        /// Reads the LDAP attempt limit from the domain controller whose domain matches ignoring
        /// case. With no domain, the configured controller is used only when exactly one exists.
        /// Every other case yields 0.
        /// </summary>
        private static int GetNumberOfAttemps(string domain)
        {
            int numberOfAttempts = 0;
            if (!string.IsNullOrEmpty(domain))
            {
                DomainController dc = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.FirstOrDefault(dc2 => dc2.LDAPDomain.ToLower() == domain.ToLower());
                if (dc != null)
                {
                    numberOfAttempts = dc.LDAPNumberOfAttemps;
                }
            }
            else
            {
                if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Count == 1)
                {
                    numberOfAttempts = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers[0].LDAPNumberOfAttemps;
                }
            }
            return numberOfAttempts;
        }

        private static string GetUsernameWithDomain(string username, string domain)
        {
            string usernameWithDomain = username;
            if (!string.IsNullOrEmpty(domain) && !DomainUserName.ContainsDomain(username))
            {
                usernameWithDomain = string.Format("{0}\\{1}", domain, username);
            }
            else if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Count == 1 && !DomainUserName.ContainsDomain(username))
            {
                usernameWithDomain = string.Format("{0}\\{1}", RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers[0].LDAPDomain, username);
            }
            return usernameWithDomain;
        }

        /// <summary>
        /// Starts from the entity's IsLockedOut flag; for SQL users, SQLUserManager's own check
        /// replaces it.
        /// </summary>
        public static bool IsLockedOut(User usr)
        {
            bool lockedOut = usr.IsLockedOut;
            if (usr.AccountStorage == UserAccountStorageEnum.SQL)
            {
                lockedOut = (usr.GetUserManager() as SQLUserManager).IsLockedOut(usr);
            }
            return lockedOut;
        }

        /// <summary>
        /// Only SQL accounts are unlocked; for any other storage the call does nothing.
        /// </summary>
        public static void UnLock(User usr)
        {
            if (usr.AccountStorage == UserAccountStorageEnum.SQL)
            {
                (usr.GetUserManager() as SQLUserManager).UnLock(usr);
            }
        }

        /// <summary>
        /// Rebuilds both caches from scratch. Returns true on success, and false if another rebuild
        /// is running or the main body throws. All database users are loaded once. For LDAP, each
        /// domain controller's users and groups are synchronised, with a save after each step;
        /// other storages are cached straight from the loaded rows. Then AD groups are pruned,
        /// newly registered AD users get default roles, role repair runs per group, and the search
        /// index is built the first time only.
        /// </summary>
        public static bool InitMembershipUsersRCache()
        {

            if (!_cacheIsBeingUpdated)
            {
                _cacheIsBeingUpdated = true;
                _cacheHasBeenInitialized = false;
                // Both dictionaries stay empty until the storages refill them, so lookups made
                // meanwhile fall back to the database and the user managers.
                cache_MembershipR_GetUserByUserName.Clear();
                cache_MembershipR_GetUserByUserProviderKey.Clear();

                try
                {
                    IUserService userService = IoCWorker.Resolve<IUserService>();
                    Dictionary<string, UserResult> allUsersList = userService.GetAllUsers();
                    List<string> exitingAdGrpIds = new List<string>();

                    // Stays true unless loading groups from some domain controller fails; a
                    // failure while loading users does not clear it.
                    bool completlyLoaded = true;

                    List<string> allProviderKeys = new List<string>();
                    foreach (UserAccountStorageEnum storageItem in UserManagers.ActiveStorageList)
                    {
                        if (storageItem == UserAccountStorageEnum.LDAP)
                        {
                            try
                            {
                                // An error on one controller is logged and the loop moves on. The
                                // finally blocks save what that controller already changed before
                                // the next one starts.
                                foreach (DomainController dc in RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers)
                                {
                                    try
                                    {
                                        allProviderKeys.AddRange(MembershipR.LoadUsersFromLDAP(allUsersList, dc));
                                    }
                                    catch (Exception ex)
                                    {
                                        Logs.AddErrorLog(string.Format("ERROR during domain controller LoadUsersFromLDAP, domain \"{0}\".", dc.LDAPDomain));
                                        Logs.AddErrorLog(ex);
                                    }
                                    finally
                                    {
                                        // save changes for every domain controller
                                        _unitOfWork.SaveChanges();
                                    }


                                    try
                                    {
                                        exitingAdGrpIds.AddRange(MembershipR.LoadGroupsFromLDAP(dc));
                                    }
                                    catch (Exception ex)
                                    {
                                        completlyLoaded = false;
                                        Logs.AddErrorLog(string.Format("ERROR during domain controller LoadGroupsFromLDAP, domain \"{0}\".", dc.LDAPDomain));
                                        Logs.AddErrorLog(ex);
                                    }
                                    finally
                                    {
                                        // save changes for every domain controller
                                        _unitOfWork.SaveChanges();
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                Logs.AddErrorLog(string.Format("ERROR during domain controllers iteration."));
                                Logs.AddErrorLog(ex);
                            }
                        }
                        else
                        {
                            // Non-LDAP storages need no external call: each loaded row goes
                            // straight through GetUser(UserResult) into both dictionaries.
                            foreach (KeyValuePair<string, UserResult> user in allUsersList.Where(x => x.Value.User.AccountStorage == storageItem))
                            {
                                MembershipR.GetUser(user.Value);
                            }
                        }
                    }

                    if (completlyLoaded)
                    {
                        // data loaded from LDAP is complete

                        foreach (AdUserGroup g in _adUserGroupService.GetAdUserGroups().ToList())
                        {
                            // An AD group is deleted when no controller reported it with
                            // membership data in this run, which is why this step runs only when
                            // every group load succeeded.
                            if (!exitingAdGrpIds.Contains(g.Id))
                            {
                                _adUserGroupService.DeleteAdUserGroup(g);
                            }
                        }

                        _unitOfWork.SaveChanges();
                    }


                    // allProviderKeys holds only users created in this run whose domain has a
                    // registration setting, as AddUserToCache reports them. Each such user gets
                    // the setting's role unless one of its AD groups already sets a default role.
                    // End and smart users also receive the setting's internal groups, operators
                    // its operator groups.
                    foreach (string userProviderKey in allProviderKeys)
                    {
                        MembershipUserR user = GetUserByUserProviderKey(userProviderKey);
                        if (user != null)
                        {
                            var adGroupsWithNewUser = user.User.AdUserGroups.Where(ag => ag.SetDefaultRoleForUsersWithoutRole && ag.DefaultRole.HasValue);
                            if (!adGroupsWithNewUser.Any())
                            {
                                RequestorConfig.ADUserRegistrationSetting adSetting = RequestorConfig.loadedConfig.ADUserRegistrationSettings.FirstOrDefault(adurs => adurs.Domain == user.Domain);
                                if(adSetting != null)
                                {
                                    RolesR.SetHighestUserRole(user.UserProviderKey, adSetting.Role, ActionInterfaceSourceEnum.Automatic);
                                    if (adSetting.Role == RolesEnum.EndUser || adSetting.Role == RolesEnum.SmartUser)
                                    {
                                        if(adSetting.InternalGroups != null)
                                        {
                                            _internalGroupService.SetUserToInternalGroups(user.UserProviderKey, adSetting.InternalGroups);
                                        }
                                    }
                                    else if (adSetting.Role == RolesEnum.Operator)
                                    {
                                        if (adSetting.OperatorGroups != null)
                                        {
                                            _operatorGroupService.SetUserToOperatorGroups(user.UserProviderKey, adSetting.OperatorGroups);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Role repair runs for every stored AD group after membership has been
                    // synchronised, so each group's rules see its current members.
                    foreach (AdUserGroup group in _adUserGroupService.GetAdUserGroups().ToList())
                    {
                        SetAndRepairRoleForUsersInGroup(group);
                    }

                    // The cache is marked initialised only after all the steps above; an exception
                    // thrown earlier leaves the flag false.
                    _cacheHasBeenInitialized = true;
                    CacheLastUpdate = DateTime.UtcNow;

                    // The full user reindex runs only while the configuration flag is unset. The
                    // flag is saved to the configuration afterwards, so later rebuilds skip the
                    // reindex.
                    if (!RequestorConfig.loadedConfig.Initializations.UsersIndexed)
                    {
                        DateTime indexStart = DateTime.Now;

                        string index = LuceneUsers.ReIndex();

                        RequestorConfig.loadedConfig.Initializations.UsersIndexed = true;
                        RequestorConfig.loadedConfig.Save(false);

                        Logs.AddInfoLog(string.Format("The indexes have been created at {0} and it has taken {1}. User index: {2}", DateTime.Now, DateTime.Now - indexStart, index));
                    }
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog("ERROR InitMembershipUsersRCache() main try catch");
                    Logs.AddErrorLog(ex);

                    return false;
                }
                finally
                {
                    // Clearing the flag in finally lets a later call rebuild again, even after an
                    // exception.
                    _cacheIsBeingUpdated = false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads all non-computer user objects of one domain controller in pages of 1000 and
        /// reconciles each with the database rows in allUsersList, keyed by AD object GUID. Objects
        /// without a SID are skipped. An error on one object is logged and skips only that object.
        /// Returns the provider keys AddUserToCache reports as newly created.
        /// </summary>
        private static List<string> LoadUsersFromLDAP(Dictionary<string, UserResult> allUsersList, DomainController dc)
        {
            List<string> allProviderKeys = new List<string>();
            // remove properties from LDAP
            PropertiesList.RemoveWhere(p => p.Domain == dc.LDAPDomain);

            // load User Fields mapping
            Dictionary<string, int> userFieldNameList = GetUserFieldsNameList(dc.LDAPDomain);

            string sam_acc_name = null;

            bool hasDisabledUserLocking = false;

            using (DirectoryEntry directoryEntry = new DirectoryEntry(dc.LDAPConnectionString, dc.LDAPUserName, dc.LDAPPassword))
            using (DirectorySearcher searcher = new DirectorySearcher(directoryEntry)
            {
                PageSize = 1000,
                Filter = "(&(objectClass=user)(!(objectClass=computer)))"
            })
            using (SearchResultCollection sr = searcher.FindAll())
            foreach (SearchResult resEnt in sr)
            {
                try
                {
                    // Every attribute name present on any user object is recorded for the domain;
                    // these names feed the AD property select lists.
                    foreach (string p in resEnt.Properties.PropertyNames)
                    {
                        PropertiesList.Add(new DomainProperty { Domain = dc.LDAPDomain, Property = p });
                    }

                    UserFromAD userFromAD = new UserFromAD(resEnt, dc.LDAPDomain, userFieldNameList);

                    if (string.IsNullOrEmpty(userFromAD.Sid))//ignore system AD users
                    {
                        continue;
                    }

                    string objectGuid = userFromAD.Id;

                    if (objectGuid == null) throw new Exception("LoadUsersFromLDAP() objectGuid is NULL");

                    sam_acc_name = userFromAD.UserName;
                    string sid = userFromAD.Sid;

                    UserResult userResult = null;

                    // A GUID not found among the database rows takes one of two migration routes.
                    // An LDAP-storage row with the same account name and no domain is converted in
                    // place to this AD identity; the integrity tables are unlocked on first use
                    // and relocked after the final save. Otherwise, if binding by user name is
                    // configured, an LDAP row with the same name in this domain has its Id changed
                    // to the GUID. If neither applies, AddUserToCache creates a new user.
                    if (!allUsersList.TryGetValue(objectGuid, out userResult))
                    {
                        //this is new user not found in LoadUsersFromDB(), so check if it has not been stored with internal storage and adid. Beacause of user migration.
                        // find user with same username and no domain setted
                        UserResult userWithSameUsernameNoDefaultDomain = allUsersList.Values.FirstOrDefault(x => x.User.AccountStorage == UserAccountStorageEnum.LDAP && x.User.UserName == sam_acc_name && x.User.Domain == null);

                        if (userWithSameUsernameNoDefaultDomain != null)
                        {
                            if (!hasDisabledUserLocking)
                            {
                                hasDisabledUserLocking = true;
                                _userService.FinishMigrationMembershipUnlockDataIntegrityTables();
                            }
                            _userService.FinishMigrationMembershipActiveDirectoryUser(userWithSameUsernameNoDefaultDomain.User.Id, sid, objectGuid, sam_acc_name, dc.LDAPDomain);
                            userResult = _userService.GetUserResult(objectGuid);
                        }
                        else if (RequestorConfig.loadedConfig.ActiveDirectoryBindByUserName)
                        {
                            UserResult userWithSameSidOrSameUsername = allUsersList.Values.FirstOrDefault(x => x.User.AccountStorage == UserAccountStorageEnum.LDAP && x.User.UserName == sam_acc_name && x.User.Domain == dc.LDAPDomain && x.User.Domain != null);

                            if (userWithSameSidOrSameUsername != null)
                            {
                                if (_userService.ChangeUserId(userWithSameSidOrSameUsername.User.Id, objectGuid))
                                {
                                    Logs.AddErrorLog(string.Format("User {0} found in DB but with different ID. Changing ID from {1} to {2} in DB.", userWithSameSidOrSameUsername.User.UserName, userWithSameSidOrSameUsername.User.Id, objectGuid));

                                    userResult = _userService.GetUserResult(objectGuid);
                                }
                                else
                                {
                                    Logs.AddErrorLog(string.Format("User {0} found in DB but with different ID. ERROR when changing ID from {1} to {2} in DB.", userWithSameSidOrSameUsername.User.UserName, userWithSameSidOrSameUsername.User.Id, objectGuid));

                                }
                            }
                        }
                    }
                    else if (userResult.User.UserName != userFromAD.UserName)
                    {
                        // change user name
                        string oldU = userResult.User.UserName;
                        if (_userService.ChangeUserName(objectGuid, userFromAD.UserName))
                        {
                            userResult.User.UserName = userFromAD.UserName;
                            Logs.AddErrorLog(string.Format("User {0}\\{1} with ID {2} found in DB, but with new username. Changing UserName from {1} to {3} in DB.", userResult.User.Domain, oldU, objectGuid, userFromAD.UserName));
                        }
                        else
                        {
                            Logs.AddErrorLog(string.Format("User {0}\\{1} with ID {2} found in DB, but with new username. ERROR when changing UserName from {1} to {3} in DB.", userResult.User.Domain, oldU, objectGuid, userFromAD.UserName));
                        }
                    }

                    string upkToAdd = AddUserToCache(userFromAD, userResult, UserAccountStorageEnum.LDAP);
                    if (!string.IsNullOrEmpty(upkToAdd))
                    {
                        allProviderKeys.Add(upkToAdd);
                    }
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog(string.Format("LoadUsersFromLDAP() Skipping user \"{0}\", error: {1}", sam_acc_name ?? "unknown", ex.Message));
                }
            }

            // The final save runs before the integrity tables are relocked, and the finally block
            // relocks them even if the save throws.
            try
            {
                _unitOfWork.SaveChanges();
            }
            finally
            {
                if (hasDisabledUserLocking)
                {
                    _userService.FinishMigrationMembershipLockDataIntegrityTables();
                    hasDisabledUserLocking = false;
                }
            }

            return allProviderKeys;
        }

        /// <summary>
        /// Synchronises one domain's AD groups and their direct members into AdUserGroup rows.
        /// Every group is upserted first, so the second pass can link child groups to stored rows.
        /// Members whose ids are group ids become child groups, replacing the previous set. The
        /// remaining members are treated as user ids, added when absent and removed when no longer
        /// listed. Returns the ids of groups that had membership data; a group without any is left
        /// out and later deleted by the cache rebuild.
        /// </summary>
        private static List<string> LoadGroupsFromLDAP(DomainController dc)
        {
            List<string> allGroupIdsCreatedOrUpdated = new List<string>();

            // load groups
            // load group Ids first
            List<ActiveDirecotryUtils.ActiveDirectoryGroup> allGroupsInAD = ActiveDirecotryUtils.GetActiveDirectoryGroups(dc.LDAPDomain);
            List<string> allGroupIdsInAD = allGroupsInAD.Select(g => g.Id).ToList();
            // load groups with users
            List<ActiveDirecotryUtils.AdUserGroupWithUsers> allGroupsWithUsersInAD = ActiveDirecotryUtils.GetADGroupUserProviderKeys(allGroupIdsInAD, dc.LDAPDomain);

            List<AdUserGroup> allAdGroupsAfterSave = new List<AdUserGroup>();
            foreach (ActiveDirecotryUtils.ActiveDirectoryGroup group in allGroupsInAD)
            {
                AdUserGroup newGroup = _adUserGroupService.UpsertAdUserGroup(group.Id, group.Name, dc.LDAPDomain);
                allAdGroupsAfterSave.Add(newGroup);
            }
            foreach (ActiveDirecotryUtils.ActiveDirectoryGroup group in allGroupsInAD)
            {
                List<string> usersInGroup = new List<string>();

                AdUserGroup dbGroup = allAdGroupsAfterSave.Where(g => g.Id == group.Id).FirstOrDefault();
                // A freshly created group may have no Users collection yet, so an empty one is
                // assigned before membership is compared.
                if (dbGroup.Users == null)
                {
                    dbGroup.Users = new List<User>();
                }

                // ad some users
                ActiveDirecotryUtils.AdUserGroupWithUsers adGroup = allGroupsWithUsersInAD.FirstOrDefault(g => g.Id == group.Id);
                if (adGroup != null)
                {
                    List<string> usersInADGroup = adGroup.Users;

                    List<string> childrenGroups = usersInADGroup.Intersect(allGroupIdsInAD).ToList();
                    if (dbGroup.ChildrenGroups != null && dbGroup.ChildrenGroups.Any())
                    {
                        dbGroup.ChildrenGroups.Clear();
                    }
                    dbGroup.ChildrenGroups = allAdGroupsAfterSave.Where(g => childrenGroups.Contains(g.Id)).ToList();
                    // For example, members [g1, u1, u2], where g1 is a group id, give children
                    // [g1] and users [u1, u2].
                    usersInADGroup = usersInADGroup.Except(childrenGroups).ToList();

                    foreach (string userId in usersInADGroup)
                    {
                        if (!dbGroup.Users.Any(u => u.Id == userId))
                        {
                            _adUserGroupService.InsertUserToAdGroup(userId, dbGroup);
                        }
                        usersInGroup.Add(userId);
                    }

                    // remove some users
                    foreach (string userId in dbGroup.Users.Select(u => u.Id).ToList())
                    {
                        if (!usersInGroup.Contains(userId))
                        {
                            _adUserGroupService.RemoveUserFromAdGroup(userId, dbGroup);
                        }
                    }

                    allGroupIdsCreatedOrUpdated.Add(dbGroup.Id);
                }
            }

            return allGroupIdsCreatedOrUpdated;
        }

        /// <summary>
        /// Applies a group's default role to its members and returns how many users changed; a
        /// group without a default role changes nobody. Members with no role get the default,
        /// unless another of their default-setting groups names a different role. With RepairRoles
        /// on, internal-type groups reset end and smart users who belong to no internal group, and
        /// operator-type groups reset operators who belong to no operator group. Again, this is
        /// skipped when another repairing group of the user has a different default.
        /// </summary>
        public static int SetAndRepairRoleForUsersInGroup(AdUserGroup group, MembershipUserR loggedUser = null)
        {
            int usersChanged = 0;
            if (group.DefaultRole.HasValue)
            {
                // set default role
                if (group.SetDefaultRoleForUsersWithoutRole)
                {
                    foreach (User user in group.Users.Where(u => !u.Roles.Any()).ToList())
                    {
                        if (!user.AdUserGroups.Any(g => g.SetDefaultRoleForUsersWithoutRole && (g.DefaultRole != group.DefaultRole)))
                        {
                            RolesR.SetHighestUserRole(user.Id, group.DefaultRole.Value, ActionInterfaceSourceEnum.Automatic);
                            usersChanged++;
                        }
                    }
                }

                // repair role
                if (group.RepairRoles)
                {
                    // Role names are parsed into RolesEnum with Enum.Parse, which throws for a
                    // stored role name that has no enum member.
                    foreach (User user in group.Users.Where(u =>
                        (group.Type == AdUserGroupTypeEnum.InternalGroup && u.Roles.Select(r => (RolesEnum)Enum.Parse(typeof(RolesEnum), r.Role.Name)).Any(r => r == RolesEnum.EndUser || r == RolesEnum.SmartUser))
                        || (group.Type == AdUserGroupTypeEnum.OperatorGroup && u.Roles.Select(r => (RolesEnum)Enum.Parse(typeof(RolesEnum), r.Role.Name)).Any(r => r == RolesEnum.Operator))))
                    {
                        bool withoutGroups = false;
                        if (group.Type == AdUserGroupTypeEnum.InternalGroup)
                        {
                            withoutGroups = !user.InternalGroupsUsers.Any();
                        }
                        if (group.Type == AdUserGroupTypeEnum.OperatorGroup)
                        {
                            withoutGroups = !user.OperatorGroupsUsers.Any();
                        }

                        if (withoutGroups && !user.AdUserGroups.Any(g => g.RepairRoles && (g.DefaultRole != group.DefaultRole)))
                        {
                            // the logged administrator keeps own role
                            if (group.Type == AdUserGroupTypeEnum.OperatorGroup && loggedUser != null && loggedUser.UserProviderKey == user.Id && loggedUser.IsAdministrator)
                            {
                                continue;
                            }

                            // without a logged user administrators keep their role
                            if (group.Type == AdUserGroupTypeEnum.OperatorGroup && loggedUser == null && user.Roles.Any(r => (RolesEnum)Enum.Parse(typeof(RolesEnum), r.Role.Name) == RolesEnum.Administrator))
                            {
                                continue;
                            }

                            RolesR.SetHighestUserRole(user.Id, group.DefaultRole.Value, ActionInterfaceSourceEnum.Automatic);
                            usersChanged++;
                        }
                    }
                }
            }

            return usersChanged;
        }

        /// <summary>
        /// Builds a User from AD data, with the AD GUID as Id and a detail row holding names cut to
        /// 50 and 256 characters and the default language and time zone. It also sets the avatar
        /// hash and photo, and one UserFieldData per non-empty mapped field. Only LDAP storage
        /// persists the user, through the AD user manager; for any other storage the object is
        /// returned unsaved.
        /// </summary>
        public static User CreateUserFromAdUser(UserFromAD userFromAD, UserAccountStorageEnum userAccountStorage)
        {
            User newUser = new User();

            newUser.Id = userFromAD.Id;
            newUser.UserName = userFromAD.UserName;
            newUser.Domain = userFromAD.Domain;
            newUser.AccountStorage = userAccountStorage;
            newUser.IsApproved = userFromAD.IsApproved;
            newUser.Email = userFromAD.Email;
            newUser.PhoneNumber = userFromAD.PhoneNumber;

            // create UserDetail

            newUser.UserDetail = new UserDetail
            {
                UserProviderKey = userFromAD.Id,
                FirstName = userFromAD.FirstName.Truncate(50, false),
                LastName = userFromAD.LastName.Truncate(50, false),
                DisplayName = userFromAD.DisplayName.Truncate(256, false),
                Language = RequestorConfig.loadedConfig.DefaultLanguage,
                TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone
            };
            User usr = newUser;

            // update photo
            usr.UserDetail.PhotoHashAD = ImageUtils.GetHash(userFromAD.Avatar);
            if (userFromAD.Avatar != null && userFromAD.Avatar.Any())
            {
                using (MemoryStream ms = new MemoryStream(userFromAD.Avatar))
                {
                    // Image.FromStream throws ArgumentException when the bytes are not a valid
                    // image, which aborts the creation of this user.
                    System.Drawing.Image img = Image.FromStream(ms);
                    _userDetailService.UpdatePhoto(usr.UserDetail, img);
                }
            }

            // update User fields
            if (userFromAD.UserFields != null)
            {
                usr.UserFieldData = new List<UserFieldData>();
                foreach (KeyValuePair<int, string> uf in userFromAD.UserFields)
                {
                    if (!string.IsNullOrEmpty(uf.Value))
                    {
                        usr.UserFieldData.Add(
                            new UserFieldData
                            {
                                UserFieldId = uf.Key,
                                UserId = usr.Id,
                                TextBoxValue = uf.Value
                            });
                    }
                }
            }

            // create and save user
            UserManager<User> um = UserManagers.GetUserManager(userAccountStorage);
            if (userAccountStorage == UserAccountStorageEnum.LDAP)
            {
                (um as ADUserManager).Create(usr);
            }

            return usr;
        }

        /// <summary>
        /// Adds the user to each AD group of the user's domain whose name appears in memberOf,
        /// comparing domains ignoring case, then saves and picks a role. If the user's
        /// default-setting groups agree on one role, that role is set and the method returns.
        /// Otherwise the domain's registration setting applies, but only when none of the user's
        /// groups sets a default role. Two groups with different defaults therefore leave the role
        /// unchanged. A null memberOf goes straight to the registration setting.
        /// </summary>
        public static void AddUserToAdUserGroupsAndSetRole(User user, List<string> memberOf)
        {
            if (user == null) return;

            if (memberOf != null)
            {
                // add user to groups
                foreach (string groupName in memberOf)
                {
                    AdUserGroup userGroup = _adUserGroupService.GetAdUserGroups().FirstOrDefault(g => g.Name == groupName && g.Domain.ToLower() == user.Domain.ToLower());
                    if (userGroup != null)
                    {
                        _adUserGroupService.InsertUserToAdGroup(user.Id, userGroup);
                    }
                }
                _unitOfWork.SaveChanges();

                IQueryable<AdUserGroup> groups = _adUserGroupService.GetAdUserGroupsForUser(user.Id);
                var groupsDefaultRoles = groups
                    .Where(g => g.SetDefaultRoleForUsersWithoutRole && g.DefaultRole != null)
                    .GroupBy(g => g.DefaultRole)
                    .Select(g => g.FirstOrDefault().DefaultRole).ToList();
                // GroupBy on DefaultRole yields one entry per distinct role, so Count == 1 means
                // every default-setting group of the user names the same role.
                if (groupsDefaultRoles != null && groupsDefaultRoles.Count > 0 && groupsDefaultRoles.Count == 1)
                {
                    RolesR.SetHighestUserRole(user.Id, groupsDefaultRoles[0].Value, ActionInterfaceSourceEnum.Automatic);
                    return;
                }
            }

            // set role for new users from AD
            IQueryable<AdUserGroup> userGroupsSetDefaultRole = _adUserGroupService.GetAdUserGroupsForUser(user.Id);
            if (userGroupsSetDefaultRole != null)
            {
                if (!userGroupsSetDefaultRole.Any(ag => ag.SetDefaultRoleForUsersWithoutRole && ag.DefaultRole != null))
                {
                    RequestorConfig.ADUserRegistrationSetting adSetting = RequestorConfig.loadedConfig.ADUserRegistrationSettings.FirstOrDefault(adurs => adurs.Domain == user.Domain);
                    if (adSetting != null)
                    {
                        RolesR.SetHighestUserRole(user.Id, adSetting.Role, ActionInterfaceSourceEnum.Automatic);
                        if (adSetting.Role == RolesEnum.EndUser || adSetting.Role == RolesEnum.SmartUser)
                        {
                            if (adSetting.InternalGroups != null)
                            {
                                _internalGroupService.SetUserToInternalGroups(user.Id, adSetting.InternalGroups);
                            }
                        }
                        if (adSetting.Role == RolesEnum.Operator)
                        {
                            if (adSetting.OperatorGroups != null)
                            {
                                _operatorGroupService.SetUserToOperatorGroups(user.Id, adSetting.OperatorGroups);
                            }
                        }
                    }
                }
            }
        }

        /// <returns>ProviderKey (UserId) if user has been created, which will be used in adding to memberof adgroups</returns>
        private static string AddUserToCache(UserFromAD userFromAD, UserResult userResult, UserAccountStorageEnum userAccountStorage)
        {
            // A user new to the database is created from AD and cached; its Id is returned only
            // when its domain has a registration setting, which the rebuild then applies. For a
            // known user, AD values overwrite e-mail, approval, phone, storage, names, display
            // name, photo and custom fields, and any change is tracked. A changed user is saved
            // through the AD user manager and reloaded into the cache; an unchanged one is cached
            // from its UserResult. Known users always yield an empty string.
            User user;
            string userProviderKeyCreated = string.Empty;

            if (userResult == null)
            {
                // new User
                user = CreateUserFromAdUser(userFromAD, userAccountStorage);
                if (RequestorConfig.loadedConfig.ADUserRegistrationSettings != null && RequestorConfig.loadedConfig.ADUserRegistrationSettings.FirstOrDefault(adurs => adurs.Domain == user.Domain) != null)
                {
                    userProviderKeyCreated = user.Id;
                }

                GetUser(user);
            }
            else
            {
                bool updateADUser = false;

                user = userResult.User;

                if (user.Email != userFromAD.Email || user.IsApproved != userFromAD.IsApproved || user.PhoneNumber != userFromAD.PhoneNumber || user.AccountStorage != userAccountStorage)
                {
                    updateADUser = true;
                }

                user.Email = userFromAD.Email;
                user.IsApproved = userFromAD.IsApproved;
                user.PhoneNumber = userFromAD.PhoneNumber;
                user.AccountStorage = userAccountStorage;

                if (user.UserDetail == null)
                {
                    user.UserDetail = new UserDetail
                    {
                        UserProviderKey = user.Id,
                        Language = RequestorConfig.loadedConfig.DefaultLanguage,
                        TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone
                    };
                    updateADUser = true;
                }

                if (userFromAD.FirstName != null)
                {
                    // A null AD name leaves the stored name untouched. The comparison uses the
                    // truncated value, so an AD name longer than the limit does not count as a
                    // change on every run.
                    if (user.UserDetail.FirstName != userFromAD.FirstName.Truncate(50, false)) updateADUser = true;
                    user.UserDetail.FirstName = userFromAD.FirstName.Truncate(50, false);
                }

                if (userFromAD.LastName != null)
                {
                    if (user.UserDetail.LastName != userFromAD.LastName.Truncate(50, false)) updateADUser = true;
                    user.UserDetail.LastName = userFromAD.LastName.Truncate(50, false);
                }

                if (userFromAD.DisplayName != null)
                {
                    if (user.UserDetail.DisplayName != userFromAD.DisplayName.Truncate(256, false)) updateADUser = true;
                    user.UserDetail.DisplayName = userFromAD.DisplayName.Truncate(256, false);
                }


                // update photo
                if (userFromAD.Avatar != null && userFromAD.Avatar.Any())
                {
                    byte[] hash = ImageUtils.GetHash(userFromAD.Avatar);
                    // The photo is re-imported when there is no stored JPEG, no stored AD hash, or
                    // a different hash; HasPhoto and PhotoUrlHash on the UserResult are updated to
                    // match.
                    if (user.UserDetail.PhotoJpeg == null || user.UserDetail.PhotoHashAD == null || !user.UserDetail.PhotoHashAD.SequenceEqual(hash))
                    {
                        user.UserDetail.PhotoHashAD = hash;
                        userResult.HasPhoto = true;
                        using (MemoryStream ms = new MemoryStream(userFromAD.Avatar))
                        {
                            System.Drawing.Image img = Image.FromStream(ms);
                            _userDetailService.UpdatePhoto(user.UserDetail, img);
                        }
                        userResult.PhotoUrlHash = user.UserDetail.PhotoUrlHash;
                        updateADUser = true;
                    }
                }

                // update User fields
                List<UserFieldData> userFieldsDataFromDB = user.UserFieldData.ToList();
                // Each mapped field present in the AD data is added when new and non-empty,
                // updated when its value changed, and removed when AD now gives an empty value.
                // Stored fields absent from the AD data are left alone.
                foreach (KeyValuePair<int, string> uf in userFromAD.UserFields)
                {
                    UserFieldData fDataFromDB = userFieldsDataFromDB.FirstOrDefault(fr => fr.UserFieldId == uf.Key);
                    if (fDataFromDB == null)
                    {
                        if (!string.IsNullOrEmpty(uf.Value))
                        {
                            user.UserFieldData.Add(
                                new UserFieldData
                                {
                                    UserFieldId = uf.Key,
                                    UserId = user.Id,
                                    TextBoxValue = uf.Value
                                });
                            updateADUser = true;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(uf.Value))
                        {
                            if (fDataFromDB.TextBoxValue != uf.Value)
                            {
                                updateADUser = true;
                            }
                            fDataFromDB.TextBoxValue = uf.Value;
                        }
                        else
                        {
                            user.UserFieldData.Remove(fDataFromDB);
                            updateADUser = true;
                        }
                    }
                }

                // Only LDAP storage is persisted here; GetUser(User) then reloads the saved record
                // from the user service into both caches.
                if (updateADUser)
                {
                    UserManager<User> um = UserManagers.GetUserManager(userAccountStorage);
                    if (userAccountStorage == UserAccountStorageEnum.LDAP)
                    {
                        (um as ADUserManager).Update(user);
                    }
                    GetUser(user); // update user main values. now they are updated from LDAP call.
                }
                else
                {
                    GetUser(userResult); // update user main values. now they are updated from LDAP call.
                }

            }
            return userProviderKeyCreated;
        }

        /// <summary>
        /// Finds the Administrator role through a role manager over the current database context
        /// and returns the first member's user id; a role with no members throws.
        /// </summary>
        public static string GetFirstAdministratorUserProviderKey()
        {
            string userId = new RequestorRoleManager(new RoleStore<RequestorRole, string, RequestorUserRole>(DbContextManager.GetDbContext())).FindByName(RolesEnum.Administrator.ToString()).Users.Select(u => u.UserId).FirstOrDefault();
            if (userId == null) throw new Exception("No administrator has been found at all.");
            return userId;
        }

        /// <summary>
        /// Filters the name dictionary only, so users not yet cached are missed. A role not listed
        /// below keeps the always-false predicate and returns an empty list.
        /// </summary>
        public static List<MembershipUserR> GetUsersInRole(RolesEnum role)
        {
            Func<MembershipUserR, bool> where = x => false;

            if (role == RolesEnum.EndUser) where = x => x.IsEndUser;
            else if (role == RolesEnum.SmartUser) where = x => x.IsSmartUser;
            else if (role == RolesEnum.Operator) where = x => x.IsOperator;
            else if (role == RolesEnum.SuperOperator) where = x => x.IsSuperOperator;
            else if (role == RolesEnum.Administrator) where = x => x.IsAdministrator;

            return cache_MembershipR_GetUserByUserName.Values.Where(where).ToList();
        }

        /// <summary>
        /// Builds an OR of role flags: [Operator, Administrator] matches users with IsOperator or
        /// IsAdministrator. The predicate starts as false, so an empty array, or one holding only
        /// unlisted roles, returns an empty list.
        /// </summary>
        public static List<MembershipUserR> GetUsersInRoles(RolesEnum[] roles)
        {
            List<Expression<Func<MembershipUserR, bool>>> func = new List<Expression<Func<MembershipUserR, bool>>>();

            foreach (RolesEnum r in roles)
            {
                if (r == RolesEnum.EndUser) func.Add(x => x.IsEndUser);
                else if (r == RolesEnum.SmartUser) func.Add(x => x.IsSmartUser);
                else if (r == RolesEnum.Operator) func.Add(x => x.IsOperator);
                else if (r == RolesEnum.SuperOperator) func.Add(x => x.IsSuperOperator);
                else if (r == RolesEnum.Administrator) func.Add(x => x.IsAdministrator);
            }

            LinqKit.ExpressionStarter<MembershipUserR> predicate = LinqKit.PredicateBuilder.New<MembershipUserR>(false);

            if (func.Count > 0)
            {
                foreach (Expression<Func<MembershipUserR, bool>> f in func)
                {
                    predicate = predicate.Or(f);
                }
            }

            return cache_MembershipR_GetUserByUserName.Values.AsQueryable().Where(predicate).ToList();
        }

        /// <summary>
        /// Queries the storage's user manager for exact e-mail equality. A valid address returns a
        /// list, which may be empty; an invalid one returns null.
        /// </summary>
        public static List<User> GetUsersByEmail(string email, UserAccountStorageEnum userStorage)
        {
            if (StringUtils.IsValidEmail(email))
            {
                return UserManagers.GetUserManager(userStorage).Users.Where(w => w.Email == email).ToList();
            }
            return null;
        }

        /// <summary>
        /// Creates a new GUID string as the password-change link key, stores it with the user's
        /// name and e-mail, and returns it for building the link.
        /// </summary>
        public static string GenerateKeyForChangePassword(User mu)
        {
            string key = System.Guid.NewGuid().ToString();
            _userDetailService.InsertChangePasswordEmailLink(key, mu.UserName, mu.Email);
            return key;
        }

        private static string ErrorCodeToString(MembershipCreateStatus createStatus)
        {
            switch (createStatus)
            {
                case MembershipCreateStatus.DuplicateUserName:
                    return LocalizationRes.DuplicateUserName;

                case MembershipCreateStatus.DuplicateEmail:
                    return LocalizationRes.DuplicateEmail;

                case MembershipCreateStatus.InvalidPassword:
                    return LocalizationRes.InvalidPassword;

                case MembershipCreateStatus.InvalidEmail:
                    return LocalizationRes.InvalidEmail;

                case MembershipCreateStatus.InvalidAnswer:
                    return LocalizationRes.InvalidAnswer;

                case MembershipCreateStatus.InvalidQuestion:
                    return LocalizationRes.InvalidQuestion;

                case MembershipCreateStatus.InvalidUserName:
                    return LocalizationRes.InvalidUserName;

                case MembershipCreateStatus.ProviderError:
                    return LocalizationRes.ProviderError;

                case MembershipCreateStatus.UserRejected:
                    return LocalizationRes.UserRejected;

                default:
                    return LocalizationRes.MembershipErrorCodeUnknown;
            }
        }

        /// <summary>
        /// Joins all Identity error messages with single spaces into the text used for create
        /// failures.
        /// </summary>
        private static string IdentityErrorCodeToString(IdentityResult createStatus)
        {
            return String.Join(" ", createStatus.Errors);
        }

        /// <summary>
        /// Lists every domain that has at least one recorded AD property, sorted, and marks an
        /// exact match for selectedDomain as selected.
        /// </summary>
        public static List<SelectListItem> GetDomainList(string selectedDomain)
        {
            List<SelectListItem> li = new List<SelectListItem>();

            foreach (string domain in PropertiesList.Select(p => p.Domain).Distinct().OrderBy(p => p))
            {
                li.Add(new SelectListItem { Text = domain, Value = domain, Selected = (domain == selectedDomain) });
            }

            return li;
        }

        /// <summary>
        /// Lists the recorded property names of one domain, sorted, and marks an exact match for
        /// selectedProperty as selected.
        /// </summary>
        public static List<SelectListItem> GetPropertiesList(string domain, string selectedProperty)
        {
            List<SelectListItem> li = new List<SelectListItem>();

            foreach (string property in PropertiesList.Where(p => p.Domain == domain).Select(p => p.Property).OrderBy(p => p))
            {
                li.Add(new SelectListItem { Text = property, Value = property, Selected = (property == selectedProperty) });
            }

            return li;
        }

        /// <summary>
        /// Returns the alphabetically first domain and that domain's first property; both stay null
        /// when no LDAP properties have been recorded.
        /// </summary>
        public static void GetFirstDomainWithProperty(out string domain, out string property)
        {
            domain = null;
            property = null;

            string dom = PropertiesList.Select(p => p.Domain).Distinct().OrderBy(p => p).FirstOrDefault();

            if (dom != null)
            {
                domain = dom;
                property = PropertiesList.Where(p => p.Domain == dom).Select(p => p.Property).OrderBy(p => p).FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns the alphabetically first domain name recorded in PropertiesList, or null when
        /// none is recorded.
        /// </summary>
        public static string GetFirstADProperty(string domain)
        {
            return PropertiesList.Select(p => p.Domain).Distinct().OrderBy(p => p).FirstOrDefault();
        }

        /// <summary>
        /// Maps AD property name to user field id for the domain's AD-type custom fields that have
        /// a property set; LoadUsersFromLDAP passes this map to UserFromAD. Dictionary.Add throws
        /// ArgumentException if two such fields name the same property.
        /// </summary>
        public static Dictionary<string, int> GetUserFieldsNameList(string domain)
        {
            Dictionary<string, int> result = new Dictionary<string, int>();

            IQueryable<UserField> queryable = _userFieldService.GetAllAsQueryable();
            IList<UserField> userFields = queryable.Where(uf => uf.CustomFieldType == CustomFieldTypeEnum.AD && uf.Domain == domain && !string.IsNullOrEmpty(uf.ADProperty)).ToList();
            foreach (UserField uf in userFields)
            {
                result.Add(uf.ADProperty, uf.Id);
            }
            return result;
        }

        /// <summary>
        /// Renames an account and returns an OperationMessage for every outcome. The trimmed name
        /// must be non-empty, contain no whitespace, be at most 50 characters, and not resolve to
        /// an existing SQL user. The target user must have no domain.
        /// </summary>
        public static OperationMessage ChangeUserName(string userProviderKey, string newUserName, string loggedUserProviderKey)
        {
            newUserName = newUserName.Trim();

            if (!string.IsNullOrEmpty(newUserName) && newUserName.Any())
            {
                if (newUserName.Any(x => Char.IsWhiteSpace(x)))
                {
                    return new OperationMessage(LocalizationRes.UsernameHasWhiteSpace, MessageType.Error);
                }
                else if (newUserName.Length <= 50)
                {
                    MembershipUserR user = MembershipR.GetUser(new DomainUserName(newUserName), UserAccountStorageEnum.SQL);//check if the username is not used already
                    if (user == null)
                    {
                        if (string.IsNullOrEmpty(MembershipR.GetUserByUserProviderKey(userProviderKey).Domain))//dont let chanage if user is AD
                        {
                            try
                            {
                                // After a successful rename the caches are refreshed, and the
                                // update is stamped with the acting user and saved through the
                                // user manager of the account's storage. The search index is then
                                // updated and UserUpdated automation events run with the Web
                                // source; exceptions are logged and returned.
                                if (_userService.ChangeUserName(userProviderKey, newUserName))
                                {
                                    RefreshUserByUserProviderKey(userProviderKey);

                                    MembershipUserR mur = MembershipR.GetUserByUserProviderKey(userProviderKey);
                                    mur.User.LastUpdatedUtc = DateTime.UtcNow;
                                    mur.User.LastUpdatedByUserProviderKey = loggedUserProviderKey;
                                    Requestor.Application.Security.UserManagerExtensions.Update(UserManagers.GetUserManager(mur.User.AccountStorage), mur.User);

                                    LuceneUsers.UpdateUser(mur.User);
                                    AutomationEventActionCore.CheckAndRunAutomationEvents(mur.User, AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);

                                    return new OperationMessage(string.Format(LocalizationRes.UserNameChangeSuccess, newUserName), MessageType.Success);
                                }
                                else
                                {
                                    return new OperationMessage(LocalizationRes.UserNameChangeFailed, MessageType.Error);
                                }
                            }
                            catch (Exception ex)
                            {
                                Logs.AddErrorLog(ex);
                                return new OperationMessage(ex);
                            }
                        }
                        else
                        {
                            return new OperationMessage(LocalizationRes.YouCannotChangeUserNameForDomainUser, MessageType.Error);
                        }
                    }
                    else
                    {
                        return new OperationMessage(LocalizationRes.ThisUsernameExists, MessageType.Error);
                    }
                }
                else
                {
                    return new OperationMessage(LocalizationRes.NewUserNameMaxLength, MessageType.Error);
                }
            }
            else
            {
                return new OperationMessage(LocalizationRes.NewUserNameRequired, MessageType.Error);
            }
        }
    }
}
