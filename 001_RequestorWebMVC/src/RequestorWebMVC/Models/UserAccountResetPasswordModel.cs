using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Password reset of a user by an administrator or operator (Account/_UserAccount_ResetPassword):
    /// the user and the language of the e-mail with the new password.
    /// </summary>
    public class UserAccountResetPasswordModel
    {
        public string UserProviderKey { get; set; }

        public LanguageEnum Language { get; set; }
    }
}
