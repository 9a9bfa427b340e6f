// Stand-in for Microsoft.AspNet.Identity.Core (ASP.NET Identity 2): the user and password
// validators a UserManager runs before it stores a user or a password.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;

namespace Microsoft.AspNet.Identity
{
    public interface IIdentityValidator<in T>
    {
        Task<IdentityResult> ValidateAsync(T item);
    }

    /// <summary>
    /// Checks the password's length and the kinds of character it must contain.
    /// </summary>
    public class PasswordValidator : IIdentityValidator<string>
    {
        public int RequiredLength { get; set; }
        public bool RequireNonLetterOrDigit { get; set; }
        public bool RequireDigit { get; set; }
        public bool RequireLowercase { get; set; }
        public bool RequireUppercase { get; set; }

        public virtual Task<IdentityResult> ValidateAsync(string item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            var errors = new List<string>();
            if (string.IsNullOrWhiteSpace(item) || item.Length < RequiredLength)
            {
                errors.Add(string.Format("Passwords must be at least {0} characters.", RequiredLength));
            }
            // The character tests here are Unicode (char.IsDigit, IsLower, IsUpper), while the
            // library's validator counts only ASCII 'a'-'z', 'A'-'Z' and '0'-'9', so 'é' meets
            // RequireLowercase here but not there.
            if (RequireNonLetterOrDigit && item.All(char.IsLetterOrDigit))
            {
                errors.Add("Passwords must have at least one non letter or digit character.");
            }
            if (RequireDigit && !item.Any(char.IsDigit))
            {
                errors.Add("Passwords must have at least one digit ('0'-'9').");
            }
            if (RequireLowercase && !item.Any(char.IsLower))
            {
                errors.Add("Passwords must have at least one lowercase ('a'-'z').");
            }
            if (RequireUppercase && !item.Any(char.IsUpper))
            {
                errors.Add("Passwords must have at least one uppercase ('A'-'Z').");
            }
            return Task.FromResult(errors.Count == 0 ? IdentityResult.Success : new IdentityResult(string.Join(" ", errors)));
        }
    }

    /// <summary>
    /// Checks that the user name is given (and, if asked, alphanumeric) and not taken, and, if
    /// asked, that the email is valid and not used by another user.
    /// </summary>
    public class UserValidator<TUser, TKey> : IIdentityValidator<TUser>
        where TUser : class, IUser<TKey>
        where TKey : IEquatable<TKey>
    {
        public UserValidator(UserManager<TUser, TKey> manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            AllowOnlyAlphanumericUserNames = true;
            Manager = manager;
        }

        public bool AllowOnlyAlphanumericUserNames { get; set; }

        public bool RequireUniqueEmail { get; set; }

        private UserManager<TUser, TKey> Manager { get; set; }

        public virtual async Task<IdentityResult> ValidateAsync(TUser item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            var errors = new List<string>();
            // The name check below accepts any Unicode letter or digit, where the library's
            // pattern allows only ASCII letters, digits, '@', '_' and '.'; so "jörg" passes here
            // and fails there.
            if (string.IsNullOrWhiteSpace(item.UserName))
            {
                errors.Add("Name cannot be null or empty.");
            }
            else if (AllowOnlyAlphanumericUserNames && !item.UserName.All(c => char.IsLetterOrDigit(c) || c == '@' || c == '_' || c == '.'))
            {
                errors.Add(string.Format("User name {0} is invalid, can only contain letters or digits.", item.UserName));
            }
            else
            {
                var owner = await Manager.FindByNameAsync(item.UserName);
                if (owner != null && !owner.Id.Equals(item.Id))
                {
                    errors.Add(string.Format("Name {0} is already taken.", item.UserName));
                }
            }
            if (RequireUniqueEmail)
            {
                var emailStore = Manager.Store as IUserEmailStore<TUser, TKey>;
                // A store without email support reads as an empty email here; the library throws
                // NotSupportedException.
                var email = emailStore == null ? null : await emailStore.GetEmailAsync(item);
                if (string.IsNullOrWhiteSpace(email))
                {
                    errors.Add("Email cannot be null or empty.");
                }
                else
                {
                    try
                    {
                        new MailAddress(email);
                        var owner = await Manager.FindByEmailAsync(email);
                        if (owner != null && !owner.Id.Equals(item.Id))
                        {
                            errors.Add(string.Format("Email '{0}' is already taken.", email));
                        }
                    }
                    catch (FormatException)
                    {
                        errors.Add(string.Format("Email '{0}' is invalid.", email));
                    }
                }
            }
            return errors.Count == 0 ? IdentityResult.Success : new IdentityResult(errors);
        }
    }

    /// <summary>
    /// The validator of users keyed by strings.
    /// </summary>
    public class UserValidator<TUser> : UserValidator<TUser, string> where TUser : class, IUser<string>
    {
        public UserValidator(UserManager<TUser, string> manager) : base(manager)
        {
        }
    }
}
