using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Models.Attributes
{
    /// <summary>
    /// Validates a password against the password policy (PasswordHelper); with CheckPasswordHistory
    /// the signed-in user's last passwords are checked too.
    /// </summary>
    public class PasswordAttribute : ValidationAttribute
    {
        public bool CheckPasswordHistory { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string password = value as string;
            if (string.IsNullOrEmpty(password))
                return ValidationResult.Success;

            var user = CheckPasswordHistory ? Requestor.Application.Core.Users.MembershipR.GetUser() : null;
            string error;
            if (PasswordHelper.CheckPasswordPolicy(password, user, out error, CheckPasswordHistory, true))
                return ValidationResult.Success;
            return new ValidationResult(error);
        }
    }
}
