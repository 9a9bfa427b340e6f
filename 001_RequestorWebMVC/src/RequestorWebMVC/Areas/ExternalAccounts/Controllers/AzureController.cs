/*
 * Starts and ends Azure Active Directory sign-in through the OWIN OpenID Connect middleware; both
 * actions return nothing and leave the response to that middleware.
 */
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OpenIdConnect;
using RequestorWebMVC.Controllers;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core;

namespace RequestorWebMVC.Areas.ExternalAccounts.Controllers
{
    public class AzureController : Controller
    {

        [AllowAnonymous]
        public void SignIn()
        {
            // Send an OpenID Connect sign-in request.
            if (!Request.IsAuthenticated)
            {
                // Without this, forms authentication would turn the challenge's 401 into its own
                // login-page redirect before OpenID Connect could redirect to Azure.
                Response.SuppressFormsAuthenticationRedirect = true;
                // After sign-in the provider sends the user to the URL set in configuration; a
                // request that is already authenticated gets an empty response.
                HttpContext.GetOwinContext().Authentication.Challenge(
                    new AuthenticationProperties { RedirectUri = Requestor.Application.Core.Config.RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Url },
                    OpenIdConnectAuthenticationDefaults.AuthenticationType);
            }
        }

        [AllowAnonymous]
        public void SignOut()
        {
            // Ends both the OpenID Connect session and the local cookie session.
            HttpContext.GetOwinContext().Authentication.SignOut(
                OpenIdConnectAuthenticationDefaults.AuthenticationType,
                CookieAuthenticationDefaults.AuthenticationType);
        }
    }
}
