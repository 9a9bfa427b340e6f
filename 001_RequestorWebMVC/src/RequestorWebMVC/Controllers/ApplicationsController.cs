/*
 * Connects the application to Salesforce and stores Galsabex connection settings, keeping all
 * state in the shared ExternalServicesConfig.loadedConfig object and persisting each change with
 * Save(). Administrators first store the connected-app key and secret, then LoginSalesForce sends
 * the browser to the authorization endpoint, and CallbackSalesForce trades the returned code for
 * tokens and marks the integration active. While it is active, CustomerSalesForce and
 * TableSalesForce refresh the access token and save it. They then query Contacts and Leads by a
 * user's email and Accounts by customer name, using the column lists chosen in SettingsSalesForce.
 * The results are rendered into a partial view.
 */
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using Salesforce.Common;
using Salesforce.Common.Models;
using Salesforce.Force;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System;

namespace RequestorWebMVC.Controllers
{
	/// <summary>
	/// Actions without their own attribute, namely CustomerSalesForce and TableSalesForce, carry
	/// only this Administrator-or-Operator requirement.
	/// </summary>
	[ExtendedAuthorize(Roles = "Administrator,Operator")]
	public class ApplicationsController : Controller
	{
		// GET: Applications
		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult Index()
		{
			return View();
		}

		#region SalesForce
		/// <summary>
		/// Read from config when the controller instance is created, so a change saved during this
		/// request is not reflected in these fields.
		/// </summary>
		readonly string salesForceAuthorizationEndpointUrl = ExternalServicesConfig.loadedConfig.SalesForce.AuthorizationEndpointUrl;
		/// <summary>
		/// The same callback URL is sent by LoginSalesForce and CallbackSalesForce, since the OAuth
		/// code exchange needs the redirect URI to match the one used for authorization.
		/// </summary>
		readonly string callbackUrl = ExternalServicesConfig.loadedConfig.SalesForce.CallbackUrl;

		/// <summary>
		/// Backslashes are doubled before quotes are escaped, otherwise the backslash added before
		/// a quote would itself be doubled; O'Brien becomes O\'Brien and a\b becomes a\\b. A null
		/// value throws, so callers check for null or empty first.
		/// </summary>
		private static string EscapeSoql(string value)
		{
			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult LogOutSalesForce()
		{
			// Only the Active flag is cleared; stored tokens stay in config, but the two query
			// actions return an empty model while Active is false.
			ExternalServicesConfig.loadedConfig.SalesForce.Active = false;
			ExternalServicesConfig.loadedConfig.Save();
			return RedirectToAction("Index");
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult LoginSalesForce()
		{
			// Uses the stored Key, so SaveKeySalesForce must have run first; the callback URL is
			// URL-encoded because it travels as a query parameter.
			var url = Salesforce.Common.Common.FormatAuthUrl(salesForceAuthorizationEndpointUrl,
							ResponseTypes.Code,
							ExternalServicesConfig.loadedConfig.SalesForce.Key,
							HttpUtility.UrlEncode(callbackUrl));
			return Redirect(url);
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		[HttpPost]
		public JsonResult SaveKeySalesForce(string key, string secret)
		{
			// Both values are stored as given, with no check against Salesforce, and the method
			// always answers true.
			ExternalServicesConfig.loadedConfig.SalesForce.Key = key;
			ExternalServicesConfig.loadedConfig.SalesForce.Secret = secret;
			ExternalServicesConfig.loadedConfig.Save();
			return Json(true);
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult SettingsSalesForce()
		{
			SettingsSalesForceModel model = new SettingsSalesForceModel();
			// Prefills the form with the currently saved column lists.
			model.SelectedAccountColumns = ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns;
			model.SelectedContactColumns = ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns;
			model.SelectedLeadColumns = ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns;
			return View(model);
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		[HttpPost]
		public ActionResult SettingsSalesForce(SettingsSalesForceModel model)
		{
			// The lists replace the saved ones wholesale; a null or empty list makes the query
			// actions skip that object.
			ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns = model.SelectedAccountColumns;
			ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns = model.SelectedContactColumns;
			ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns = model.SelectedLeadColumns;
			ExternalServicesConfig.loadedConfig.Save();
			return RedirectToAction("Index");
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public async Task<ActionResult> CallbackSalesForce(string display, string code)
		{
			// This sets the protocol for the whole process's ServicePointManager connections, not
			// just this request.
			ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
			var auth = new AuthenticationClient();
			// Exchanges the authorization code from the redirect for access and refresh tokens,
			// using the key and secret saved earlier.
			await auth.WebServerAsync(
				ExternalServicesConfig.loadedConfig.SalesForce.Key,
				ExternalServicesConfig.loadedConfig.SalesForce.Secret,
				callbackUrl,
				code);
			var client = new ForceClient(
	auth.InstanceUrl,
	auth.AccessToken,
	auth.ApiVersion);
			ExternalServicesConfig.loadedConfig.SalesForce.ApiVersion = auth.ApiVersion;
			ExternalServicesConfig.loadedConfig.SalesForce.AccessToken = auth.AccessToken;
			ExternalServicesConfig.loadedConfig.SalesForce.InstanceUrl = auth.InstanceUrl;
			// The refresh token stored here is what the query actions use on every later call.
			ExternalServicesConfig.loadedConfig.SalesForce.RefreshToken = auth.RefreshToken;
			ExternalServicesConfig.loadedConfig.SalesForce.Active = true;
			ExternalServicesConfig.loadedConfig.Save();
			return RedirectToAction("Index");
		}

		/// <summary>
		/// Request validation is off so customer names containing characters such as &lt; or &amp;
		/// reach the action.
		/// </summary>
		[ValidateInput(false)]
		public async Task<PartialViewResult> CustomerSalesForce(string userProviderKey, string customerName)
		{
			// An unknown key yields a null email, which skips the Contact and Lead queries below.
			var userEmail = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(userProviderKey)?.Email;
			TableSalesForceModel model = new TableSalesForceModel();
			if (!ExternalServicesConfig.loadedConfig.SalesForce.Active)
			{
				return PartialView("_CustomerSalesForce", model);
			}

			var auth = new AuthenticationClient();
			// Every call while active refreshes the access token and saves config, so a revoked
			// refresh token makes this throw before any query runs.
			await auth.TokenRefreshAsync(
				ExternalServicesConfig.loadedConfig.SalesForce.Key,
				ExternalServicesConfig.loadedConfig.SalesForce.RefreshToken);
			// Only the access token, instance URL and API version are replaced; the stored refresh
			// token is kept.
			ExternalServicesConfig.loadedConfig.SalesForce.ApiVersion = auth.ApiVersion;
			ExternalServicesConfig.loadedConfig.SalesForce.AccessToken = auth.AccessToken;
			ExternalServicesConfig.loadedConfig.SalesForce.InstanceUrl = auth.InstanceUrl;
			// Keeps the integration marked active after a successful refresh.
			ExternalServicesConfig.loadedConfig.SalesForce.Active = true;
			ExternalServicesConfig.loadedConfig.Save();
			var client = new ForceClient(
	auth.InstanceUrl,
	auth.AccessToken,
	auth.ApiVersion);
			//Contact
			if (ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns != null
				&& ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns.Any()
				&& !string.IsNullOrEmpty(userEmail))
			{
				// ToList copies the configured list so inserting Name does not change the saved
				// config. Example: ["Email","Phone"] gives "Select Name, Email, Phone FROM Contact
				// Where Email = '...'".
				var fields = ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns.ToList();
				if (!fields.Any(an => an == "Name"))
				{
					fields.Insert(0, "Name");
				}
				// Column names go into the query as configured; only the email value is escaped.
				model.Contacts = (await client.QueryAsync<ContactSalesForce>(
				   "Select " + string.Join(", ", fields) + " FROM Contact Where Email = '" + EscapeSoql(userEmail) + "'"))
				   .Records;
			}
			//Account
			if (ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns != null
				&& ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns.Any()
				&& !string.IsNullOrEmpty(customerName))
			{
				// Accounts are matched by exact Name against the customer name rather than by
				// email.
				var fields = ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns.ToList();
				if (!fields.Any(an => an == "Name"))
				{
					fields.Insert(0, "Name");
				}
				model.Accounts = (await client.QueryAsync<AccountSalesForce>(
				   "Select " + string.Join(", ", fields) + " FROM Account Where Name = '" + EscapeSoql(customerName) + "'"))
				   .Records;
			}
			//Lead
			if (ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns != null
				&& ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns.Any()
				&& !string.IsNullOrEmpty(userEmail))
			{
				// Leads use the same email match as Contacts, with Name again forced to the front
				// of the field list.
				var fields = ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns.ToList();
				if (!fields.Any(an => an == "Name"))
				{
					fields.Insert(0, "Name");
				}
				model.Leads = (await client.QueryAsync<LeadSalesForce>(
				   "Select " + string.Join(", ", fields) + " FROM Lead Where Email = '" + EscapeSoql(userEmail) + "'"))
				   .Records;
			}
			// Lists whose query was skipped are left as the new model has them.
			return PartialView("_CustomerSalesForce", model);
		}

		[ValidateInput(false)]
		public async Task<PartialViewResult> TableSalesForce(string submitterKey, string customerName)
		{
			// Unlike CustomerSalesForce, this action receives the name HTML-encoded, so it is
			// decoded before it is compared with the Account Name. Example: "A&amp;B" becomes
			// "A&B".
			customerName = HttpUtility.HtmlDecode(customerName);
			// The submitter's key plays the part userProviderKey plays in CustomerSalesForce; an
			// unknown key skips Contact and Lead queries.
			var submitterEmail = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(submitterKey)?.Email;
			TableSalesForceModel model = new TableSalesForceModel();
			// From here the flow repeats CustomerSalesForce: return empty when inactive, refresh
			// and save tokens, then run up to three queries.
			if (!ExternalServicesConfig.loadedConfig.SalesForce.Active)
			{
				return PartialView("_TableSalesForce", model);
			}

			var auth = new AuthenticationClient();
			// A failed refresh throws here before any query runs.
			await auth.TokenRefreshAsync(
				ExternalServicesConfig.loadedConfig.SalesForce.Key,
				ExternalServicesConfig.loadedConfig.SalesForce.RefreshToken);
			ExternalServicesConfig.loadedConfig.SalesForce.ApiVersion = auth.ApiVersion;
			ExternalServicesConfig.loadedConfig.SalesForce.AccessToken = auth.AccessToken;
			ExternalServicesConfig.loadedConfig.SalesForce.InstanceUrl = auth.InstanceUrl;
			ExternalServicesConfig.loadedConfig.SalesForce.Active = true;
			ExternalServicesConfig.loadedConfig.Save();
			var client = new ForceClient(
	auth.InstanceUrl,
	auth.AccessToken,
	auth.ApiVersion);
			//Contact
			if (ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns != null
				&& ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns.Any()
				&& !string.IsNullOrEmpty(submitterEmail))
			{
				// Copied list, Name inserted first when absent, as in CustomerSalesForce.
				var fields = ExternalServicesConfig.loadedConfig.SalesForce.SelectedContactColumns.ToList();
				if (!fields.Any(an => an == "Name"))
				{
					fields.Insert(0, "Name");
				}
				model.Contacts = (await client.QueryAsync<ContactSalesForce>(
				   "Select " + string.Join(", ", fields) + " FROM Contact Where Email = '" + EscapeSoql(submitterEmail) + "'"))
				   .Records;
			}
			//Account
			if (ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns != null
				&& ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns.Any()
				&& !string.IsNullOrEmpty(customerName))
			{
				// Matches against the decoded name, so an encoded ampersand still finds the
				// Account.
				var fields = ExternalServicesConfig.loadedConfig.SalesForce.SelectedAccountColumns.ToList();
				if (!fields.Any(an => an == "Name"))
				{
					fields.Insert(0, "Name");
				}
				model.Accounts = (await client.QueryAsync<AccountSalesForce>(
				   "Select " + string.Join(", ", fields) + " FROM Account Where Name = '" + EscapeSoql(customerName) + "'"))
				   .Records;
			}
			//Lead
			if (ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns != null
				&& ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns.Any()
				&& !string.IsNullOrEmpty(submitterEmail))
			{
				var fields = ExternalServicesConfig.loadedConfig.SalesForce.SelectedLeadColumns.ToList();
				if (!fields.Any(an => an == "Name"))
				{
					fields.Insert(0, "Name");
				}
				model.Leads = (await client.QueryAsync<LeadSalesForce>(
				   "Select " + string.Join(", ", fields) + " FROM Lead Where Email = '" + EscapeSoql(submitterEmail) + "'"))
				   .Records;
			}
			// Renders into a different partial view from CustomerSalesForce, with the same model
			// type.
			return PartialView("_TableSalesForce", model);
		}
		#endregion //SalesForce

		#region Galsabex
		[ExtendedAuthorize(Roles = "Administrator")]
		[HttpPost]
		public JsonResult SaveGalsabex(string url, string userName, string password)
		{
			// URL, user name and password are stored as given, and the method always answers true.
			ExternalServicesConfig.loadedConfig.Galsabex.Url = url;
			ExternalServicesConfig.loadedConfig.Galsabex.UserName = userName;
			ExternalServicesConfig.loadedConfig.Galsabex.Password = password;
			ExternalServicesConfig.loadedConfig.Save();
			return Json(true);
		}
		#endregion //Galsabex
	}
}
