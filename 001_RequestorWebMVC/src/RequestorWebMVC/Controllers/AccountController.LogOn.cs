/*
 * Handles the account actions for signing in, signing out, requesting a password reset link and
 * opening the user registration form. LogOn takes a posted form through these steps in order:
 * captcha checks, shaping the username for the chosen account storage, credential validation
 * through MembershipR, an optional TOTP round that spans two posts, and password policy checks for
 * SQL accounts. It then writes a forms-authentication cookie through SetAuthCookie and answers
 * with JSON holding the next url; on any failure it re-renders the _LogOnForm partial with model
 * errors. SendPasswordPost repeats LogOn's captcha checks and mails one reset link per SQL account
 * that matches an email address. LogOff reads back the user data that SetAuthCookie stored in the
 * ticket to decide whether a SAML remote logout is needed, and RegisterUser pre-fills a
 * registration form from a pending approval record and optional group parameters.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Security.Claims;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Net;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;
using Requestor.Domain.Enumerations;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;

using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Security;
using Microsoft.AspNet.Identity;
using Requestor.Application.Interfaces;
using RequestorLicense;
using System.Web.Hosting;
using System.Web.UI;

namespace RequestorWebMVC.Controllers
{
    public partial class AccountController : AccountBaseController
    {
        /// <summary>
        /// Handles the posted log-on form. Successful paths return JSON with success = true and a
        /// url for the client to navigate to. Captcha, validation and credential failures return
        /// the _LogOnForm partial with errors in ModelState, so the caller must accept both shapes.
        /// For a user with TOTP enabled, the first post that passes credentials returns the partial
        /// with VerifyTOTPAuthentication set, and only the following post with the code can finish
        /// the login.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public ActionResult LogOn(LogOnModel model, string returnUrl, string id)
        {
            // A return url containing "ExternalAccounts" is dropped, so after login the user is
            // sent to the default desktop page instead of back to that route.
            if (returnUrl != null)
            {
                if(returnUrl.Contains("ExternalAccounts"))
                {
                    returnUrl = null;
                }
            }

            // Remembers the chosen account storage for a year so the form can preselect it. This
            // runs on every post, including posts that fail.
            HttpCookie storageCookie = this.Response.Cookies["LogOnSelectedStorage"];
            storageCookie.Value = model.SelectedStorage.ToString();
            storageCookie.Expires = DateTime.Now.AddYears(1);

            if (model.SelectedStorage == UserAccountStorageEnum.LDAP)
            {
                // The domain cookie is only written when there is more than one domain controller
                // to choose between.
                if (RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Count > 1)
                {
                    HttpCookie domainCookie = this.Response.Cookies["LogOnSelectedDomain"];
                    domainCookie.Value = model.Domain;
                    domainCookie.Expires = DateTime.Now.AddYears(1);
                }
            }
            
            // Domain is only validated when LDAP is selected with several domain controllers. With
            // exactly one controller, the domain is filled in later from config.
            if ((model.SelectedStorage != UserAccountStorageEnum.LDAP)
                || RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Count == 1)
            {
                //we don't need to validate the domain textfield in case AD is not selected
                ModelState.Remove("Domain");
            }

            // Second TOTP step: the posted form carries the code, so the username comes from the
            // hidden field and the password from TempData. Peek keeps the TempData entry alive, so
            // a wrong code can be retried; it is removed only once the login completes. Validation
            // errors for these inputs are dropped because they are not posted on this step.
            if(model.VerifyTOTPAuthentication)
            {
                model.UserNameOrEmail = model.hiddenUserName;
                model.Password = TempData.Peek("LogOnTOTPPassword") as string;
                ModelState.Remove("UserNameOrEmail");
                ModelState.Remove("Password");
                ModelState.Remove("Domain");
            }

            // formIsValid collects captcha failures. usernameToServerSiteCheck is the name used
            // for the captcha, lockout and user lookups, and it can differ from what the user
            // typed.
            var formIsValid = true;
            var showCaptcha = false;
            string usernameToServerSiteCheck = null;

            //check for empty or mismatch captcha 
            if (ModelState.IsValid)
            {
                usernameToServerSiteCheck = model.UserNameOrEmail;

                if (model.SelectedStorage == UserAccountStorageEnum.SQL && RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email )
                {
                    var userOwin = UserManagers.GetUserManager(UserAccountStorageEnum.SQL).FindByEmail(model.UserNameOrEmail);
                    if (userOwin != null)
                    {
                        usernameToServerSiteCheck = userOwin.UserName;
                    }
                    else
                    {
                        usernameToServerSiteCheck = model.UserNameOrEmail + "*does*not*exists*";
                    }
                }

                // ShowCaptchaToUser both decides whether the captcha must be checked for this user
                // and reports, through showCaptcha, whether the form should display one. When it
                // returns false, no captcha is checked at all.
                if(!MembershipR.ShowCaptchaToUser(usernameToServerSiteCheck, model.Domain, model.SelectedStorage, out showCaptcha))
                {
                    //will not check captcha - is not needed
                }
                else if(RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.Requestor)
                {
                    //check for empty captcha 
                    if (TempData["AccountCaptcha"] == null || string.IsNullOrEmpty(model.Captcha))
                    {
                        ModelState.AddModelError("", ModelResources.SelfRegistrationModel.CaptchaRequired);
                        formIsValid = false;
                    }
                    //chech for mismatch captcha 
                    else if (model.Captcha != TempData["AccountCaptcha"].ToString())
                    {
                        // TempData["AccountCaptcha"] holds the expected text issued when the
                        // captcha was drawn. The comparison is exact and case-sensitive, so "AbC"
                        // against "abc" fails with the mismatch message.
                        ModelState.AddModelError("", ControllerResources.TicketsController.CaptchaMismatch);
                        formIsValid = false;
                    }
                }
                else if (RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.ReCaptchaV2CheckBox || RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.ReCaptchaV2Invisible)
                {
                    // The reCAPTCHA widget posts its token as g-recaptcha-response. A missing
                    // token and a token rejected by ValidateReCaptcha produce different messages.
                    var response = Request.Form["g-recaptcha-response"];
                    if (response == null || string.IsNullOrEmpty(response))
                    {
                        ModelState.AddModelError("", ControllerResources.AccountController.ReCaptchaRequired);
                        formIsValid = false;
                    }
                    else
                    if(!ValidateReCaptcha(response))
                    {
                        ModelState.AddModelError("", ControllerResources.AccountController.ReCaptchaInvalid);
                        formIsValid = false;
                    }

                }

                // Copied to the model so the re-rendered form shows or hides the captcha to match
                // the server's decision.
                model.ShowCaptcha = showCaptcha;

                //if Data Annotations Validation pass
                if (formIsValid)
                {
                    bool loginSuccessful = false;

                    //validate user
                    //if domain controller for validate users is set, create DomainUserName object
                    //else use username as it is

                    try
                    {
                        if (model.SelectedStorage == UserAccountStorageEnum.LDAP)
                        {
                            if(!string.IsNullOrEmpty(model.Domain) && !DomainUserName.ContainsDomain(model.UserNameOrEmail))
                            {
                                model.UserNameOrEmail = string.Format(@"{0}\{1}", model.Domain, model.UserNameOrEmail);
                            }

                            if(RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Count == 1
                            && !DomainUserName.ContainsDomain(model.UserNameOrEmail))
                            {
                                model.UserNameOrEmail = string.Format(@"{0}\{1}", RequestorConfig.
                                    loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers[0].LDAPDomain, model.UserNameOrEmail);
                            }

                            // With several controllers and still no domain in the name, no
                            // controller can be chosen, so validation stops with a message.
                            if (!DomainUserName.ContainsDomain(model.UserNameOrEmail) && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Count > 1 )
                            {
                                throw new Exception(ControllerResources.AccountController.UsernameWithDomainRequired);
                            }

                            // Exceptions thrown here are caught below, and their message is shown
                            // on the form.
                            if (!RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Any(dc => { return dc.LDAPDomain.ToLower() == DomainUserName.GetUserDomain(model.UserNameOrEmail).ToLower(); }))
                            {
                                throw new Exception(ControllerResources.AccountController.InvalidDomain); 
                            }
                        }
                        else if (model.SelectedStorage == UserAccountStorageEnum.LDAP)
                        {
                            if (!DomainUserName.ContainsDomain(model.UserNameOrEmail))
                            {
                                throw new Exception(ControllerResources.AccountController.UsernameWithDomainRequired);
                            }
                        }

                        // Email login validates the username resolved from the email. Other modes
                        // validate the typed, possibly domain-qualified name and then adopt it as
                        // the name used for the user lookup below.
                        if (model.SelectedStorage == UserAccountStorageEnum.SQL && RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email)
                        {
                            loginSuccessful = MembershipR.ValidateUser(usernameToServerSiteCheck, model.Password, model.SelectedStorage, true);
                        }
                        else
                        {
                            //we need to make log in in system so that the loginModel.UserName would have the right casing
                            loginSuccessful = MembershipR.ValidateUser(model.UserNameOrEmail, model.Password, model.SelectedStorage, true);
                            usernameToServerSiteCheck = model.UserNameOrEmail;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the domain handling or from validation, including the
                        // messages thrown above, is put on the model, logged, and returned in the
                        // form.
                        model.Result = new OperationMessage(ex);
                        Logs.AddErrorLog(ex);
                        return PartialView("~/Views/Account/_LogOnForm.cshtml", model);
                    }

                    MembershipUserR membershipUser = null;

                    // The user is looked up whether the credentials passed or not. The failed
                    // branch uses the result to report a disabled or locked-out account.
                    if (usernameToServerSiteCheck != null)
                    {
                        membershipUser = MembershipR.GetUser(new DomainUserName(usernameToServerSiteCheck), model.SelectedStorage);
                    }

                    if (loginSuccessful)
                    {
                        try
                        {
                            // A user whose customer is disabled cannot log in. A message naming
                            // the customer is added, and the form is re-rendered without a cookie.
                            var customer = _customerService.GetCustomerForUser(membershipUser.UserProviderKey);
                            if (customer != null && customer.Disabled)
                            {
                                ModelState.AddModelError("", string.Format(ControllerResources.AccountController.LoginCustomerDisabled, customer.Name));
                            }
                            else
                            {

                                // This variable is reused as the out message for both the TOTP
                                // code check and the password policy check below.
                                var TOTPAuthenticationErrorMessage = string.Empty;
                                //if TOTPAuthentication is turn on (is enable in config and user has enable TOTP authentication) then verify the TOTP code, otherwise do standard login
                                if (MultiFactorAuthenticationConfig.loadedConfig.TOTPAuthenticatorTurnOn && _multiFactorAuthenticationService.HasUserEnabledTOTPAuthentication(membershipUser.UserProviderKey))
                                {
                                    //if the TOTP code is already submited in previous step
                                    if (model.VerifyTOTPAuthentication)
                                    {
                                        // TOTP applies only when it is turned on in config and
                                        // enabled by this user. On the code step, the posted code
                                        // is checked against the user's stored encrypted secret. A
                                        // wrong code returns the form with the error, while the
                                        // TempData password stays available for another try.
                                        var encryptedSecretKeyString = _multiFactorAuthenticationService.GetTOTPAuthenticationEncryptedSecretKey(membershipUser.UserProviderKey);
                                        if (!MultiFactorAuthenticationHelper.CheckTOTPAuthenticationCode(model.TOTPAuthenticationCode, encryptedSecretKeyString, out TOTPAuthenticationErrorMessage))
                                        {
                                            //go to the login form
                                            //must add model.UserNameOrEmail and model.Password from hidden values
                                            ModelState.AddModelError("", TOTPAuthenticationErrorMessage);
                                            return PartialView("~/Views/Account/_LogOnForm.cshtml", model);
                                        }
                                    }
                                    else//if credentials are verfied for user with TOTP enable, then for security reason he cannot complete the login yet. Redirect him to TOTP code page to type the authentication code
                                    {
                                        // First pass for a TOTP user: the credentials are correct,
                                        // but no cookie is issued yet. The password is kept
                                        // server-side in TempData and hiddenPassword is cleared,
                                        // so the page only carries the username into the code
                                        // step.
                                        model.VerifyTOTPAuthentication = true;
                                        model.hiddenUserName = model.UserNameOrEmail;
                                        model.hiddenPassword = null;
                                        TempData["LogOnTOTPPassword"] = model.Password;
                                        return PartialView("~/Views/Account/_LogOnForm.cshtml", model);
                                    }
                                }

                                // SQL accounts must meet the password policy and must not be
                                // expired before a session is issued. Otherwise the client is sent
                                // to LogOnChangePassword with the reason in
                                // changePasswordModelError, and no auth cookie is set. The expiry
                                // redirect is skipped for users already flagged to change their
                                // password after login, since that case is handled below after the
                                // cookie is set.
                                if (model.SelectedStorage == UserAccountStorageEnum.SQL)
                                {
                                    if(!PasswordHelper.CheckPasswordPolicy(model.Password, membershipUser, out TOTPAuthenticationErrorMessage, careAboutChangeAfterLoggin: false, careAboutChangeAfterFails: true))
                                    {
                                        return Json(new { success = true, url = Url.Action("LogOnChangePassword", new { ru = returnUrl, username = model.UserNameOrEmail, remeberMe = model.RememberMe, changePasswordModelError = "PasswordPolicy", controller = "Account" }) });
                                    }
                                    if (!PasswordHelper.CheckPasswordExpiration(membershipUser) && !_userDetailService.HasChangePasswordAfterLogging(membershipUser.UserProviderKey))
                                    {
                                        return Json(new { success = true, url = Url.Action("LogOnChangePassword", new { ru = returnUrl, username = model.UserNameOrEmail, remeberMe = model.RememberMe, changePasswordModelError = "PasswordExpiration", controller = "Account" }) });
                                    }
                                }


                                // The stored TOTP password is discarded only once the login is
                                // certain to complete.
                                TempData.Remove("LogOnTOTPPassword");

                                // The cookie is issued before the forced-change check, so a user
                                // sent to FirstLoginMustChangePassword is already signed in.
                                AccountController.SetAuthCookie(membershipUser.UserNameWithDomain, model.RememberMe, membershipUser.UserProviderKey);

                                if (_userDetailService.HasChangePasswordAfterLogging(membershipUser.UserProviderKey))
                                { 
                                    return Json(new { success = true, url = Url.Action("FirstLoginMustChangePassword", new { ru = returnUrl, controller = "Account" }) });
                                }

                                // Only local return urls are followed. Any other url falls back to
                                // the Desktop Index action.
                                if (Url.IsLocalUrl(returnUrl))
                                {
                                    return Json(new { success = true, url = returnUrl });
                                }
                                else
                                {
                                    return Json(new { success = true, url = Url.Action("Index", "Desktop") });
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Unexpected errors after successful validation show a generic
                            // message, and execution falls through to re-render the form.
                            model.Result = new OperationMessage(ControllerResources.AccountController.SomeErrorOccured, MessageType.Error);
                            Logs.AddErrorLog(ex);
                        }
                    }
                    else
                        //invalid login
                    {
                        try
                        {
                            bool somethingWasWrong = false;
                            // For a known user, the disabled and locked-out states each add their
                            // own message. For an unknown user, only lockout by name, domain and
                            // storage is checked. Any of these messages replaces the generic
                            // failure text and hides the captcha.
                            if (membershipUser != null)
                            {
                                var user = membershipUser.User;

                                if (!user.IsApproved)
                                {
                                    ModelState.AddModelError("", ControllerResources.AccountController.LoginAccountDisabled);
                                    somethingWasWrong = true;
                                }

                                if (MembershipR.IsLockedOut(user))
                                {
                                    ModelState.AddModelError("", ControllerResources.AccountController.LoginAccountLockedOut);
                                    somethingWasWrong = true;
                                }

                            }
                            else if (MembershipR.IsLockedOut(usernameToServerSiteCheck, model.Domain, model.SelectedStorage))
                            {
                                ModelState.AddModelError("", ControllerResources.AccountController.LoginAccountLockedOut);
                                somethingWasWrong = true;
                            }

                            if (!somethingWasWrong)
                            {
                                // Email login uses a separate failure message resource from
                                // username login.
                                if (model.SelectedStorage == UserAccountStorageEnum.SQL && RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.Email)
                                {
                                    ModelState.AddModelError("", ControllerResources.AccountController.LoginEmailFailed);
                                }
                                else
                                {
                                    ModelState.AddModelError("", ControllerResources.AccountController.LoginFailed);
                                }
                            }
                            else
                            {
                                model.ShowCaptcha = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            model.Result = new OperationMessage(ControllerResources.AccountController.SomeErrorOccured, MessageType.Error);
                            // Only a generic message reaches the page; the full exception text
                            // goes to the log.
                            Logs.AddErrorLog(string.Format("Error in logon part 2: {0}", ex.ToString()));
                        }
                    }

                }
            }

            //captcha will be never prefilled
            model.Captcha = "";

            return PartialView("~/Views/Account/_LogOnForm.cshtml", model);
        }


        /// <summary>
        /// Verifies a reCAPTCHA token with the siteverify endpoint, using the configured secret
        /// key, and returns the "success" flag from the JSON reply. Network and parse failures
        /// surface as exceptions instead of a false result.
        /// </summary>
        public static bool ValidateReCaptcha(string captchaResponse)
        {
            var result = false;
            var secretKey = RequestorConfig.loadedConfig.Captcha.SecretKey;

            var webRequest = (HttpWebRequest)WebRequest.Create(string.Format("https://www.google.com/recaptcha/api/siteverify?secret={0}&response={1}", secretKey, captchaResponse));

            using (var webResponse = webRequest.GetResponse())
            using (var sreader = new StreamReader(webResponse.GetResponseStream()))
            {
                var responseBodyString = sreader.ReadToEnd();
                var JObject = Newtonsoft.Json.Linq.JObject.Parse(responseBodyString);
                // Value<bool> reads only the "success" property; other fields in the reply, such
                // as error codes, are ignored.
                var success = JObject.Value<bool>("success");

                result = success;
            }

            return result;
        }


        /// <summary>
        /// Builds a standard forms-authentication cookie, then swaps its ticket for one that
        /// carries user data from UserIdentityHelper built from the provider key and the SAML flag.
        /// Version, name, dates, persistence and path are kept. The ticket has to be decrypted,
        /// rebuilt and re-encrypted because a FormsAuthenticationTicket cannot be changed after
        /// creation. LogOff reads this user data back to detect a SAML login.
        /// </summary>
        public static void SetAuthCookie(string userName, bool createPersistentCookie, string userProviderKey, bool isSAML = false)
        {
            var cookie = FormsAuthentication.GetAuthCookie(userName, createPersistentCookie);
            FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(cookie.Value);

            FormsAuthenticationTicket newTicket = new FormsAuthenticationTicket(
                                                    ticket.Version,
                                                    ticket.Name,
                                                    ticket.IssueDate,
                                                    ticket.Expiration,
                                                    ticket.IsPersistent,
                                                    UserIdentityHelper.GetUserData(userProviderKey, isSAML),
                                                    ticket.CookiePath);

            var encTicket = FormsAuthentication.Encrypt(newTicket);
            cookie.Value = encTicket;

            // Writes through HttpContext.Current rather than a controller's Response, so this
            // static method can be called from anywhere but needs an active request.
            System.Web.HttpContext.Current.Response.Cookies.Add(cookie);
        }


        /// <summary>
        /// The ticket is decrypted before SignOut so its user data can still be read. Only a SAML
        /// login yields a provider key. When such a key exists and a remote logout URL is
        /// configured, control passes to the SAML Logout action; otherwise the user goes to the
        /// home page. A non-empty instanceIdToken also unregisters that web client instance.
        /// </summary>
        public ActionResult LogOff(string instanceIdToken)
        {
            var authCookie = System.Web.HttpContext.Current.Request.Cookies[FormsAuthentication.FormsCookieName];
            string userProviderKey = string.Empty;
            if (authCookie != null)
            {
                var ticket = FormsAuthentication.Decrypt(authCookie.Value);
                if(UserIdentityHelper.IsLoggedWithSAML(ticket.UserData))
                {
                    userProviderKey = UserIdentityHelper.GetUserProviderKey(ticket.UserData);
                }
            }
            FormsAuthentication.SignOut();
            if (!string.IsNullOrEmpty(instanceIdToken))
            {
                _clientInstanceService.UnregisterClientInstance(instanceIdToken, ClientInstancePlatformEnum.Web);
            }

            if (!string.IsNullOrEmpty(userProviderKey) && !string.IsNullOrEmpty(Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLRemoteLogoutURL))
            {
                return RedirectToAction("Logout", "SingleSignOnSAML", new { logoutResourceKey = "ExternalAccounts", userProviderKey = userProviderKey });
            }

            return RedirectToAction("Index", "Home");
        }



        /// <summary>
        /// Sends password reset links. Captcha errors are added to ModelState, so they block the
        /// request together with model validation. Handled outcomes return JSON, while validation
        /// errors re-render the _SendPassword partial.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public ActionResult SendPasswordPost(SendPasswordModel model)
        {
            if (RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.Requestor)
            {
                //check for empty captcha 
                if (TempData["AccountCaptcha"] == null || string.IsNullOrEmpty(model.Captcha))
                {
                    ModelState.AddModelError("", ModelResources.SelfRegistrationModel.CaptchaRequired);
                }
                //chech for mismatch captcha 
                else if (model.Captcha != TempData["AccountCaptcha"].ToString())
                {
                    ModelState.AddModelError("", ControllerResources.TicketsController.CaptchaMismatch);
                }
            }
            else if (RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.ReCaptchaV2CheckBox || RequestorConfig.loadedConfig.Captcha.Type == CaptchaTypeEnum.ReCaptchaV2Invisible)
            {
                var response = Request.Form["g-recaptcha-response"];
                if (response == null || string.IsNullOrEmpty(response))
                {
                    ModelState.AddModelError("", ControllerResources.AccountController.ReCaptchaRequired);
                }
                else
                if (!ValidateReCaptcha(response))
                {
                    ModelState.AddModelError("", ControllerResources.AccountController.ReCaptchaInvalid);
                }

            }

            //if Data Annotations Validation pass
            if (ModelState.IsValid)
            {
                try
                {
                    // Only SQL storage is searched by email. Several accounts can share one
                    // address; each gets its own reset key and email. When there is more than one,
                    // the subject names the account, for example " (ann)" and " (ann2)" for two
                    // accounts.
                    var users = MembershipR.GetUsersByEmail(model.Email, UserAccountStorageEnum.SQL);

                    // An address with no accounts adds an error to ModelState, and the form is
                    // re-rendered.
                    if (users != null && users.Any())
                    {
                        int count = 0;

                        foreach (var u in users)
                        {
                            // The generated key becomes the last path segment of the
                            // Account/ResetPassword link, which is built on the configured
                            // BaseUrl.
                            string key = MembershipR.GenerateKeyForChangePassword(u);

                            EmailTo to = new EmailTo
                            {
                                EmailAddress = model.Email,
                            };

                            {
                                var email = new Email();
                                email.FromAddress = RequestorConfig.loadedConfig.EmailFromAddress;
                                email.FromFriendlyName = RequestorConfig.loadedConfig.EmailFromFriendlyName;
                                email.Subject = Languages.GetText("EmailOthers", "LinkPasswordSubject") + (users.Count > 1 ? " ("+u.UserName+")" : "");
                                // The localized body is expected to contain %LINK%, which is
                                // replaced by an HTML anchor; that is why Html is set to true.
                                email.Body = Languages.GetText("EmailOthers", "LinkPasswordBody")
                                    .Replace("%LINK%", "<a href=\"" + RequestorConfig.loadedConfig.BaseUrl + "/Account/ResetPassword/" + key + "\" >" + Languages.GetText("EmailOthers", "ClickHere") + "</a>");
                                email.Html = true;
                                email.To = new EmailTo[] { to }; ;


                                try
                                {
                                    string errorEmailAddress = null;
                                    // After each successful send, success and warning messages are
                                    // queued and the current session is signed out. Only
                                    // exceptions are counted as failures; a false return adds no
                                    // message.
                                    if (EmailCore.SendEmail(out errorEmailAddress, email))
                                    {
                                        SharedStuff.ShowMessage(this, string.Format(ControllerResources.AccountController.PasswordLinkSuccess, model.Email), MessageType.Success);
                                        SharedStuff.ShowMessage(this, ControllerResources.AccountController.SendPasswordWarning, MessageType.Information);

                                        //log out logged user
                                        FormsAuthentication.SignOut();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // count tallies emails whose sending threw. A single failure
                                    // among several accounts turns the whole answer into the error
                                    // message.
                                    count++;
                                    Logs.AddErrorLog("SendPassword Exception: " + ex.Message);
                                }
                            }
                        }

                        // Any failed email returns a fixed error message in JSON. Otherwise the
                        // client is directed to the SupportCentre LogOn action.
                        if (count > 0)
                        {
                            return Json(new { success = true, msg = new OperationMessage("Nepodařilo se odeslat", MessageType.Error) });
                        }

                        return Json(new { success = true, url = Url.Action("LogOn", "SupportCentre") });

                    }
                    else
                        ModelState.AddModelError("", string.Format(ControllerResources.AccountController.SendPasswordWrongEmail, model.Email));
                }
                catch (Exception ex)
                {
                    Logs.AddErrorLog("SendPassword Exception: " + ex.Message);
                    // Both outcomes carry success = true; they differ in whether msg or url is
                    // present.
                    return Json(new { success = true, msg = new OperationMessage(ControllerResources.AccountController.SomeErrorOccured, MessageType.Error) });
                }
            }

            model.Captcha = "";

            return PartialView("~/Views/Account/_SendPassword.cshtml", model);
        }

        /// <summary>
        /// Restricted to the Administrator and Operator roles. Builds an empty registration form
        /// from settings. When approveId names a user awaiting approval, the form is pre-filled
        /// from that record; an unknown id leaves it empty.
        /// </summary>
        [ExtendedAuthorize(Roles = "Administrator, Operator")]
        public ActionResult RegisterUser(int? approveId, int? internalgroup, int? operatorgroup)
        {
            var model = new RegisterUserModel();
            model.FillRegisterUserModel(false);
            if (approveId.HasValue)
            {
                var awaitingUser = _userDetailService.GetUserAwaitingForApproval(approveId.Value);
                if (awaitingUser != null)
                {
                    model.ApproveId = approveId;
                    // The pending record stores its field values as XML of a List<UserFieldModel>.
                    // Each value is copied onto the form field with the same Id, and values whose
                    // Id is not on the form are skipped.
                    var xs = new XmlSerializer(typeof(List<UserFieldModel>));
                    using (TextReader reader = new StringReader(awaitingUser.Fields))
                    {
                        foreach (var field in (List<UserFieldModel>)xs.Deserialize(reader))
                        {
                            var fieldM = model.Fields.FirstOrDefault(fr => fr.Id == field.Id);
                            if (fieldM != null)
                            {
                                fieldM.BoolValue = field.BoolValue;
                                fieldM.DateValue = field.DateValue;
                                fieldM.LongValue = field.LongValue;
                                fieldM.StringValue = field.StringValue;
                                fieldM.StringValues = field.StringValues;
                                fieldM.TimeZoneValue = field.TimeZoneValue;
                                fieldM.SelectedItem = field.SelectedItem;
                            }
                        }
                        // Role and language come from the pending record's own properties, not
                        // from the serialized fields, and they override any values copied above.
                        var roleField = model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Role);
                        if (roleField != null)
                        {
                            roleField.SelectedItem = (int)awaitingUser.Role;
                        }
                        var langField = model.Fields.FirstOrDefault(fr => fr.FieldType == UserFieldTypeEnum.Language);
                        if (langField != null)
                        {
                            langField.SelectedItem = (int)awaitingUser.Language;
                        }
                    }
                    // Only the first customer of the pending user is kept; the value is null when
                    // there is none.
                    model.CustomerId = awaitingUser.Customers.Select(x => (int?)x.CustomerId).FirstOrDefault();
                    model.InternalGroupIds = awaitingUser.InternalGroups.Select(x => x.Id).ToList();
                }
            }
            // The group parameters are applied after the approval data, so they replace its
            // internal groups and set the role to Approver or Operator. When both are given,
            // operatorgroup wins the role.
            // A form without the role field (hidden by the settings) keeps no role to set.
            if (internalgroup.HasValue)
            {
                model.InternalGroupIds = new List<int> { internalgroup.Value };
                // The Any check ensures FirstOrDefault finds the role field before SelectedItem is
                // set.
                if (model.Fields.Any(x => x.FieldType == UserFieldTypeEnum.Role))
                    model.Fields.FirstOrDefault(x => x.FieldType == UserFieldTypeEnum.Role).SelectedItem = (int)Requestor.Application.Core.Roles.RolesEnum.SmartUser;
            }

            if (operatorgroup.HasValue)
            {
                model.OperatorGroupIds = new List<int> { operatorgroup.Value };
                if (model.Fields.Any(x => x.FieldType == UserFieldTypeEnum.Role))
                    model.Fields.FirstOrDefault(x => x.FieldType == UserFieldTypeEnum.Role).SelectedItem = (int)Requestor.Application.Core.Roles.RolesEnum.Operator;
            }


            return View(model);
        }

      

    }
}
