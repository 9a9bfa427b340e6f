/*
 * Serves the administration pages and AJAX endpoints for internal user groups: creating, editing
 * and deleting groups, paging group and member lists for a grid, and feeding a Select2 picker.
 * Each write action changes entities through the internal group service and then commits them
 * through the shared unit of work with SaveChanges. The grid endpoints build an IQueryable, add
 * optional filters, sort it with a Dynamic LINQ string built from the sidx and sord parameters,
 * and return one page as JSON. Member rows are filled in from the membership store after paging.
 */
using Newtonsoft.Json.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Infrastructure.Repository.EF;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
	[ExtendedAuthorize(Roles = "Operator")]
	public class InternalGroupsController : Controller
	{
		#region Fields

		/// <summary>
		/// The commit point for the service calls: Insert, Update and Delete in this controller are
		/// followed by SaveChanges on this object.
		/// </summary>
		private IUnitOfWork _unitOfWork;
		private IUserService _userService;
		private IInternalGroupService _internalGroupService;

		#endregion Fields

		#region Ctors

		public InternalGroupsController(IUnitOfWork unitOfWork, IInternalGroupService internalGroupService, IUserService userService)
		{
			_unitOfWork = unitOfWork;
			_userService = userService;
			_internalGroupService = internalGroupService;
		}

		#endregion Ctors

		#region Methods

		/// <summary>
		/// Every action here is also tagged Administrator, on top of the class-level Operator role;
		/// the Select2 endpoint is tagged Operator.
		/// </summary>
		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult Index()
		{
			var model = new InternalGroupsModel();
			// The flag is true only when the LDAP module is active and at least one domain
			// controller is configured; the null check must come before Any, or a missing list
			// would throw.
			model.hasActiveDirectory = RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.Active && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers != null && RequestorConfig.loadedConfig.AuthentificationModules.ActiveDirectoryLdap.DomainControllers.Any();
			return View(model);
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult New()
		{
			var model = new InternalGroupModel();

            return View(model);
		}

		[HttpPost]
		[ExtendedAuthorize(Roles = "Administrator")]
		[ValidateInput(false)]
		public ActionResult New(InternalGroupModel model)
		{
			if(ModelState.IsValid)
			{
				var internalGroup = new InternalGroup
				{
					Name = model.Name,
					Color = model.Color,
					Description = model.Description,
					Disabled = model.Disabled,
					Location = model.Location,
					TimeZone = model.InternalGroupTimeZone
				};
				_internalGroupService.Insert(internalGroup);
				_unitOfWork.SaveChanges();
				SharedStuff.ShowMessage(this, ControllerResources.InternalGroupsController.InternalGroupCreated, MessageType.Success);

				// The id is read only after SaveChanges, so the redirect goes to the Edit page of
				// the group that was just stored.
				return RedirectToAction("Edit", new { id = internalGroup.Id });
			}
			else
			{
				return View(model);
			}
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult Edit(int id)
		{
			// The group is read without a null check.
			var internalGroup = _internalGroupService.Get(id);
			var viewModel = new InternalGroupModel();
			viewModel.Id = id;
			viewModel.Name = internalGroup.Name;
			viewModel.Description = internalGroup.Description;
			viewModel.Disabled = internalGroup.Disabled;
			viewModel.Location = internalGroup.Location;
			viewModel.Color = internalGroup.Color;
            viewModel.InternalGroupTimeZone = internalGroup.TimeZone;
			viewModel.NumberOfUsers = internalGroup.Users.Count;
        	// A group with no linked AD group gets an empty string here, not null.
        	viewModel.AdUserGroupId = internalGroup.AdUserGroup != null ? internalGroup.AdUserGroup.Id : String.Empty;

			ViewBag.id = id;

			return View(viewModel);
		}

		[HttpPost]
		[ExtendedAuthorize(Roles = "Administrator")]
		[ValidateInput(false)]
		public ActionResult Edit(int id, InternalGroupModel model)
		{
			if(ModelState.IsValid)
			{
				// Only Name, Description and Color are copied onto the stored entity; the other
				// posted fields are left as they are.
				var internalGroup = _internalGroupService.Get(id);
				internalGroup.Name = model.Name;
				internalGroup.Description = model.Description;
				internalGroup.Color = model.Color;
				
				_internalGroupService.Update(internalGroup);
				_unitOfWork.SaveChanges();
				SharedStuff.ShowMessage(this, ControllerResources.InternalGroupsController.InternalGroupSaved, MessageType.Success);

				return RedirectToAction("Edit", new { id = id });
			}
			else
			{
				return View(model);
			}
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public JsonResult InternalGroupData(int page, int rows, string sidx, string sord, string Name, string Type)
		{
			// Type is projected as "AD" when an AD group is linked and "RQ" otherwise, so the Type
			// filter below matches against those two codes.
			var queryable = _internalGroupService.GetAllAsQueryable().Select(sl => new InternalGroupDataModel()
			{
				Id = sl.Id,
				UsersCount = sl.Users.Count(),
				Name = sl.Name,
				Color = sl.Color,
				Type = sl.AdUserGroup != null ? "AD" : "RQ",
				AdUserGroupId = sl.AdUserGroup != null ? sl.AdUserGroup.Id : ""
			});

			if(!String.IsNullOrEmpty(Name))
			{
				queryable = queryable.Where(w => w.Name.Contains(Name));
			}
			if(!String.IsNullOrEmpty(Type))
			{
				queryable = queryable.Where(w => w.Type.Contains(Type));
			}
			// Builds a Dynamic LINQ ordering, for example sidx "Name" with sord "asc" gives
			// "Name", and any other sord gives "Name descending".
			queryable = queryable.OrderBy(sidx + (sord == "asc" ? "" : " descending"));
			// Pages are 1-based: page 3 with rows 10 skips 20 rows and takes 10.
			var result = queryable.Skip((page - 1) * rows).Take(rows);
			return Json(new
			{
				page = page,
				total = Math.Ceiling((double)_internalGroupService.GetAllAsQueryable().Count() / rows),
				records = _internalGroupService.GetAllAsQueryable().Count(),
				rows = result
			}, JsonRequestBehavior.AllowGet);
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		public JsonResult InternalGroupUsers(int page, int rows, string sidx, string sord, int id, string UserName, string FullName, string Email)
		{
			var queryable = _internalGroupService.GetAllUsersAsQueryable(id);

			// The grid sends bare column names, but the rows are membership records, so the sort
			// key is rewritten to the path through User, for example "Email" becomes "User.Email".
			if(sidx.Contains("UserName"))
			{
				sidx = "User.UserName";
			}
			if(sidx.Contains("FullName"))
			{
				sidx = "User.FullName";
			}
			if(sidx.Contains("Email"))
			{
				sidx = "User.Email";
			}
			// UserName, FullName and Email narrow the query.
			if(!String.IsNullOrEmpty(UserName))
			{
				queryable = queryable.Where(dt => dt.User.UserName.Contains(UserName));
			}
			if(!String.IsNullOrEmpty(FullName))
			{
				// Each space-separated word adds its own filter, so "Ann Lee" keeps only users
				// where both "Ann" and "Lee" each appear in the first name, last name or user
				// name.
				foreach(string s in FullName.Split(' '))
				{
					queryable = queryable.Where(dt => dt.User.UserDetail.FirstName.Contains(s) || dt.User.UserDetail.LastName.Contains(s) || dt.User.UserName.Contains(s));
				}
			}
			if(!String.IsNullOrEmpty(Email))
			{
				queryable = queryable.Where(dt => dt.User.Email != null && dt.User.Email.Contains(Email));
			}

			queryable = queryable.OrderBy(sidx + (sord == "asc" ? "" : " descending"));
			// The count is taken after filtering and before paging, so total and records follow
			// the filters.
			var count = queryable.Count();
			// ToList runs the paged query first; the projection after it looks up each user in the
			// membership store and renders a partial view, and that work runs in memory per row.
			var result = queryable.Skip((page - 1) * rows).Take(rows).ToList().Select(sl => new InternalGroupUserModel
			{
				CanAccessOthersTickets = sl.CanAccessOthersTickets,
				UserProviderKey = sl.UserProviderKey,
				UserData = CreateSimpleUser(MembershipR.GetUserByUserProviderKey(sl.UserProviderKey))
			}).AsQueryable();
			return Json(new
			{
				page = page,
				total = Math.Ceiling((double)count / rows),
				records = count,
				rows = result
			}, JsonRequestBehavior.AllowGet);
		}

		private InternalGroupUserModel.User CreateSimpleUser(MembershipUserR u)
		{
			// A user that the membership lookup cannot find yields null UserData instead of an
			// exception.
			if(u == null)
			{
				return null;
			}
			return new InternalGroupUserModel.User
			{
				UserProviderKey = u.UserProviderKey,
				UserName = u.UserName,
				Domain = u.Domain,
				Email = u.Email,
				FullName = u.FullName,
				UserInitials = u.Initials,
				UserColor = u.Color,
				Avatar = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml", new UserAvatarModel(u, "timeline-badge badge-small"))
			};
		}

		[HttpPost]
		[ExtendedAuthorize(Roles = "Administrator")]
		public JsonResult AddUserToInternalGroup(int id, string userProviderKey)
		{			
			_internalGroupService.AddUser(id, userProviderKey);
			
			return Json(true);
		}

		[HttpPost]
		[ExtendedAuthorize(Roles = "Administrator")]
		public JsonResult DeleteFromInternalGroup(int id, List<string> userProviderKeys)
		{
			// A missing list returns false; an empty list returns true without deleting anything.
			if (userProviderKeys != null)
			{
				foreach (var userProviderKey in userProviderKeys)
				{
					_internalGroupService.DeleteUser(id, userProviderKey);
				}
				return Json(true);
			}			

			return Json(false);
		}

		[HttpPost]
		[ExtendedAuthorize(Roles = "Administrator")]
		public JsonResult ChangeUserCanAccessOthersTickets(int id, string userProviderKey, bool canAccessOthersTickets)
		{
			_internalGroupService.ChangeUserCanAccessOthersTickets(id, userProviderKey, canAccessOthersTickets);
			return Json(true);
		}

		[ExtendedAuthorize(Roles = "Administrator")]
		[HttpPost]
		[ValidateAntiForgeryToken]
		public ActionResult Delete(int id)
		{
			// The group id comes straight from the route.
			_internalGroupService.Delete(id);
			_unitOfWork.SaveChanges();
			SharedStuff.ShowMessage(this, ControllerResources.InternalGroupsController.InternalGroupDeleted, MessageType.Success);
			return RedirectToAction("Index");
		}
				
		// Select2 Ajax          		
		[HttpPost]
		[ExtendedAuthorize(Roles = "Operator")]
		[ValidateInput(false)]
		public JsonResult InternalGroupsForSelect2Ajax(string term, int pageSize, int pageNum, bool select2GroupResult = false, bool includeAdGroups = true)
		{
			// pageNum is 1-based as Select2 sends it: pageNum 2 with pageSize 20 skips 20 groups.
			int total = 0;
			var resultsList = new List<InternalGroup>();
			var queryableResults = _internalGroupService.GetAllAsQueryable();
			if (!string.IsNullOrEmpty(term))
			{				
				queryableResults = queryableResults.Where(x => x.Name.Contains(term));
			}
			if (!includeAdGroups)
			{				
				queryableResults = queryableResults.Where(x => x.AdUserGroup == null);
			}

			// Ordering by name before Skip and Take keeps the pages stable between requests.
			queryableResults = queryableResults.OrderBy(x => x.Name);

			resultsList = queryableResults.Skip(pageSize * (pageNum - 1)).Take(pageSize).ToList();
			// Counted after the term and AD filters, so Total matches the filtered set Select2
			// pages through.
			total = queryableResults.Count();
						
			Func<InternalGroup, Select2Result> selector = null;
			// The group-result shape carries raw fields for the client to render; the default
			// shape puts ready-made HTML in text, with a Windows icon for AD groups and a users
			// icon otherwise, and every inserted value HTML-encoded.
			if (select2GroupResult)
			{
				selector = x => new Select2GroupResult() { id = x.Id.ToString(), text = x.Name, domain = x.AdUserGroup != null ? x.AdUserGroup.Domain : String.Empty, color= x.Color };
			}
			else
			{
				selector = x => new Select2Result() { id = x.Id.ToString(), text = String.Format("{0} {1}", x.AdUserGroup != null ? "<i class=\"fab fa-windows\" title=\"" + System.Web.HttpUtility.HtmlEncode(x.AdUserGroup.Domain) + "\" style=\"color:" + System.Web.HttpUtility.HtmlEncode(x.Color) + "\" ></i>" : "<i class=\"fas fa-users\" title=\"" + System.Web.HttpUtility.HtmlEncode(x.Name) + "\" style=\"color:" + System.Web.HttpUtility.HtmlEncode(x.Color) + "\" ></i>", System.Web.HttpUtility.HtmlEncode(x.Name)) };
			}

			var pagedResults = new Select2PagedResult
			{
				PageNum = pageNum,
				PageSize = pageSize,
				Total = total,
				Results = resultsList.Select(selector).ToList()
			};

			return Json(pagedResults);
		}

		#endregion Methods
	}
}
