/*
 * Builds an in-memory snapshot of one user from a User entity plus separately supplied roles, time
 * zone, language, customers, phones and tag ids. From that snapshot it answers role checks,
 * formats names and initials, and picks a display color from the user name. The User and Customer
 * properties do not read the snapshot: they query repositories, resolved through IoCWorker when
 * each instance is created, on every access. CacheAge measures time since the full constructor
 * ran. Most role and name members assume the full constructor was used, because the parameterless
 * one leaves Roles null.
 */
using Requestor.Application.Core.Roles;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Web;

using System.DirectoryServices;
using System.Net.NetworkInformation;
using Requestor.Domain.Enumerations;
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.UploadHelper;
using Requestor.Application.Security;
using Microsoft.AspNet.Identity.EntityFramework;
using Requestor.Application.Core.Import;

namespace Requestor.Application.Core.Users
{
    public class MembershipUserR : IComparable
    {
        /// <summary>
        /// Resolved for every instance, including ones made with the parameterless constructor, and
        /// used only by the User property.
        /// </summary>
        private IUserRepository _userRepository = IoCWorker.Resolve<IUserRepository>();

        /// <summary>
        /// Used only by the Customer property, which looks up CustomerId.
        /// </summary>
        private ICustomerRepository _customerRepository = IoCWorker.Resolve<ICustomerRepository>();


        /// <summary>
        /// Holds the entity's Id, and is the key the User property passes to the repository.
        /// </summary>
        public string UserProviderKey { get; set; }

        public string UserName { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string DisplayName { get; set; }
        public string NoteBesideName { get; set; }
        public bool IsApproved { get; set; }
        public bool Anonymized { get; set; }

        /// <summary>
        /// Every role flag reads Roles directly, so it throws if Roles is null, as it is after the
        /// parameterless constructor.
        /// </summary>
        public bool IsEndUser
        {
            get
            {
                return Roles.Contains(RolesEnum.EndUser);
            }
        }

        public bool IsSmartUser
        {
            get
            {
                return Roles.Contains(RolesEnum.SmartUser);
            }
        }

        public bool IsOperator
        {
            get
            {
                return Roles.Contains(RolesEnum.Operator);
            }
        }

        public bool IsSuperOperator
        {
            get
            {
                return Roles.Contains(RolesEnum.SuperOperator);
            }
        }

        public bool IsAdministrator
        {
            get
            {
                return Roles.Contains(RolesEnum.Administrator);
            }
        }

        public List<RolesEnum> Roles
        {
            get;
            set;
        }

        public TimeZoneInfo TimeZone { get; set; }

        public LanguageEnum Language { get; set; }
        /// <summary>
        /// Uses the enum member's name as the culture name, so every LanguageEnum name must be one
        /// CreateSpecificCulture accepts; a new CultureInfo is built on each read.
        /// </summary>
        public System.Globalization.CultureInfo Culture
        {
            get
            {
                return CultureInfo.CreateSpecificCulture(Language.ToString());
            }
        }

        /// <summary>
        /// Goes to the repository on every read rather than returning a stored entity, so repeated
        /// reads can see newer data and each costs a lookup.
        /// </summary>
        public User User
        {
            get
            {
                return _userRepository.Get(UserProviderKey);
            }
        }

        public UserAccountStorageEnum AccountStorage { get; set; }

        public bool EmailAccount { get; set; }

        public string Color { get; set; }

        public bool HasPhoto { get; set; }
        public string PhotoUrlHash { get; set; }

        /// <summary>
        /// Looks up CustomerId on every read; CustomerName is the copy taken when the snapshot was
        /// built.
        /// </summary>
        public Customer Customer
        {
            get
            {
                return _customerRepository.Get(CustomerId);
            }
        }

        public int? CustomerId { get; set; }
        public string CustomerName { get; set; }
        public List<UserCustomer> Customers {
            get; set;
        }

        /// <summary>
        /// A flattened copy of a Customer, holding only the id, name and disabled flag that the
        /// constructor copies.
        /// </summary>
        public class UserCustomer
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public bool Disabled { get; set; }
        }

        public string Domain { get; set; }
        public List<string> Phones { get; set; }
        public Uri UrlReferrer { get; set; }
        public bool HasProduct { get; set; }

        /// <summary>
        /// Set only by the full constructor; after the parameterless one it stays
        /// DateTime.MinValue, so CacheAge is then the whole time since that value.
        /// </summary>
        private DateTime loadedUtc;

        public TimeSpan CacheAge
        {
            get
            {
                return DateTime.UtcNow - loadedUtc;
            }
        }

        public List<int> Tags { get; set; }
        public DateTime? LastPasswordChangedDateUtc { get; set; }
        public DateTime? LastPasswordChangedIssueDateUtc { get; set; }

        public MembershipUserR()
        {
        }

        /// <summary>
        /// user and customers must be non-null, because their members are read without checks;
        /// roles, customer, phones and tagsIds may be null.
        /// </summary>
        public MembershipUserR(User user, List<RolesEnum> roles,
            TimeZoneInfo timeZone, LanguageEnum language, bool emailAccount, Customer customer, List<Customer> customers,
            List<string> phones, List<int> tagsIds)
        {
            loadedUtc = DateTime.UtcNow;

            UserProviderKey = user.Id;
            UserName = user.UserName;
            this.Domain = user.Domain;
            AccountStorage = user.AccountStorage;

            IsApproved = user.IsApproved;
            Anonymized = user.Anonymized;


            Email = user.Email;

            // A null roles list becomes an empty list, so the role flags return false instead of
            // throwing.
            if (roles != null)
            {
                this.Roles = roles;
            }
            else
            {
                this.Roles = new List<RolesEnum>();
            }

            TimeZone = timeZone;
            Language = language;
            EmailAccount = emailAccount;

            CustomerId = customer?.Id;
            // Customers are copied into UserCustomer items and sorted by Name, for example Beta,
            // Alpha becomes Alpha, Beta.
            this.Customers = customers.Select(c => new UserCustomer() { Id = c.Id, Name = c.Name, Disabled=c.Disabled }).OrderBy(c => c.Name).ToList();

            CustomerName = customer?.Name;

            Tags = tagsIds;

            // The phones list passed in is kept and modified, not copied, so the caller's list
            // also gets the entity's phone number at index 0.
            if (phones == null)
            {
                phones = new List<string>();
            }
            if (!string.IsNullOrEmpty(user.PhoneNumber))
            {
                phones.Insert(0, user.PhoneNumber);
            }
            Phones = phones;

            // Color stays null when there is no user name; CreateColor would also return null for
            // an empty one.
            if (UserName != null)
            {
                this.Color = CreateColor(UserName);
            }

            LastPasswordChangedDateUtc = user.LastPasswordChangedDateUtc;
            LastPasswordChangedIssueDateUtc = user.LastPasswordChangedIssueDateUtc;
        }

        /// <summary>
        /// obj must be a MembershipUserR, or the cast throws; ordering is a culture-sensitive
        /// comparison of UserName, in which null names sort first.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            MembershipUserR userc = (MembershipUserR)obj;
            return String.Compare(this.UserName, userc.UserName);
        }

        /// <summary>
        /// Example: Domain "CORP" and UserName "alee" give CORP\alee; with no domain the result is
        /// just "alee".
        /// </summary>
        public string UserNameWithDomain
        {
            get
            {
                if (string.IsNullOrEmpty(Domain))
                    return UserName;
                else
                    return string.Format(@"{0}\{1}", Domain, UserName);
            }
        }

        public bool IsInAnyRole
        {
            get
            {
                return IsEndUser || IsSmartUser || IsOperator || IsSuperOperator || IsAdministrator;
            }
        }

        /// <summary>
        /// Non-empty name parts are joined with spaces and the bracketed user name is always
        /// appended, so First "Ann", Last "Lee", UserName "alee" gives "Ann Lee [alee]"; with no
        /// name parts the result is " [alee]", with a leading space.
        /// </summary>
        public string FullName_FirstAndLastAndUserName
        {
            get
            {
                var s = "";

                if (!string.IsNullOrEmpty(FirstName) || !string.IsNullOrEmpty(MiddleName) || !string.IsNullOrEmpty(LastName))
                {
                    var l = new List<string>();
                    if (!string.IsNullOrEmpty(FirstName))
                    {
                        l.Add(FirstName);
                    }
                    if (!string.IsNullOrEmpty(MiddleName))
                    {
                        l.Add(MiddleName);
                    }
                    if (!string.IsNullOrEmpty(LastName))
                    {
                        l.Add(LastName);
                    }
                    s = string.Join(" ", l);
                }

                s += " [" + UserName + "]";

                return s;
            }
        }
        /// <summary>
        /// Unlike FullName_LastNameFirst, the fallback when no name part is set includes the
        /// domain, as in [CORP\alee].
        /// </summary>
        public string FullName
        {
            get
            {
                return CreateFullName(FirstName, MiddleName, LastName, UserName, Domain);
            }
        }

        /// <summary>
        /// Reverses the part order, so First "Ann", Last "Lee" gives "Lee Ann"; with no name parts
        /// it returns "[alee]" without the domain.
        /// </summary>
        public string FullName_LastNameFirst
        {
            get
            {
                if (!string.IsNullOrEmpty(FirstName) || !string.IsNullOrEmpty(MiddleName) || !string.IsNullOrEmpty(LastName))
                {
                    var l = new List<string>();
                    if (!string.IsNullOrEmpty(LastName))
                    {
                        l.Add(LastName);
                    }
                    if (!string.IsNullOrEmpty(MiddleName))
                    {
                        l.Add(MiddleName);
                    }
                    if (!string.IsNullOrEmpty(FirstName))
                    {
                        l.Add(FirstName);
                    }
                    return string.Join(" ", l);
                }

                return "[" + UserName + "]";
            }
        }

        /// <summary>
        /// An empty or null DisplayName falls through to FullName.
        /// </summary>
        public string FullName_PreferDisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(DisplayName))
                {
                    return FullName;
                }
                return DisplayName;
            }
        }

        public string FullName_PreferDisplayName_ElseLastNameFirst
        {
            get
            {
                if (string.IsNullOrEmpty(DisplayName))
                {
                    return FullName_LastNameFirst;
                }
                return DisplayName;
            }
        }

        public string Initials
        {
            get
            {
                return CreateInitials(FirstName, MiddleName, LastName, UserName);
            }
        }

        /// <summary>
        /// Checks only Operator, SmartUser and EndUser, in that order, so a user holding only
        /// Administrator or SuperOperator gets null here, while HighestRole would report it.
        /// </summary>
        public RolesEnum? PrimaryRole
        {
            get
            {
                if (IsOperator)
                {
                    return RolesEnum.Operator;
                }
                else if (IsSmartUser)
                {
                    return RolesEnum.SmartUser;
                }
                else if (IsEndUser)
                {
                    return RolesEnum.EndUser;
                }
                return null;
            }
        }

        /// <summary>
        /// Checks roles from Administrator down to EndUser and returns the first one held; null
        /// means the user has none of the five.
        /// </summary>
        public RolesEnum? HighestRole
        {
            get
            {
                if (IsAdministrator)
                {
                    return RolesEnum.Administrator;
                }
                else if (IsSuperOperator)
                {
                    return RolesEnum.SuperOperator;
                }
                else if (IsOperator)
                {
                    return RolesEnum.Operator;
                }
                else if (IsSmartUser)
                {
                    return RolesEnum.SmartUser;
                }
                else if (IsEndUser)
                {
                    return RolesEnum.EndUser;
                }
                return null;
            }
        }


        /// <summary>
        /// Eight hex colors indexed by CreateColor modulo the list's Count; the list is public and
        /// static, so changing it changes the color of every user.
        /// </summary>
        public static List<string> _palette = new List<string>() {
          "#00A0DC", "#8D6CAB", "#DD5143", "#E68523", "#00AEB3", "#EDB220", "#DC4B89", "#7CBB2F"
        };

        /// <summary>
        /// Exposes HighestRole as the enum's underlying integer, keeping null when no role is held.
        /// </summary>
        public int? HighestRoleInt
        {
            get
            {
                var a = HighestRole;
                if (a == null)
                {
                    return null;
                }
                return (int)a;
            }
        }

        /// <summary>
        /// Takes the upper-cased first character of each non-empty part, so "ann", null, "lee"
        /// gives "AL"; when every part is empty it uses the first letter of userName, which must
        /// then be non-empty or Substring throws.
        /// </summary>
        public static string CreateInitials(string firstName, string middleName, string lastName, string userName)
        {
            if (!string.IsNullOrEmpty(firstName) || !string.IsNullOrEmpty(middleName) || !string.IsNullOrEmpty(lastName))
            {
                string s = "";
                if (!string.IsNullOrEmpty(firstName))
                {
                    s += firstName.Substring(0, 1).ToUpper();
                }
                if (!string.IsNullOrEmpty(middleName))
                {
                    s += middleName.Substring(0, 1).ToUpper();
                }
                if (!string.IsNullOrEmpty(lastName))
                {
                    s += lastName.Substring(0, 1).ToUpper();
                }

                return s;
            }
            else
            {
                return userName.Substring(0, 1).ToUpper();
            }

        }
        /// <summary>
        /// Joins the non-empty parts with single spaces; with none it returns the bracketed user
        /// name, prefixed by the domain and a backslash when a domain is set, for example
        /// "[CORP\alee]" or "[alee]".
        /// </summary>
        public static string CreateFullName(string firstName, string middleName, string lastName, string userName, string domain)
        {

            if (!string.IsNullOrEmpty(firstName) || !string.IsNullOrEmpty(middleName) || !string.IsNullOrEmpty(lastName))
            {
                var l = new List<string>();
                if (!string.IsNullOrEmpty(firstName))
                {
                    l.Add(firstName);
                }
                if (!string.IsNullOrEmpty(middleName))
                {
                    l.Add(middleName);
                }
                if (!string.IsNullOrEmpty(lastName))
                {
                    l.Add(lastName);
                }
                return string.Join(" ", l);
            }
            return $"[{(!string.IsNullOrEmpty(domain) ? (domain + "\\") : "")}{userName}]";
        }

        /// <summary>
        /// The same name always maps to the same color: the ASCII byte values are summed and taken
        /// modulo the palette size. For example "ab" gives 97 + 98 = 195, and 195 % 8 = 3 selects
        /// "#E68523". Characters outside ASCII are encoded as '?' and count 63 each.
        /// </summary>
        public static string CreateColor(string UserName)
        {
            if (string.IsNullOrEmpty(UserName)) { return null; }
            var total = Encoding.ASCII.GetBytes(UserName.ToArray()).Sum(x => x);
            return _palette[total % _palette.Count];
        }
    }
}
