using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Rename of a user account by an administrator: the current user name and the new one.
    /// </summary>
    public class UserAccountChangeUserNameModel
    {
        public string UserProviderKey { get; set; }

        public string UserName { get; set; }

        [Required]
        public string NewUserName { get; set; }
    }
}
