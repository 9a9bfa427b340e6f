/*
 * Implements an ASP.NET Identity user store whose lookups by id, name and email go to a directory
 * (global catalog) over LDAP, while roles, passwords, lockout counters and profile rows live in an
 * Entity Framework database. QueryAD is the single path to the directory: each finder builds an
 * escaped filter, and QueryAD binds, searches and maps the first hit onto a User, returning null
 * when nothing or no SID is found. Most database methods open a private RequestorDBContext and
 * reload the user by Id, whereas Users and the email fallback read a per-thread shared context
 * that Dispose releases. The simple getters and setters touch only the passed User, and those
 * values are persisted when CreateAsync or UpdateAsync saves that object.
 */
using Microsoft.AspNet.Identity;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Infrastructure.Repository.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.DirectoryServices;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Threading.Tasks;

namespace Requestor.Application.Security
{

	/// <summary>
	/// Users this store creates, updates or builds from the directory are tagged with GlobalCatalog
	/// account storage, and the database queries in AccessFailedAsync and FindByEmailAsync filter
	/// on that tag.
	/// </summary>
	public class ADGCUserStore : IUserStore<User>, IUserRoleStore<User>, IQueryableUserStore<User>, IUserLockoutStore<User, string>, IUserEmailStore<User>
	{
		/// <summary>
		/// Objects read through Users and the email fallback belong to this shared context, unlike
		/// those loaded by the per-method contexts below, which are disposed before the method
		/// returns.
		/// </summary>
		private RequestorDBContext database
		{
			get
			{
				//We have "thread static" context, if there was another instance on the same request (webrequest or mid-tier request), all should be using the same instance of the context
				return DbContextManager.GetDbContext();
			}
		}

		/// <summary>
		/// Directory path for every DirectoryEntry; the user name and password pair below is the
		/// fallback bind account when a query carries no user credentials of its own.
		/// </summary>
		public string GCConnectionString { get; set; }
		public string GCUserName { get; set; }
		public string GCPassword { get; set; }

		public ADGCUserStore(string gcConnectionString, string gcUserName, string gcPassword)
		{
			this.GCConnectionString = gcConnectionString;
			this.GCUserName = gcUserName;
			this.GCPassword = gcPassword;
		}

		#region IQueryableUserStore

		public IQueryable<User> Users
		{
			// No query runs here; callers compose the IQueryable and it executes against the
			// shared context when enumerated.
			get { return database.Users.AsQueryable(); }
		}

		#endregion

		#region IUserRoleStore

		public Task AddToRoleAsync(User user, string roleName)
		{
			using (var db = new RequestorDBContext())
			{
				//Reattach the user
				user = db.Users.First(u => u.Id == user.Id);

				RequestorRole role = db.Roles.Where(r => r.Name == roleName).FirstOrDefault();
				// An unknown role name is ignored and nothing is saved.
				if (role != null)
				{
					var userRole = new RequestorUserRole() { Role = role, RoleId = role.Id, UserId = user.Id };
					user.Roles.Add(userRole);
					db.SaveChanges();
				}
			}

			return Task.FromResult(0);
		}

		public Task CreateAsync(User user)
		{
			try
			{
				// A caller-supplied Id, such as a GUID set by QueryAD, is kept; only an empty one
				// gets a fresh GUID.
				if (string.IsNullOrEmpty(user.Id))
				{
					user.Id = Guid.NewGuid().ToString();
				}

				//Configure the user for GC
				user.AccountStorage = UserAccountStorageEnum.GlobalCatalog;

				//Attach and save
				using (var db = new RequestorDBContext())
				{
					db.Users.Add(user);

					// The detail and field-data rows are added to their own sets before the single
					// SaveChanges, so all rows are inserted in one save.
					if (user.UserDetail != null)
					{
						db.UserDetails.Add(user.UserDetail);
					}

					if (user.UserFieldData != null)
					{
						foreach (var ufd in user.UserFieldData)
						{
							db.UserFieldData.Add(ufd);
						}
					}

					db.SaveChanges();
				}

				return Task.FromResult(0);
			}
			catch (System.Data.Entity.Validation.DbEntityValidationException dbEx)
			{
				// Flattens every entity and property error into one message, e.g. 'Entity of type
				// "User" in state "Added" has the following validation errors:- Property: "Email",
				// Error: "..."'; entries are appended with no separator between them.
				StringBuilder sb = new StringBuilder();
				foreach (var validationErrors in dbEx.EntityValidationErrors)
				{
					sb.AppendFormat("Entity of type \"{0}\" in state \"{1}\" has the following validation errors:", validationErrors.Entry.Entity.GetType().Name, validationErrors.Entry.State);
					foreach (var validationError in validationErrors.ValidationErrors)
					{
						sb.AppendFormat("- Property: \"{0}\", Error: \"{1}\"", validationError.PropertyName, validationError.ErrorMessage);
					}
				}

				// The new exception keeps the original's inner exception, not the original
				// exception itself.
				throw new System.Data.Entity.Validation.DbEntityValidationException(sb.ToString(), dbEx.InnerException);
			}
		}

		public Task DeleteAsync(User user)
		{
			using (var db = new RequestorDBContext())
			{
				//Reattach the user
				user = db.Users.First(u => u.Id == user.Id);

				//We need to address the cases that would cause the delete to cascade down to something it shouldn't
				foreach (var t in user.TicketsAsSubmitter)
				{
					// Each loop clears the foreign key on a dependent row so the row stays and
					// only loses its link to the deleted user; a new relationship to User needs a
					// matching loop here.
					t.SubmitterKey = null;
				}

				foreach (var t in user.TicketsAsSolver)
				{
					t.SolverKey = null;
				}

				foreach (var alog in user.AutomaticTicketAssignmentLogs)
				{
					alog.UserProviderKey = null;
				}

				// ViewGroups is walked over a ToList copy, unlike the other collections.
				foreach (var tvg in user.ViewGroups.ToList())
				{
					tvg.UserProviderKey = null;
				}

				foreach (var view in user.Views)
				{
					view.UserProviderKey = null;
				}

				foreach (var cust in user.CustomersLastUpdated)
				{
					cust.LastUpdatedByUserProviderKey = null;
				}

				foreach (var usr in user.UsersLastUpdated)
				{
					usr.LastUpdatedByUserProviderKey = null;
				}

				foreach (var alog in user.AutomationEventLogs)
				{
					alog.UserProviderKey = null;
				}

				foreach (var ttr in user.TrackTimeRecordCreatedByUsers)
				{
					ttr.CreatedByUserProviderKey = null;
				}

				foreach (var ttr in user.TrackTimeRecordAssignedToUsers)
				{
					ttr.AssignedToUserProviderKey = null;
				}

				foreach (var ttr in user.TrackTimeRecordLastUpdatedByUsers)
				{
					ttr.LastUpdatedByUserProviderKey = null;
				}

				foreach (var ttr in user.TrackTimeRecordApprovedChangedByUsers)
				{
					ttr.ApprovedChangedByUserProviderKey = null;
				}

				// The key changes and the removal go out in the single SaveChanges below, so a
				// failure leaves the user and its links unchanged.
				db.Users.Remove(user);
				db.SaveChanges();
			}

			return Task.FromResult(0);
		}

		public void Dispose()
		{
			// Drops the shared per-thread context used by Users and FindByEmailAsync; the
			// per-method contexts are already disposed by their using blocks.
			DbContextManager.RemoveCurrentThreadDbContext();
		}
	#endregion

		#region IQueryableUserStore

		public Task AccessFailedAsync(string userId)
		{
			using (var db = new RequestorDBContext())
			{
				// Only GlobalCatalog users match, and the new count is saved at once, unlike
				// IncrementAccessFailedCountAsync.
				var user = db.Users.Where(c => c.Id == userId && c.AccountStorage == UserAccountStorageEnum.GlobalCatalog).FirstOrDefault();
				int currentAccessFailedCount = user.AccessFailedCount;
				user.AccessFailedCount = currentAccessFailedCount + 1;
				db.SaveChanges();

				return Task.FromResult(0);
			}
		}

		public Task<int> GetAccessFailedCountAsync(User user)
		{
			return Task.FromResult(user.AccessFailedCount);
		}

		public Task<string> GetEmailAsync(User user)
		{
			return Task.FromResult(user.Email);
		}

		public Task<bool> GetEmailConfirmedAsync(User user)
		{
			return Task.FromResult(user.EmailConfirmed);
		}

		public Task<bool> GetLockoutEnabledAsync(User user)
		{
			return Task.FromResult(user.LockoutEnabled);
		}

		public Task<DateTimeOffset> GetLockoutEndDateAsync(User user)
		{
			// With no stored end date the current UTC time is returned, so such a user reports an
			// end of now; the stored value is treated as UTC whatever its Kind.
			return Task.FromResult(new DateTimeOffset(DateTime.SpecifyKind(user.LockoutEndDateUtc ?? DateTime.UtcNow, DateTimeKind.Utc)));
		}

		public async Task<string> GetPasswordHashAsync(User user)
		{
			using (var dbContext = new RequestorDBContext())
			{
				// Reloads by Id, so the hash comes from the database row rather than from whatever
				// the passed User holds; a missing row yields null.
				var u = await dbContext.Users.Where(c => c.Id == user.Id).FirstOrDefaultAsync();

				return u != null ? u.PasswordHash : null;
			}
		}

		public async Task<IList<string>> GetRolesAsync(User user)
		{
			using (var dbContext = new RequestorDBContext())
			{
				var u = await dbContext.Users.Where(c => c.Id == user.Id).FirstOrDefaultAsync();
				// A user missing from the database yields null rather than an empty list; ToList
				// runs inside the using, so the names are read before the context is disposed.
				return u != null ? u.Roles.Select(r => r.Role.Name).ToList() : null;
			}
		}

		public async Task<bool> HasPasswordAsync(User user)
		{
			using (var dbContext = new RequestorDBContext())
			{
				var u = await dbContext.Users.Where(c => c.Id == user.Id).FirstOrDefaultAsync();

				return u != null && !string.IsNullOrEmpty(u.PasswordHash);
			}
		}

		/// <summary>
		/// Changes the in-memory count only; nothing is saved here. It returns the value after
		/// the increment, e.g. 3 is returned while the user now holds 3.
		/// </summary>
		public Task<int> IncrementAccessFailedCountAsync(User user)
		{
			var retVal = user.AccessFailedCount;
			user.AccessFailedCount = retVal + 1;

			return Task.FromResult(user.AccessFailedCount);
		}

		public async Task<bool> IsInRoleAsync(User user, string roleName)
		{
			using (var dbContext = new RequestorDBContext())
			{
				var u = await dbContext.Users.Where(c => c.Id == user.Id).FirstOrDefaultAsync();
				return u != null ? u.Roles.Any(x => x.Role.Name == roleName) : false;
			}
		}

		public Task RemoveFromRoleAsync(User user, string roleName)
		{
			using (var db = new RequestorDBContext())
			{
				var dbUser = db.Users.Where(u => u.Id == user.Id).FirstOrDefault();
				if (dbUser != null)
				{
					var roleUser = dbUser.Roles.Where(r => r.Role.Name == roleName).FirstOrDefault();
					if (dbUser != null)
					{
						dbUser.Roles.Remove(roleUser);
						db.SaveChanges();
					}
				}
			}

			return Task.FromResult(0);
		}

		public Task ResetAccessFailedCountAsync(User user)
		{
			// These setters change only the passed User and return a completed task; nothing
			// reaches the database until CreateAsync or UpdateAsync saves that object.
			return Task.FromResult(user.AccessFailedCount = 0);
		}

		public Task SetEmailAsync(User user, string email)
		{
			return Task.FromResult(user.Email = email);
		}

		public Task SetEmailConfirmedAsync(User user, bool confirmed)
		{
			return Task.FromResult(user.EmailConfirmed = confirmed);
		}

		public Task SetLockoutEnabledAsync(User user, bool enabled)
		{
			return Task.FromResult(user.LockoutEnabled = enabled);
		}

		public Task SetLockoutEndDateAsync(User user, DateTimeOffset lockoutEnd)
		{
			user.AccountStorage = UserAccountStorageEnum.GlobalCatalog;
			// IsLockedOut is true only for an end strictly after now, so passing a past or current
			// time clears it; lockoutEnd.DateTime, the offset's clock time as given, is what gets
			// stored.
			user.IsLockedOut = lockoutEnd > DateTimeOffset.UtcNow;
			return Task.FromResult(user.LockoutEndDateUtc = lockoutEnd.DateTime);
		}

		public Task UpdateAsync(User user)
		{
			using (var db = new RequestorDBContext())
			{
				user.AccountStorage = UserAccountStorageEnum.GlobalCatalog;
				user.LastActivityDateUtc = DateTime.UtcNow;

				// AddOrUpdate matches on the entity key, so a user whose Id is not yet in the
				// database is inserted, otherwise the row takes the values of the passed object.
				db.Set<User>().AddOrUpdate(user);

				db.SaveChanges();

				return Task.FromResult(0);
			}
		}

		#endregion

		#region IUserStore

		/// <summary>
		/// Find a user by LDAPId - UserId
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public Task<User> FindByIdAsync(string userId)
		{
			// The lookup goes to the directory only; the returned User is built from directory
			// attributes and is not loaded from the database.
			var u = FindUserByIdInAD(userId);

			return Task.FromResult(u);
		}

		/// <summary>
		/// Find a user by domain\username
		/// </summary>
		/// <param name="userName"></param>
		/// <returns></returns>
		public Task<User> FindByNameAsync(string userName)
		{
			// Only the UserName part of the DomainUserName goes into the filter; Domain is copied
			// onto the result.
			var u = FindUserByUserNameInAD(new DomainUserName(userName));

			return Task.FromResult(u);
		}

		public async Task<User> FindByEmailAsync(string email)
		{
			User user = FindUserByEmailInAD(email);
			// With no directory match, secondary emails stored in the database are searched
			// through the shared context, comparing in lower case so case differences do not block
			// a match.
			if (user == null)
			{
				//Special case for secondary account storage
				user = database.Users.Where(u => u.AccountStorage == UserAccountStorageEnum.GlobalCatalog)
					.Where(u => u.SecondaryEmails.Select(x => x.Email.ToLower()).Contains(email.ToLower()))
					.FirstOrDefault();
			}

			return await Task.FromResult(user);
		}

		#endregion

		#region LDAP Querying

		public User FindUserByIdInAD(string id)
		{
			var u = new User() { Id = id };
			// Presetting Id makes QueryAD keep it instead of reading objectGuid, so the result
			// carries exactly the id asked for.
			return this.QueryAD(u, string.Format("(objectGuid={0})", ToLdapGuidFilterValue(u.Id)));
		}

		private static string ToLdapGuidFilterValue(string id)
		{
			Guid guid;
			// A string that is not a GUID is searched as an escaped plain value.
			if (!Guid.TryParse(id, out guid))
			{
				return EscapeLdapFilterValue(id);
			}

			var sb = new StringBuilder();
			// Writes each of the 16 bytes as an escaped hex pair, e.g. byte 0x0a becomes \0a, in
			// Guid.ToByteArray order, the same layout QueryAD reads back with new Guid(byte[]), so
			// an Id produced there searches back to the same objectGuid bytes.
			foreach (byte b in guid.ToByteArray())
			{
				sb.AppendFormat("\\{0:x2}", b);
			}

			return sb.ToString();
		}

		public User FindUserByUserNameInAD(DomainUserName dun)
		{
			var u = new User() { UserName = dun.UserName, Domain = dun.Domain };
			return this.QueryAD(u, string.Format("(SAMAccountName={0})", EscapeLdapFilterValue(u.UserName)));
		}

		public User FindUserByEmailInAD(string email)
		{
			var u = new User() { Email = email };
			return this.QueryAD(u, string.Format("(mail={0})", EscapeLdapFilterValue(email)));
		}

		/// <summary>
		/// Validates the user credentials in AD
		/// </summary>
		/// <param name="dun"></param>
		/// <param name="password"></param>
		/// <returns></returns>
		public User ValidateUserInAD(DomainUserName dun, string password)
		{
			try
			{
				// The password rides in PasswordHash so QueryAD binds with the user's own name and
				// password instead of the configured account; a directory error during that search
				// ends in null.
				var u = new User() { UserName = dun.UserName, Domain = dun.Domain, PasswordHash = password };
				return this.QueryAD(u, string.Format("(SAMAccountName={0})", EscapeLdapFilterValue(dun.UserName)));
			}
			catch (DirectoryServicesCOMException dsEx)
			{
				if (dsEx != null)
				{
					return null;
				}
				else
				{
					throw dsEx;
				}
			}
		}

		/// <summary>
		/// Query the AD using System.DirectoryServices
		/// </summary>
		/// <param name="user"></param>
		/// <param name="queryFilter"></param>
		/// <returns></returns>
		public User QueryAD(User user, string queryFilter)
		{
			DirectoryEntry de = null;

			// Credential choice: a user name plus password on the passed User binds as that user,
			// otherwise the configured account is used, otherwise DirectoryEntry's default, the
			// process's own security context.
			if (!string.IsNullOrEmpty(user.UserName) && !string.IsNullOrEmpty(user.PasswordHash))
			{
				de = new DirectoryEntry(this.GCConnectionString, DomainUserName.GetUserName(user.UserName), user.PasswordHash);
			}
			else
			{
				if (!string.IsNullOrEmpty(this.GCUserName) && !string.IsNullOrEmpty(this.GCPassword))
				{
					de = new DirectoryEntry(this.GCConnectionString, this.GCUserName, this.GCPassword);
				}
				else
				{
					de = new DirectoryEntry(this.GCConnectionString);
				}
			}

			var searcher = new DirectorySearcher(de) { Filter = queryFilter };
			SearchResult userResult;
			try
			{
				// FindOne returns only the first match, so duplicate account names or mail values
				// resolve to whichever entry the directory returns first; the searcher and entry
				// are disposed before the result is read.
				userResult = searcher.FindOne();
			}
			finally
			{
				searcher.Dispose();
				de.Dispose();
			}

			if (userResult == null)
			{
				user = null;
				return null;
			}

			var isLockedOut = false;
			var isApproved = true;
			if (userResult.Properties["useraccountcontrol"].Count > 0)
			{
				// Flags are tested by bitwise AND, e.g. a value of 0x0212 has 0x0010 set, so
				// locked out, and 0x0002 set, so not approved; with no attribute the user stays
				// unlocked and approved.
				int useraccountcontrol = (int)userResult.Properties["useraccountcontrol"][0];
				isLockedOut = Convert.ToBoolean(useraccountcontrol & 0x0010); //ADS_UF_LOCKOUT 
				isApproved = !Convert.ToBoolean(useraccountcontrol & 0x0002); //ADS_UF_ACCOUNTDISABLE
			}

			user.IsLockedOut = isLockedOut;
			user.IsApproved = isApproved;
			user.AccountStorage = UserAccountStorageEnum.GlobalCatalog;
			// UserDetail is always replaced with an empty object, then filled from whichever name
			// attributes exist.
			user.UserDetail = new UserDetail();

			//GUID is 128bit guid
			if (userResult.Properties["objectGuid"].Count > 0 && string.IsNullOrEmpty(user.Id))
			{
				user.Id = new Guid((byte[])userResult.Properties["objectGuid"][0]).ToString();
			}

			// A matched entry without objectSid is reported as not found.
			if (userResult.Properties["objectSid"].Count > 0)
			{
				var sid = new System.Security.Principal.SecurityIdentifier(userResult.Properties["objectSid"][0] as byte[], 0);
				user.Sid = sid.ToString();
			}
			else
			{
				//cannot save the user without the sid
				user = null;
				return null;
			}

			if (userResult.Properties["badpwdcount"].Count > 0)
			{
				// The directory's bad password count overwrites AccessFailedCount on the returned
				// object only; nothing is written to the database here.
				user.AccessFailedCount = (int)userResult.Properties["badpwdcount"][0];
			}

			if (userResult.Properties["mail"].Count > 0)
			{
				user.Email = (string)userResult.Properties["mail"][0];
			}

			if (userResult.Properties["telephonenumber"].Count > 0)
			{
				user.PhoneNumber = (string)userResult.Properties["telephonenumber"][0];
			}

			if (userResult.Properties["givenName"].Count > 0)
			{
				user.UserDetail.FirstName = userResult.Properties["givenName"][0].ToString();
			}

			if (userResult.Properties["sn"].Count > 0)
			{
				user.UserDetail.LastName = userResult.Properties["sn"][0].ToString();
			}

			if (userResult.Properties["fullname"].Count > 0)
			{
				user.UserDetail.DisplayName = userResult.Properties["fullname"][0].ToString();
			}

			return user;
		}

		/// <summary>
		/// Escapes the characters that have a special meaning in an LDAP search filter
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string EscapeLdapFilterValue(string value)
		{
			// Null or empty input comes back unchanged, so an empty email builds the filter
			// (mail=).
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}

			var sb = new StringBuilder();
			foreach (char ch in value)
			{
				// Backslash, asterisk, parentheses and NUL are each written as a backslash plus
				// two hex digits, e.g. a*(b) becomes a\2a\28b\29, so these characters match
				// literally instead of acting as filter syntax.
				switch (ch)
				{
					case '\\':
						sb.Append("\\5c");
						break;
					case '*':
						sb.Append("\\2a");
						break;
					case '(':
						sb.Append("\\28");
						break;
					case ')':
						sb.Append("\\29");
						break;
					case '\0':
						sb.Append("\\00");
						break;
					default:
						sb.Append(ch);
						break;
				}
			}

			return sb.ToString();
		}

		#endregion

		#region IUserLockoutStore

		/// <summary>
		/// Is use locked out - this will determine whether the user can log in or not (check account lockout)
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public Task<bool> IsLockedOutAsync(string userId)
		{
			// Lock state comes live from the directory, not from the database row. An id not found
			// in the directory is not locked out.
			return Task.FromResult<bool>(this.FindUserByIdInAD(userId)?.IsLockedOut == true);
		}

		#endregion
	}
}
