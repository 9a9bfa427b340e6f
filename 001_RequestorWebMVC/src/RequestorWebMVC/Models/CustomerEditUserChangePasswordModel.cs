/*
 * Carries a new password for a user identified by provider key.
 */
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using ModelResources;

namespace RequestorWebMVC.Models
{
    public class CustomerEditUserChangePasswordModel
    {
        public string UserProviderKey { get; set; }
        /// <summary>
        /// Required fails validation when the password is empty. AllowHtml lets markup-like
        /// characters through request validation.
        /// </summary>
        [Required]
        [AllowHtml]
        [Display(Name = "EditUserChangePasswordPassword", ResourceType = typeof(CustomerModels))]
        public string Password { get; set; }
    }
}
