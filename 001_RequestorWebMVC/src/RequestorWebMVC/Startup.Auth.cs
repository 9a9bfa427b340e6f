/*
 * Sets up Azure AD sign-in through OpenID Connect, but only when a configuration is loaded and its
 * Azure AD module is active. Sign-ins are issued as cookie authentication, and the redirect URIs
 * come from the host part of the configured base URL. The notifications decide what happens at
 * each stage. A failed authentication sends non-API requests to the login or error page. A
 * validated token is matched to a stored user by e-mail. A redirect to the identity provider is
 * cancelled when the response asks for it through a Suppress-Redirect header.
 */
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;
using Microsoft.Owin.Security.OpenIdConnect;
using Owin;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Microsoft.Owin.Security.Notifications;
using System.DirectoryServices.AccountManagement;
using Microsoft.AspNet.Identity;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Net.NetworkInformation;
using System.DirectoryServices.ActiveDirectory;
using System.Security.Claims;
using System.Security.Principal;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Log;
using System.Web;
using RequestorWebMVC.Controllers;
using Requestor.Application.Core.Config;

namespace RequestorWebMVC
{
	public partial class Startup
	{
		public void ConfigureAuth(IAppBuilder app)
		{
#pragma warning disable CA1416 // disable the plattorm compatibility warning. THis has no impact here, because is an ADO login.
			if (
				RequestorConfig.loadedConfig != null
				&&
				RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Active == true)
			{
				// AADInstance is used as a composite format string, and the Tenant value fills its
				// {0} placeholder.
				string Authority = string.Format(
					CultureInfo.InvariantCulture,
					RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.AADInstance,
					RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.Tenant
					);
				//Pfade in baseURL löschen:
				// https://stackoverflow.com/a/71276928/11988874
				UriBuilder uriBuilder = new UriBuilder(RequestorConfig.loadedConfig.BaseUrl);
				uriBuilder.Path = "";
				Uri srv_BaseUri = new Uri(uriBuilder.ToString());
				app.SetDefaultSignInAsAuthenticationType(CookieAuthenticationDefaults.AuthenticationType);
				app.UseOpenIdConnectAuthentication(new OpenIdConnectAuthenticationOptions
				{
					ClientId = RequestorConfig.loadedConfig.AuthentificationModules.AzureActiveDirectory.ApplicationId,
					Authority = Authority,
					PostLogoutRedirectUri = srv_BaseUri.ToString().TrimEnd('/'),
					RedirectUri = srv_BaseUri.ToString().TrimEnd('/'),
					Notifications = new OpenIdConnectAuthenticationNotifications
					{
						AuthenticationFailed = context =>
						{
							//if authentication failed redirect user to erro controller
							if (!IsApiRequest(context.OwinContext.Request))
							{
								context.HandleResponse();
								// An exact match on this message goes back to the login page. Any
								// other message is escaped and passed to the error page.
								if (context.Exception.Message == "OICE_20004")
								{
									context.Response.Redirect("~/Account/Login");
								}
								else
								{
									context.Response.Redirect("~/Error/Index?message=" + Uri.EscapeDataString(context.Exception.Message ?? string.Empty));
								}
							}

							return Task.FromResult(0);
						},
						SecurityTokenValidated = context =>
						{
							// The identity's Name is treated as the e-mail address for the SQL
							// user lookup.
							ClaimsIdentity cp = context.AuthenticationTicket.Identity;
							UserManager<User> userMgr = UserManagers.GetUserManager(UserAccountStorageEnum.SQL);
							User userObject = (userMgr.FindByEmail(cp.Name));

							string loginCtxError = null;
							if (userObject != null)
							{
								// Only approved accounts receive the auth cookie. An unapproved or
								// unknown account instead gets an error message stored for the
								// next request.
								if (userObject.IsApproved == true)
								{
									AccountController.SetAuthCookie(userObject.UserName, false, userObject.Id, false);
								}
								else
								{
									// Account is deaktiviert!
									loginCtxError = ControllerResources.AccountController.LoginAccountDisabled;
								}
							}
							else
							{
								// N account
								loginCtxError = string.Format(CultureInfo.InvariantCulture, "An user account with the e-mail address {0} does not exist.", cp.Name);
							}

							// Führe Logout aus.
							if (loginCtxError != null)
							{
								// Setze Meldung
								var tempData = HttpContext.Current.Session[AccountController.TempDataKey] as Dictionary<string, object>;
								// The session temp-data dictionary is created when absent. Add
								// throws if an error entry is already stored under that key.
								if (tempData == null)
									tempData = new Dictionary<string, object>();

								tempData.Add(AccountController.TempDataErrorKey, loginCtxError);
								HttpContext.Current.Session[AccountController.TempDataKey] = tempData;

								HttpContext.Current.Server.ClearError();
							}

							return Task.FromResult(0);
						},
						RedirectToIdentityProvider = context =>
						{
							IOwinResponse response = context.Response;
							// Handling the response here skips the identity-provider redirect, so
							// the caller receives the response without being sent to the sign-in
							// page.
							if (IsApiSuppressRedirect(context.Response))
							{
								context.HandleResponse();
							}

							return Task.FromResult(0);
						}
					}
				});
			}


#pragma warning restore CA1416
			}

		private static bool IsApiRequest(IOwinRequest request)
		{
			// Resolving against the application root means an app hosted at "/app" checks for
			// "/app/api/".
			string apiPath = System.Web.VirtualPathUtility.ToAbsolute("~/api/");
			return request.Uri.LocalPath.StartsWith(apiPath);
		}

		private static bool IsApiSuppressRedirect(IOwinResponse response)
		{
			IHeaderDictionary headers = response.Headers;
			// Missing headers, a missing key or an unparsable value all return false.
			// bool.TryParse accepts "true" in any letter case.
			if (headers == null)
			{
				return false;
			}

			if (!headers.ContainsKey("Suppress-Redirect"))
			{
				return false;
			}

			bool isSuppressed;
			if (!bool.TryParse(headers["Suppress-Redirect"], out isSuppressed))
			{
				return false;
			}

			return isSuppressed;
		}
	}
}
