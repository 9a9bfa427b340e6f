/*
 * Serves account pages for managing a user's group, customer and work-position assignments, the
 * user's photo, and sign-in entry points. SaveUserGroups checks the caller's rights and the posted
 * form, writes each assignment through its service, and then rebuilds the view with
 * LoadUserGroupsModel so the partial shows what is stored. The photo actions share one permission
 * rule, save through the unit of work, stamp the user record, refresh the membership cache and
 * then run user-updated automation events. LogOnTORLADOR signs a user in by an email read from a
 * JSON response, and LogOnRssLoad fills a logon-page partial with recent feed entries.
 */
using Microsoft.AspNet.Identity;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Requestor.Application.Core;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Syndication;
using System.Web;
using System.Web.Mvc;
using System.Xml;
using GlobalResources;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using ControllerResources;

namespace RequestorWebMVC.Controllers
{
	public partial class AccountController : AccountBaseController
	{
		
		/// <summary>
		/// Builds the view model for a target user; the caller passes an optional result message,
		/// which is shown above the refreshed form.
		/// </summary>
		private UserGroupsModel LoadUserGroupsModel(string id, bool showAsCustomerOnly, OperationMessage result = null)
		{
			MembershipUserR user = MembershipR.GetUserByUserProviderKey(id);

			MembershipUserR loggedUser = MembershipR.GetUser();

			// The null-conditional gives a null customerId when the user belongs to no customer.
			int? customerId = _customerService.GetCustomerForUser(user.UserProviderKey)?.Id;

			UserGroupsModel model = new UserGroupsModel
			{
				Result = result,
				ShowAsCustomerOnly = showAsCustomerOnly,
				LoggedUser = MembershipR.GetUser(),
				UserProviderKey = user.UserProviderKey,
				User = user,
				CustomerId = customerId,
				Customers =
					_customerService.GetAllAsQueryable()
						.Where(wh => wh.Id == customerId)
						.OrderBy(x => x.Name)
						.Select(x => new ExtendedSelectListItem { Text = x.Name, Value = x.Id.ToString() })
						.ToList(),
				SelectedWorkPositionIds = new List<int>(),
				SelectedDepartmentIds = new List<int>(),
				AdUserGroups = _adUserGroupService.GetAdUserGroupsForUser(user.UserProviderKey).OrderBy(x => x.Name).ToList()
			};

			// Group and organization data is loaded only for administrators outside customer-only
			// mode; otherwise the selected id lists stay empty and the group lists stay unset.
			if (!showAsCustomerOnly && loggedUser.IsAdministrator)
			{
				// Only groups without an AdUserGroup link are offered for editing; the linked ones
				// are put back on save.
				model.InternalGroupIds = _internalGroupService.GetInternalGroupsForUser(user.UserProviderKey).Where(g => g.AdUserGroup == null).Select(x => x.Id).ToList();
				model.InternalGroups = InternalGroupsAjaxSelect2HtmlHelper.GetSelectedInternalGroups(model.InternalGroupIds);
				model.OperatorGroupIds = _operatorGroupService.GetOperatorGroupsForUser(user.UserProviderKey).Where(g => g.AdUserGroup == null).Select(x => x.Id).ToList();
				model.OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(model.OperatorGroupIds);
				model.AnyDepartmentAndWorkPosition = _companyOrganizationNodeService.AnyDepartmentAndWorkPosition();
				model.Department = _companyOrganizationNodeService.GetDepartmentsTreeOnly();

				List<int> workPositionIds = _companyOrganizationNodeService.GetUserWorkPositions(user.UserProviderKey).Select(sl => sl.Id).ToList();
				model.SelectedWorkPositionIds = workPositionIds;
				// Departments are derived from the selected work positions instead of being stored
				// separately.
				model.SelectedDepartmentIds = _companyOrganizationNodeService.GetDepartmentsForWorkPositions(workPositionIds);
			}

			return model;
		}

		[HttpPost]
		[ValidateInput(false)]
		public PartialViewResult SaveUserGroups(UserGroupsModel model)
		{
			OperationMessage result;
			MembershipUserR user = MembershipR.GetUserByUserProviderKey(model.UserProviderKey);
			MembershipUserR loggedUser = MembershipR.GetUser();

			// Administrators may edit anyone; operators may edit only end users and smart users;
			// everyone else gets a model error.
			if (!loggedUser.IsAdministrator && !(loggedUser.IsOperator && (user.IsEndUser || user.IsSmartUser)))
			{
				ModelState.AddModelError("UserProviderKey", "You have no right to change the user groups.");
			}

			// A department without any work position is rejected, because only work positions are
			// persisted.
			if (model.SelectedDepartmentIds != null && model.SelectedDepartmentIds.Any())
			{
				if (model.SelectedWorkPositionIds == null || !model.SelectedWorkPositionIds.Any())
				{
					ModelState.AddModelError("SelectedDepartmentIds", ControllerResources.AccountController.YouMustSelectWorkPosition);
				}
			}

			if (!model.CustomerId.HasValue && RequestorConfig.loadedConfig.UserRegistrationCompanyRequired)
			{
				ModelState.AddModelError("CustomerId", ControllerResources.AccountBaseController.CompanyRequired);
			}

			// Each model error blocks every write below, so a save is all-or-nothing as far as
			// validation goes.
			if (ModelState.IsValid)
			{
				// Customer and internal-group membership is written only for end users and smart
				// users.
				if (user.IsEndUser || user.IsSmartUser)
				{
					if (model.CustomerId.HasValue)
					{
						_customerService.SetUserToCustomer(model.UserProviderKey, model.CustomerId.Value, loggedUser.UserProviderKey, ActionInterfaceSourceEnum.Web);
					}
					else
					{
						_customerService.RemoveUserFromAnyCustomer(model.UserProviderKey, loggedUser.UserProviderKey, ActionInterfaceSourceEnum.Web);
					}

					// Groups linked to an AdUserGroup are not in the form, so they are appended
					// here. For example, a posted [3] with a linked group 7 is saved as [3, 7]
					// rather than dropping 7.
					List<int> adUserGroupInternalGroupIds = _internalGroupService.GetInternalGroupsForUser(user.UserProviderKey).Where(g => g.AdUserGroup != null).Select(x => x.Id).ToList();
					if (adUserGroupInternalGroupIds != null && adUserGroupInternalGroupIds.Any())
					{
						if (model.InternalGroupIds == null)
							model.InternalGroupIds = new List<int>();

						model.InternalGroupIds.AddRange(adUserGroupInternalGroupIds);
					}

					// A null list means nothing was posted, and the user is removed from all
					// internal groups.
					if (model.InternalGroupIds != null)
					{
						_internalGroupService.SetUserToInternalGroups(model.UserProviderKey, model.InternalGroupIds);
					}
					else
					{
						_internalGroupService.RemoveUserFromAllInternalGroups(model.UserProviderKey);
					}
				}

				if (user.IsOperator)
				{
					// Same merge as for internal groups: linked operator groups are kept by
					// re-adding their ids.
					List<int> adUserGroupOperatorGroupIds = _operatorGroupService.GetOperatorGroupsForUser(user.UserProviderKey).Where(g => g.AdUserGroup != null).Select(x => x.Id).ToList();
					if (adUserGroupOperatorGroupIds != null && adUserGroupOperatorGroupIds.Any())
					{
						if (model.OperatorGroupIds == null)
							model.OperatorGroupIds = new List<int>();

						model.OperatorGroupIds.AddRange(adUserGroupOperatorGroupIds);
					}

					if (model.OperatorGroupIds != null)
					{
						_operatorGroupService.SetUserToOperatorGroups(model.UserProviderKey, model.OperatorGroupIds);
					}
					else
					{
						_operatorGroupService.RemoveUserFromAllOperatorGroups(model.UserProviderKey);
					}
				}

				// Work positions are written for every user type; an empty or missing selection
				// clears them.
				if (model.SelectedWorkPositionIds != null && model.SelectedWorkPositionIds.Any())
				{
					_companyOrganizationNodeService.SetUserToWorkPositions(model.UserProviderKey, model.SelectedWorkPositionIds);
				}
				else
				{
					_companyOrganizationNodeService.RemoveUserWorkPositions(model.UserProviderKey);
				}

				result = new OperationMessage(GlobalResources.Global.SuccessfullySaved, MessageType.Information);
			}
			else
			{
				// All model errors are joined with "; " into one error message.
				result = new OperationMessage(string.Join("; ", ModelState.Values.SelectMany(v => v.Errors.Select(b => b.ErrorMessage))), MessageType.Error);
			}

			// The model is reloaded from storage rather than echoing the posted one, so the
			// partial reflects what was saved.
			return PartialView("_UserGroups", LoadUserGroupsModel(model.UserProviderKey, model.ShowAsCustomerOnly, result));
		}

		/// <summary>
		/// loads user services
		/// </summary>
		/// <param name="id">User provider key</param>
		/// <returns></returns>
		public PartialViewResult PartialUserServices(string id)
		{
			return PartialView("_UserServices");
		}

		/// <summary>
		/// If user provider key enter, determine weather is authorized for doing this
		/// </summary>
		/// <param name="userProviderKey">Optional user provider key</param>
		/// <returns>Is user provider key parameter is specified only for Administrators. If user provider key is not specified always True.</returns>
		private bool AuthorizeAccess(string userProviderKey)
		{
			// A null key means the caller acts on their own account; any explicit key needs an
			// administrator.
			return userProviderKey == null || MembershipR.GetUser().IsAdministrator;
		}

		public JsonResult UploadUserIcon(string id)
		{
			MembershipUserR loggedUser = MembershipR.GetUser();
			MembershipUserR user = MembershipR.GetUserByUserProviderKey(id);

			// Allowed for the user themself, an administrator, or an operator acting on an end
			// user or smart user.
			if (loggedUser.UserProviderKey != id && !loggedUser.IsAdministrator && !(loggedUser.IsOperator && (user.IsEndUser || user.IsSmartUser)))
			{
				return Json(new OperationMessage("You have no right to change the photo.", MessageType.Error));
			}

			Image iOrignal = null;
			HttpPostedFileBase fileBase = this.Request.Files[0];

			if (ModelState.IsValid)
			{
				if (fileBase != null && fileBase.ContentLength > 0)
				{
					bool error = false;
					try
					{
						// Image.FromStream throws ArgumentException when the stream is not a
						// readable image, which is reported as a format error.
						iOrignal = Image.FromStream(fileBase.InputStream);
					}
					catch (ArgumentException)
					{
						error = true;
						return Json(new OperationMessage(ControllerResources.AccountController.ImageWrongFormat, MessageType.Error));
					}
					if (!error)
					{
						Image thumb = ImageUtils.ResizeImageAndPanSquare(iOrignal, 50);
						try
						{
							// The photo is saved through the unit of work before the user record
							// is stamped, so the stamp follows a stored photo.
							_userDetailService.UpdatePhoto(user.User.UserDetail, thumb);
							_unitOfWork.SaveChanges();

							user.User.LastUpdatedUtc = DateTime.UtcNow;
							user.User.LastUpdatedByUserProviderKey = loggedUser.UserProviderKey;
							UserManagers.GetUserManager(user.User.AccountStorage).Update(user.User);

							// The cached membership user is refreshed so later reads see the new
							// photo and update stamp.
							MembershipR.RefreshUserByUserProviderKey(id);

							// Automation events run after the refresh and receive the updated
							// user.
							AutomationEventActionCore.CheckAndRunAutomationEvents(user.User, AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);
						}
						catch (Exception ex)
						{
							error = true;
							return Json(new OperationMessage(ex));
						}
					}
					if (!error)
					{
						return Json(new OperationMessage(ControllerResources.AccountController.PhotoSaved, MessageType.Information));
					}
				}
			}
			// Reached when the model state is invalid or no non-empty file was posted.
			return Json(new OperationMessage(ControllerResources.AccountController.PhotoPathRequired, MessageType.Error));
		}
		public JsonResult DeleteUserIcon(string id)
		{
			MembershipUserR loggedUser = MembershipR.GetUser();
			MembershipUserR user = MembershipR.GetUserByUserProviderKey(id);

			if (loggedUser.UserProviderKey != id && !loggedUser.IsAdministrator && !(loggedUser.IsOperator && (user.IsEndUser || user.IsSmartUser)))
			{
				return Json(new OperationMessage("You have no right to change the photo.", MessageType.Error));
			}

			// Follows the same sequence as the upload: delete, save, stamp the user, refresh the
			// cache, run automation events.
			_userDetailService.DeletePhoto(id);
			_unitOfWork.SaveChanges();

			user.User.LastUpdatedUtc = DateTime.UtcNow;
			user.User.LastUpdatedByUserProviderKey = loggedUser.UserProviderKey;
			UserManagers.GetUserManager(user.User.AccountStorage).Update(user.User);

			MembershipR.RefreshUserByUserProviderKey(id);

			AutomationEventActionCore.CheckAndRunAutomationEvents(user.User, AutomationEventSourceEnum.UserUpdated, ActionInterfaceSourceEnum.Web);

			return Json(new OperationMessage(ControllerResources.AccountController.PhotoDeleted, MessageType.Information));
		}

		[AllowAnonymous]
		[OutputCache(Duration = 2592000, VaryByParam = "*")]
		public FileResult GetUserPhoto(string id, string hash)
		{
			ImageFormat imageFormat;
			byte[] byteArray = _userDetailService.GetPhoto(id, true, out imageFormat);
			// The MIME subtype comes from the format name, for example ImageFormat.Png gives
			// "image/png".
			return new FileStreamResult(new MemoryStream(byteArray), string.Format("image/{0}", imageFormat.ToString().ToLower()));
		}
		[AllowAnonymous]
		public ActionResult LogOn(string id, string ReturnUrl)
		{
			// Forwards to the support-centre logon with fixed route values, passing id and
			// ReturnUrl through.
			return RedirectToAction("LogOnDefault", "SupportCentre", new { laguageToken = "SupportCentre", username = "", id, ReturnUrl });
		}
		[AllowAnonymous]
		public ActionResult LogOnTORLADOR(string SAMLart)
		{
			// When the integration is inactive the action goes straight back to LogOn.
			if (TORLADORConfig.loadedConfig.Active)
			{
				try
				{
					using (var wc = new WebClient())
					{
						// The artifact is appended directly to the configured URL, and the
						// response is expected to carry the email at User.Email.
						var json = wc.DownloadString(TORLADORConfig.loadedConfig.JsonUrl + SAMLart);

						dynamic obj = JObject.Parse(json);
						string email = obj.User.Email;

						if (!string.IsNullOrWhiteSpace(email))
						{
							// The account is looked up only in SQL account storage by email.
							User user = UserManagers.GetUserManager(UserAccountStorageEnum.SQL).FindByEmail(email);

							if (user != null)
							{
								if (user.IsApproved)
								{
									// Only an approved account gets the auth cookie and is sent to
									// the ticket list; every other outcome shows a message and
									// returns to LogOn.
									SetAuthCookie(user.UserName, false, user.Id, false);
									return RedirectToAction("List", "Tickets");
								}
								else
								{
									this.ShowMessage(ControllerResources.AccountController.LoginAccountDisabled, MessageType.Error);
								}
							}
							else
							{
								this.ShowMessage(String.Format("Účet s emailem {0} není v Requestoru registrován.", email), MessageType.Error);
							}
						}
						else
						{
							this.ShowMessage("Uživatel nemá v SSO zadanou emailovou adresu.", MessageType.Error);
						}
					}
				}
				catch (Exception ex)
				{
					// Failures while downloading, parsing or reading the email are logged and
					// shown to the user.
					Logs.AddErrorLog(ex);
					this.ShowMessage(ex);
				}
			}

			return RedirectToAction("LogOn");
		}

		[AllowAnonymous]
		public ActionResult LogOnRssLoad()
		{
			LogOnRssModel model = new LogOnRssModel();
			string rssUrl = "http://www.updates-portal.example/Support/Forums?forumid=1&amp;updatesrss=UpdatesRSS";
			try
			{
				XmlReader reader = XmlReader.Create(rssUrl);
				SyndicationFeed feed = SyndicationFeed.Load(reader);
				reader.Close();

				// Keeps the five newest entries by publish date.
				model.Rss = feed.Items.OrderByDescending(x => x.PublishDate).Take(5).ToList();
			}
			catch (Exception)
			{
			}
			return PartialView("_LogOnRss", model);
		}
	}
}
