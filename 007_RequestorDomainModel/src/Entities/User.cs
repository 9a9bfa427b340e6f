using Microsoft.AspNet.Identity;
using Microsoft.AspNet.Identity.EntityFramework;
using Requestor.Application.Core.Roles;
using Requestor.Application.Security;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Microsoft .NET Security problem solution: http://msdn.microsoft.com/en-us/library/aspnet/dn464036(v=vs.108).aspx
    /// Configuring ASP.NET identity: https://github.com/aspnet/Identity/blob/dev/samples/IdentitySample.Mvc/Models/IdentityModels.cs
    /// </summary>
    public class User : IdentityUser<string, IdentityUserLogin, RequestorUserRole, IdentityUserClaim>
    {
        /// <summary>
        /// Builds the sign-in identity and adds the account storage as an extra claim for code that
        /// reads claims.
        /// </summary>
        public async Task<ClaimsIdentity> GenerateUserIdentityAsync(UserManager<User> manager)
        {
            // Note the authenticationType must match the one defined in CookieAuthenticationOptions.AuthenticationType
            var userIdentity = await manager.CreateIdentityAsync(this, "ApplicationCookie");
            // Add custom user claims here
            userIdentity.AddClaim(new Claim("AccountStorage", this.AccountStorage.ToString()));
            return userIdentity;
        }


        /// <summary>
        /// New users start approved, and their creation, last login and last activity times are all
        /// set to the same UTC moment.
        /// </summary>
        public User()
        {
            var currentDateTime = DateTime.UtcNow;
            this.CreateDateUtc = currentDateTime;
            this.IsApproved = true;
            this.LastLoginDateUtc = currentDateTime;
            this.LastActivityDateUtc = currentDateTime;

            // Access hasphasedout: https://github.com/aspnet/AspNetIdentity/blob/master/src/Microsoft.AspNet.Identity.EntityFramework/UserStore.cs#L512
            this.LockoutEnabled = true;
        }


        public DateTime? LastActivityDateUtc { get; set; }

        /// <summary>
        /// Is user approved?
        /// </summary>
        public bool IsApproved { get; set; }

        /// <summary>
        /// Is user locked out
        /// </summary>
        public bool IsLockedOut { get; set; }

        /// <summary>
        /// Created UTC datetime
        /// </summary>
        public DateTime? CreateDateUtc { get; set; }


        public DateTime? LastLoginDateUtc { get; set; }
        public DateTime? LastPasswordChangedDateUtc { get; set; }


        /// <summary>
        /// Keeps track if the user already takes [part of] the action related to what we are asking him/her abou (such as changing the password after nagging).
        /// For example:
        /// -> 2/11/2019 10:11:00 deadline for changing password because of weak password strength.
        /// -> user takes action -> password changed -> this time is noted in LastPasswordChangedDateUtc
        /// -> when the password is being changed, we compare if the LastPasswordChangedDateUtc > LastPasswordChangedIssueDateUtc, which means he/she already resolved the issue related to this column
        /// -> the column must not be change anymore!!!
        /// 
        /// </summary>
        [Column(TypeName = "datetime2")]
        public DateTime? LastPasswordChangedIssueDateUtc { get; set; }
        

        public DateTime? LastLockoutDateUtc { get; set; }

        [Index]
        public DateTime? LastUpdatedUtc { get; set; }

        [MaxLength(184)]    // see AspNetUsers.Id
        [Column(TypeName = "varchar")]
        [ForeignKey("LastUpdatedByUser")]
        public string LastUpdatedByUserProviderKey { get; set; }
        public virtual User LastUpdatedByUser { get; set; }

        /// <summary>
        /// Displays where the account data is stored.
        /// </summary>
        [Index]
        public UserAccountStorageEnum AccountStorage { get; set; }
        /// <summary>
        /// Derived from AccountStorage and not saved in the database.
        /// </summary>
        [NotMapped]
        public bool IsActiveDirectoryStorage { get { return this.AccountStorage == UserAccountStorageEnum.LDAP; } }
        [NotMapped]
        public bool IsAzureStorage { get { return this.AccountStorage == UserAccountStorageEnum.AZURE; } }

        /// <summary>
        /// This property contains i.e. Active Directory Domain or more Domains separated by serparator, IF the user is a part of the Active Directory.
        /// If not part of AD, just ignore.
        /// </summary>
        [MaxLength(256)]
        public string Domain { get; set; }

        /// <summary>
        /// Referenced userdetail.
        /// </summary>
        public virtual UserDetail UserDetail { get; set; }

        /// <summary>
        /// Secondary emails
        /// </summary>
        public virtual ICollection<UserSecondaryEmail> SecondaryEmails { get; set; }

        /// <summary>
        /// User's phone numbers.
        /// </summary>
        public virtual ICollection<UserPhone> Phones { get; set; }


        /// <summary>
        /// User's registration data for which field where (uses CustomerProfileDisplayFormField)
        /// </summary>
        public virtual ICollection<UserFieldData> UserFieldData { get; set; }
        

        /// <summary>
        /// User skills.
        /// </summary>
        public virtual ICollection<UserSkill> UserSkills { get; set; }

        /// <summary>
        /// Link to which tickets have he or she been assigned. Moved from Tickets.
        /// </summary>
        public virtual ICollection<AutomaticTicketAssignment> AutomaticTicketAssignments { get; set; }

        /// <summary>
        /// User's introvertion to automatic assingnment of a tickets. Semaphore like thing.
        /// </summary>
        public virtual ICollection<AutomaticTicketAssignmentUserAvailability> AutomaticTicketAssignmentUserAvailabilities { get; set; }


        [InverseProperty("Submitter")]
        public virtual ICollection<Ticket> TicketsAsSubmitter { get; set; }

        [InverseProperty("Solver")]
        public virtual ICollection<Ticket> TicketsAsSolver { get; set; }


        /// <summary>
        /// Customers which this user is related to.
        /// </summary>
        public virtual ICollection<CustomerUser> CustomerUsers { get; set; }

        /// <summary>
        /// InternalGroups which this user is related to.
        /// </summary>
        public virtual ICollection<InternalGroupUser> InternalGroupsUsers { get; set; }

        /// <summary>
        /// OperatorGroup which this user is related to.
        /// </summary>
        public virtual ICollection<OperatorGroupUser> OperatorGroupsUsers { get; set; }


        /// <summary>
        /// Link to which ticket views are accessible by him.
        /// </summary>
        public virtual ICollection<View> Views { get; set; }

        /// <summary>
        /// Link to which ticket view groups are accessible by him.
        /// </summary>
        public virtual ICollection<ViewGroup> ViewGroups { get; set; }


        /// <summary>
        /// Link to AutomaticTicketAssignment logs.
        /// </summary>
        public virtual ICollection<AutomaticTicketAssignmentLog> AutomaticTicketAssignmentLogs { get; set; }


        /// <summary>
        /// All ticket reminders belonging to the user.
        /// </summary>
        public virtual ICollection<TicketReminder> TicketReminders { get; set; }


        /// <summary>
        /// Chat profiles assigned to the user.
        /// </summary>
        public virtual ICollection<ChatProfileUserAndEmail> ChatProfileUsersAndEmails { get; set; }

        /// <summary>
        /// Missed chat assigned to the user.
        /// </summary>
        public virtual ICollection<MissedChatUserAndEmail> MissedChatUsersAndEmails { get; set; }
        public virtual ICollection<ChatMessengerUserSession> ChatMessengerUserSessions { get; set; }
        public virtual ChatMessengerUser ChatMessengerUser { get; set; }


        public virtual ICollection<Customer> CustomersLastUpdated { get; set; }

        /// <summary>
        /// Users whose LastUpdatedByUserProviderKey points to this user, the other end of that self
        /// reference.
        /// </summary>
        public virtual ICollection<User> UsersLastUpdated { get; set; }

        /// <summary>
        /// User tags from TICKET CLOUD.
        /// </summary>
        public virtual ICollection<UserTag> UserTags { get; set; }


        public virtual ICollection<AutomationEventLog> AutomationEventLogs { get; set; }


        /// <summary>
        /// This user has four links to TrackTimeRecord, so InverseProperty tells EF6 which foreign
        /// key each collection uses.
        /// </summary>
        [InverseProperty("CreatedByUser")]
        public virtual ICollection<TrackTimeRecord> TrackTimeRecordCreatedByUsers { get; set; }

        [InverseProperty("AssignedToUser")]
        public virtual ICollection<TrackTimeRecord> TrackTimeRecordAssignedToUsers { get; set; }

        [InverseProperty("LastUpdatedByUser")]
        public virtual ICollection<TrackTimeRecord> TrackTimeRecordLastUpdatedByUsers { get; set; }

        [InverseProperty("ApprovedChangedByUser")]
        public virtual ICollection<TrackTimeRecord> TrackTimeRecordApprovedChangedByUsers { get; set; }


        public virtual ICollection<TicketRead> TicketReads { get; set; }


        [InverseProperty("User")]
        public virtual ICollection<ChatGuestSession> ChatGuestSessions { get; set; }


        [InverseProperty("Owner")]
        public virtual ICollection<ChatMessengerGroupSession> ChatMessengerGroupSessions { get; set; }

        public virtual ICollection<PortalItem> PortalItems { get; set; }

        public virtual ICollection<PortalItemUserClickCounter> PortalItemUserClickCounters { get; set; }

        /// <summary>
        /// Ad User has one-to-many relationship to AdUserGroup fetched via https://graph.microsoft.com/v1.0/users/{user}/memberOf
        /// </summary>
        public virtual ICollection<AdUserGroup> AdUserGroups { get; set; }


        #region Product Management


        [InverseProperty("CreatedByUser")]
        public virtual ICollection<ProductItem> ProductItemsCreatedByUsers { get; set; }

        [InverseProperty("LastUpdatedByUser")]
        public virtual ICollection<ProductItem> ProductItemsLastUpdatedByUsers { get; set; }

        [InverseProperty("User")]
        public virtual ICollection<ProductItem> ProductItemsUsers { get; set; }

        #endregion


        /// <summary>
        /// Call sessions aka VOIP reference to user because of popups etc.
        /// </summary>
        public virtual ICollection<CallSession> CallSessions { get; set; }


        /// <summary>
        /// Names from UserDetail joined by single spaces, followed by " [UserName]"; with no name
        /// parts it gives " [UserName]" with a leading space.
        /// </summary>
        [NotMapped]
        public string FullName_FirstAndLastAndUserName
        {
            get
            {
                string fullname = "";
                // Empty name parts are skipped, so there are never two spaces in a row.
                if (this.UserDetail != null && (!string.IsNullOrEmpty(this.UserDetail.FirstName) || 
                    !string.IsNullOrEmpty(this.UserDetail.MiddleName) || !string.IsNullOrEmpty(this.UserDetail.LastName)))
                {
                    List<string> fullnameList = new List<string>();

                    if (!string.IsNullOrEmpty(this.UserDetail.FirstName))
                    {
                        fullnameList.Add(this.UserDetail.FirstName);
                    }
                    if (!string.IsNullOrEmpty(this.UserDetail.MiddleName))
                    {
                        fullnameList.Add(this.UserDetail.MiddleName);
                    }
                    if (!string.IsNullOrEmpty(this.UserDetail.LastName))
                    {
                        fullnameList.Add(this.UserDetail.LastName);
                    }

                    fullname = string.Join(" ", fullnameList);
                }

                fullname = fullname + " [" + UserName + "]";

                return fullname;
            }
        }


        [NotMapped]
        public string FullName
        {
            // With no UserDetail, every name part is null, so the result becomes the bracketed
            // username, with the domain if one is set.
            get { return CreateFullName(this.UserDetail?.FirstName, this.UserDetail?.MiddleName, this.UserDetail?.LastName, this.UserName, this.Domain); }
        }


        public static string CreateFullName(string firstname, string middlename, string lastname, string username, string domain)
        {
            if (!string.IsNullOrEmpty(firstname) || 
                (!string.IsNullOrEmpty(middlename) || !string.IsNullOrEmpty(lastname)))
            {
                List<string> fullnameList = new List<string>();

                if (!string.IsNullOrEmpty(firstname))
                {
                    fullnameList.Add(firstname);
                }
                if (!string.IsNullOrEmpty(middlename))
                {
                    fullnameList.Add(middlename);
                }
                if (!string.IsNullOrEmpty(lastname))
                {
                    fullnameList.Add(lastname);
                }

                return string.Join(" ", fullnameList);
            }
            else
            {
                // A null username gives "[]", or "[domain\]" when a domain is given.
                return string.Format("[{0}{1}]", !string.IsNullOrEmpty(domain) ? domain + @"\" : "", username);
            }
        }


        /// <summary>
        /// LastName MiddleName FirstName or [UserName].
        /// </summary>
        [NotMapped]
        public string FullName_LastNameFirst
        {
            get
            {
                string fullname = "";
                // Same skipping of empty parts as FullName, but the last name comes first and the
                // fallback "[UserName]" is never shown with a domain.
                if (this.UserDetail != null && (!string.IsNullOrEmpty(this.UserDetail.FirstName) ||
                    !string.IsNullOrEmpty(this.UserDetail.MiddleName) || !string.IsNullOrEmpty(this.UserDetail.LastName)))
                {
                    List<string> fullnameList = new List<string>();

                    if (!string.IsNullOrEmpty(this.UserDetail.LastName))
                    {
                        fullnameList.Add(this.UserDetail.LastName);
                    }
                    if (!string.IsNullOrEmpty(this.UserDetail.MiddleName))
                    {
                        fullnameList.Add(this.UserDetail.MiddleName);
                    }
                    if (!string.IsNullOrEmpty(this.UserDetail.FirstName))
                    {
                        fullnameList.Add(this.UserDetail.FirstName);
                    }
                    
                    fullname = string.Join(" ", fullnameList);
                }
                else
                {
                    fullname = "[" + UserName + "]";
                }

                return fullname;

            }
        }


        /// <summary>
        /// Userdetail.DisplayName or FullName.
        /// </summary>
        [NotMapped]
        public string FullName_PreferDisplayName
        {
            get
            {
                // An empty DisplayName counts as missing, so FullName is returned instead.
                if (this.UserDetail == null || string.IsNullOrEmpty(this.UserDetail.DisplayName))
                {
                    return FullName;
                }
                else
                {
                    return this.UserDetail.DisplayName;
                }
            }
        }


        /// <summary>
        /// Userdetail.DisplayName or LastName FirstName or [UserName].
        /// </summary>
        [NotMapped]
        public string FullName_PreferDisplayName_ElseLastNameFirst
        {
            get
            {
                if (this.UserDetail == null || string.IsNullOrEmpty(this.UserDetail.DisplayName))
                {
                    return FullName_LastNameFirst;
                }
                else
                {
                    return this.UserDetail.DisplayName;
                }
            }
        }


        /// <summary>
        /// Does the user have a photo?
        /// </summary>
        [NotMapped]
        public bool HasPhoto { get { return (this.UserDetail?.PhotoJpeg != null); } }


        /// <summary>
        /// Picks the highest role by name, checked from Administrator down to EndUser. Returns null
        /// for a null list or when no name matches; the names must match exactly, including case.
        /// </summary>
        public static RolesEnum? GetHighestRole(List<RequestorRole> roles)
        {
            if (roles != null)
            {
                if (roles.Any(x => x.Name == "Administrator"))
                {
                    return RolesEnum.Administrator;
                }

                if (roles.Any(x => x.Name == "SuperOperator"))
                {
                    return RolesEnum.SuperOperator;
                }

                if (roles.Any(x => x.Name == "Operator"))
                {
                    return RolesEnum.Operator;
                }

                if (roles.Any(x => x.Name == "SmartUser"))
                {
                    return RolesEnum.SmartUser;
                }

                if (roles.Any(x => x.Name == "EndUser"))
                {
                    return RolesEnum.EndUser;
                }

            }
            return null;
        }

        /// <summary>
        /// Toggles the TOTP authentication for user.
        /// </summary>
        public bool TOTPAuthenticationEnabled { get; set; }

        public string TOTPAuthenticationKey { get; set; }

        /// <summary>
        /// Login-anonymization availability setting.
        /// </summary>
        public bool Anonymized { get; set; }

        /// <summary>
        /// Time of last anonymization.
        /// </summary>
        public DateTime? AnonymizedUtc { get; set; }
    }
}
