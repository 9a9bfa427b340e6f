using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Log-on form: the credentials, the account storage and domain to check them against, the
    /// captcha and the second step of a one-time-code (TOTP) log-on.
    /// </summary>
    public class LogOnModel
    {
        [Required]
        public string UserNameOrEmail { get; set; }

        [Required]
        [DataType(DataType.Password)]
        public string Password { get; set; }

        [Required]
        public string Domain { get; set; }

        public UserAccountStorageEnum SelectedStorage { get; set; }

        public bool RememberMe { get; set; }

        public string Captcha { get; set; }

        public bool ShowCaptcha { get; set; }

        public bool VerifyTOTPAuthentication { get; set; }

        public string TOTPAuthenticationCode { get; set; }

        public string hiddenUserName { get; set; }

        public string hiddenPassword { get; set; }

        public OperationMessage Result;
    }

    /// <summary>
    /// Forgotten-password form: the e-mail address the reset link goes to, and the captcha.
    /// </summary>
    public class SendPasswordModel
    {
        [Required]
        [EmailAddress]
        public string Email { get; set; }

        public string Captcha { get; set; }
    }
}
