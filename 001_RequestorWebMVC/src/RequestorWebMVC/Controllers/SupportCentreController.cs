using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Security;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The public sign-in pages the routes of Global.asax point at: LogOn/ shows the sign-in form,
    /// which posts to Account/LogOn, and Account/LogOnChangePassword is where Account/LogOn sends a
    /// database user whose password breaks the password policy or has expired; the new password is
    /// set there and the user is then signed in. The other pages these routes name have no action
    /// here.
    /// </summary>
    public class SupportCentreController : Controller
    {
        [AllowAnonymous]
        public ActionResult LogOnDefault()
        {
            // The storage chosen last time, kept in a cookie by Account/LogOn, is preselected.
            UserAccountStorageEnum storage;
            System.Web.HttpCookie storageCookie = Request.Cookies["LogOnSelectedStorage"];
            if (storageCookie == null || !System.Enum.TryParse(storageCookie.Value, out storage))
            {
                storage = RequestorConfig.loadedConfig.AuthentificationModules.Sql.Active ? UserAccountStorageEnum.SQL : UserAccountStorageEnum.LDAP;
            }
            return View(new LogOnModel { SelectedStorage = storage });
        }

        [AllowAnonymous]
        public ActionResult LogOnChangePassword(string changePasswordModelError)
        {
            ViewBag.ChangePasswordModelError = changePasswordModelError;
            return View(new UserAccountChangePasswordModel());
        }

        [HttpPost]
        [AllowAnonymous]
        public ActionResult LogOnChangePassword(UserAccountChangePasswordModel model, string ru, string username, bool remeberMe = false)
        {
            if (ModelState.IsValid)
            {
                if (RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email)
                {
                    // In e-mail mode Account/LogOn passes the address that was typed.
                    var userOwin = UserManagers.GetUserManager(UserAccountStorageEnum.SQL).FindByEmail(username);
                    username = userOwin != null ? userOwin.UserName : username;
                }

                if (model.NewPassword != model.ConfirmPassword)
                {
                    ModelState.AddModelError("", ControllerResources.AccountController.PasswordsDoNotMatch);
                }
                else if (!MembershipR.ValidateUser(username, model.CurrentPassword, UserAccountStorageEnum.SQL, true))
                {
                    ModelState.AddModelError("", ControllerResources.AccountController.CurrentPasswordIsNotValid);
                }
                else
                {
                    MembershipUserR user = MembershipR.GetUser(new DomainUserName(username), UserAccountStorageEnum.SQL);
                    string error;
                    if (!PasswordHelper.CheckPasswordPolicy(model.NewPassword, user, out error, true, true))
                    {
                        ModelState.AddModelError("", error);
                    }
                    else if ((user.User.GetUserManager() as SQLUserManager).ResetPassword(user.User, model.NewPassword).Succeeded)
                    {
                        AccountController.SetAuthCookie(user.UserNameWithDomain, remeberMe, user.UserProviderKey);
                        if (Url.IsLocalUrl(ru))
                        {
                            return Redirect(ru);
                        }
                        return RedirectToAction("Index", "Desktop");
                    }
                    else
                    {
                        ModelState.AddModelError("", ControllerResources.AccountController.PasswordChangeFailed);
                    }
                }
            }

            return View(model);
        }

        /// <summary>
        /// The support centre's sign-in (route SignIn/), where Account sends a user whose new password was
        /// e-mailed: the sign-in page.
        /// </summary>
        [AllowAnonymous]
        public ActionResult LogOn()
        {
            return RedirectToAction("LogOnDefault");
        }

        /// <summary>
        /// Account/ResetPassword/{key}: the link of the e-mail that Account/SendPasswordPost sends. While the
        /// link is valid a new password is set for its user, who then signs in.
        /// </summary>
        [AllowAnonymous]
        public ActionResult ResetPassword(string id)
        {
            return View(new UserAccountChangePasswordModel());
        }

        [HttpPost]
        [AllowAnonymous]
        public ActionResult ResetPassword(string id, UserAccountChangePasswordModel model)
        {
            ModelState.Remove("CurrentPassword");
            var userDetailService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IUserDetailService>();
            var link = userDetailService.GetChangePasswordEmailLink(id);
            if (link == null || link.DateEndValidityUTC < System.DateTime.UtcNow)
            {
                ModelState.AddModelError("", "The link is not valid.");
            }
            else if (ModelState.IsValid)
            {
                MembershipUserR user = MembershipR.GetUser(new DomainUserName(link.Username), UserAccountStorageEnum.SQL);
                string error;
                if (model.NewPassword != model.ConfirmPassword)
                {
                    ModelState.AddModelError("", ControllerResources.AccountController.PasswordsDoNotMatch);
                }
                else if (!PasswordHelper.CheckPasswordPolicy(model.NewPassword, user, out error, true, true))
                {
                    ModelState.AddModelError("", error);
                }
                else if ((user.User.GetUserManager() as SQLUserManager).ResetPassword(user.User, model.NewPassword).Succeeded)
                {
                    userDetailService.DeleteChangePasswordEmailLink(id);
                    return RedirectToAction("LogOnDefault");
                }
                else
                {
                    ModelState.AddModelError("", ControllerResources.AccountController.PasswordChangeFailed);
                }
            }
            return View(model);
        }

        /// <summary>
        /// Account/EmailVerification/{key}: the link of the e-mail that Account/SendEmailVerification sends. The
        /// address it was sent to is marked as confirmed on its user (the primary or a secondary address).
        /// </summary>
        [AllowAnonymous]
        public ActionResult EmailVerification(string id)
        {
            System.Guid key;
            var userDetailService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IUserDetailService>();
            var awaiting = System.Guid.TryParse(id, out key) ? userDetailService.UserAwaitingForEmailVerificationQuery().FirstOrDefault(x => x.Key == key) : null;
            MembershipUserR user = awaiting != null ? MembershipR.GetUserByUserProviderKey(awaiting.UserProviderKey) : null;
            if (user == null)
            {
                SharedStuff.ShowMessage(this, "The link is not valid.", Requestor.Domain.Model.OperationMessages.MessageType.Error);
                return RedirectToAction("LogOnDefault");
            }
            if (string.Equals(user.User.Email, awaiting.Email, System.StringComparison.OrdinalIgnoreCase))
            {
                user.User.EmailConfirmed = true;
            }
            foreach (var secondaryEmail in user.User.SecondaryEmails)
            {
                if (string.Equals(secondaryEmail.Email, awaiting.Email, System.StringComparison.OrdinalIgnoreCase))
                {
                    secondaryEmail.EmailConfirmed = true;
                }
            }
            UserManagers.GetUserManager(user.User.AccountStorage).Update(user.User);
            MembershipR.RefreshUserByUserProviderKey(user.UserProviderKey);
            SharedStuff.ShowMessage(this, "The e-mail address " + awaiting.Email + " is verified.", Requestor.Domain.Model.OperationMessages.MessageType.Success);
            return RedirectToAction("LogOnDefault");
        }
    }
}
