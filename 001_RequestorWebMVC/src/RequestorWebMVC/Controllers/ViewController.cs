/*
 * Serves the AJAX and partial-view endpoints for managing saved ticket views and the view groups
 * that contain them. Each action first resolves the current user through MembershipR.GetUser() and
 * passes that user's provider key to the injected services, which load, filter, save and delete
 * the data. The permission rules repeat across actions: the owner may edit, and an administrator
 * may edit only when the group allows administrators to edit. The rule editor works in two steps.
 * GetView or GetViewDraft build a ViewAjaxModel, and SetRuleOperatorsAndFieldType then walks its
 * rule tree and asks GetFieldTypeAndValue which editor widget each rule needs. SaveView later
 * rebuilds the rule list from the posted model and replaces the stored rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Enumerations;
using System.Security.Principal;
using System.DirectoryServices.AccountManagement;
using HtmlAgilityPack;
using DataAnnotationsExtensions;
using Requestor.Application.Core.Views;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Core.Localization;
using RequestorWebMVC.Models.Extensions;
using System.Data.SqlClient;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Controller-level ExtendedAuthorize applies to every action here; a few actions add a role
    /// requirement of Operator or Administrator.
    /// </summary>
    [ExtendedAuthorize]
    public class ViewController : Controller
    {
        /// <summary>
        /// The fields hold services received through constructor injection. They are assigned once
        /// in the constructor and never reassigned; the controller does not check them for null.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IOperatorGroupService _operatorGroupService;
        private IViewService _viewService;
        private ICustomFieldService _customFieldService;
        private ICustomFormService _customFormService;
        private ISlaService _slaService;
        private IPriorityService _priorityService;
        private IInternalGroupService _internalGroupService;
        private ICustomerService _customerService;
        private IServiceService _serviceService;
        private ICategoryService _categoryService;
        private IDesktopService _desktopService;
        private ICustomerGroupService _customerGroupService;
        private IPortalService _portalService;

        /// <summary>
        /// Stores each injected service. The parameter order differs from the assignment order, so
        /// match the two by name when adding a dependency.
        /// </summary>
        public ViewController(IUnitOfWork unitOfWork, IOperatorGroupService operatorGroupService, IViewService viewService, IServiceService serviceService, ICustomFieldService customFieldService, ICustomFormService customFormService, ISlaService slaService, IPriorityService priorityService, IInternalGroupService internalGroupService, ICustomerService customerService,
            ICategoryService categoryService, IDesktopService desktopService, ICustomerGroupService customerGroupService, IPortalService portalService)
        {
            _unitOfWork = unitOfWork;
            _operatorGroupService = operatorGroupService;
            _viewService = viewService;
            _customFieldService = customFieldService;
            _customFormService = customFormService;
            _slaService = slaService;
            _internalGroupService = internalGroupService;
            _priorityService = priorityService;
            _customerService = customerService;
            _serviceService = serviceService;
            _categoryService = categoryService;
            _desktopService = desktopService;
            _customerGroupService = customerGroupService;
            _portalService = portalService;
        }

        /// <summary>
        /// Returns the list of rule fields the current user may pick from. All seven optional
        /// filters are passed as null, so only the user key narrows the result.
        /// </summary>
        public JsonResult GetRuleFieldValues()
        {
            var user = MembershipR.GetUser();
            return Json(ViewRuleDataSource.GetRuleFieldValues(null, null, null, null, null, null, null, user.UserProviderKey), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Same data as GetRuleFieldValues, shaped by the data source for a Select2 dropdown.
        /// </summary>
        public JsonResult GetRuleFieldValuesForSelect2()
        {
            var user = MembershipR.GetUser();
            return Json(ViewRuleDataSource.GetRuleFieldValuesForSelect2(null, null, null, null, null, null, null, user.UserProviderKey), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns the operators allowed for one rule field. The custom field or custom form field
        /// is loaded only when its id is supplied, so the operator list can depend on that field's
        /// type. RuleId is cast straight to ViewRuleFieldEnum without a range check.
        /// </summary>
        public JsonResult GetRuleOperatorValues(int RuleId, int? customFieldId, int? customFormFieldId)
        {
            var customfield = customFieldId.HasValue ? _customFieldService.GetByID(customFieldId.Value) : null;
            var customformfield = customFormFieldId.HasValue ? _customFormService.GetCustomFormField(customFormFieldId.Value) : null;
            return Json(ViewRuleDataSource.GetRuleOperatorValues((ViewRuleFieldEnum)RuleId, customfield, customformfield), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Thin JSON wrapper over GetFieldTypeAndValue. The report flag matters only for the
        /// Customer field, where it switches the client widget to a plain dropdown. No existing
        /// values are passed, so no preselected options are built.
        /// </summary>
        public JsonResult GetRuleEnumeratorOrDataType(int RuleId, int? customFieldId, int? customFormFieldId, int? slaId, int? priorityId, int? categoryId, int? portalId, bool report = false)
        {
            return Json(GetFieldTypeAndValue(RuleId, customFieldId, customFormFieldId, slaId, priorityId, categoryId, portalId, report: report), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Moves a view to newPosition inside viewGroupId. The service receives the user key so it
        /// can apply the ordering for this user.
        /// </summary>
        [HttpPost]
        public JsonResult NewOrder(int id, int viewGroupId, int newPosition)
        {
            _viewService.ChangeOrder(id, viewGroupId, newPosition, MembershipR.GetUser().UserProviderKey);
            return Json(true);
        }

        /// <summary>
        /// Reorders a whole view group for the current user.
        /// </summary>
        [HttpPost]
        public JsonResult NewViewGroupOrder(int id, int newPosition)
        {
            _viewService.ChangeViewGroupOrder(id, newPosition, MembershipR.GetUser().UserProviderKey);
            return Json(true);
        }

        /// <summary>
        /// OrderByDescending on the boolean Favorite puts favorite groups (true) before the rest,
        /// and ThenBy keeps each block in its stored Index order.
        /// </summary>
        public PartialViewResult AllViews()
        {
            var user = MembershipR.GetUser();
            var viewGroups = _viewService.AllViewGroupsForUserForManage(user.UserProviderKey).OrderByDescending(or => or.Favorite).ThenBy(or => or.Index).ToList();

            return PartialView("_TableViews", viewGroups);
        }

        /// <summary>
        /// Searches only the groups visible to the user, so an id the user cannot see yields a null
        /// model for the partial view.
        /// </summary>
        public PartialViewResult ReloadViewsForGroup(int id)
        {
            var user = MembershipR.GetUser();
            var group = _viewService.GetAllVisibleViewGroupsForUserWithCheckFavorite(user.UserProviderKey).FirstOrDefault(fr => fr.Id == id);
            return PartialView("~/Views/Shared/_PersonalViews.cshtml", group);
        }

        [ExtendedAuthorize(Roles = "Operator,Administrator")]
        [HttpPost]
        public JsonResult SaveView(ViewAjaxModel model)
        {
            // Filled by GetRulesFromModel. The save is rejected when any rule has an empty
            // operator.
            var hasRuleWithEmptyOrOperator = false;
            var user = MembershipR.GetUser();
            // The client sends Id -1 for a new view. Any other value is treated as the id of an
            // existing view and is also used to link the parsed rules to it.
            int? viewid = null;
            if (model.Id != -1)
            {
                viewid = model.Id;
            }

            // Rules are parsed and validated before anything is loaded or deleted, so a rejected
            // request leaves the stored view untouched.
            var rules = ViewAjaxModel.GetRulesFromModel(model, viewid, out hasRuleWithEmptyOrOperator);

            if (hasRuleWithEmptyOrOperator)
                return Json(new JsonResultModel<bool>(false));

            View view = new View();
            if (model.Id != -1)
            {
                // Existing view: a user who is not the owner may edit only as an administrator,
                // and only when the view's group has AdministratorsCanEdit set. Every other user
                // gets a false result.
                view = _viewService.GetView(model.Id);
                if (view.UserProviderKey != user.UserProviderKey)
                {
                    if (!user.IsAdministrator || !view.ViewGroup.AdministratorsCanEdit)
                    {
                        return Json(new JsonResultModel<bool>(false), JsonRequestBehavior.AllowGet);
                    }
                }

                if (view.ViewRules != null)
                {
                    // ToList takes a snapshot before DeleteRule runs, so deleting does not modify
                    // the collection being enumerated. The old rules are removed one by one and
                    // then replaced with the freshly parsed list.
                    foreach (var viewRule in view.ViewRules.ToList())
                    {
                        _viewService.DeleteRule(viewRule.ViewRuleId);
                    }
                }
            }

            view.BaseTicketSet = model.BaseTicketSet;
            view.Disabled = false;

            if (model.GroupId.HasValue)
            {
                // A posted group id is kept only if it belongs to a group the user can see in the
                // selector; otherwise it becomes null and the view keeps its current ViewGroupId.
                model.GroupId = _viewService.GetAllVisibleViewGroupsForSelect(user.UserProviderKey).Any(a => a.Id == model.GroupId) ? model.GroupId : null;

            }

            if (model.Id == -1)
            {
                // Ownership is set only when the view is created. Saving an existing view never
                // changes its owner, even when an administrator saves it.
                view.UserProviderKey = user.UserProviderKey;
            }

            view.Title = model.Name;
            // A null color keeps the stored color. Title, however, is always overwritten with the
            // posted name.
            view.Color = model.Color ?? view.Color;
            view.ViewGroupId = model.GroupId.HasValue ? model.GroupId.Value : view.ViewGroupId;
            view.ViewRules = rules;

            if (model.Id == -1)
            {
                // A new view gets a ViewUser row for its creator that marks it as a favorite and
                // records the creator's rule-visibility choice. The list is created first in case
                // the entity does not initialise it.
                if (view.ViewUsers == null)
                {
                    view.ViewUsers = new List<ViewUser>();
                }

                view.ViewUsers.Add(new ViewUser()
                {
                    Favorite = true,
                    UserProviderKey = user.UserProviderKey,
                    RulesVisibility = model.RulesVisibility
                });

                // New views go through InsertItem together with the user key; existing ones go
                // through UpdateItem. The returned ViewId lets the client switch from -1 to the
                // real id.
                _viewService.InsertItem(view, user.UserProviderKey);
            }
            else
            {
                _viewService.UpdateItem(view);
            }

            return Json(new JsonResultModel<bool, int>(true, view.ViewId));
        }

        /// <summary>
        /// Only the owner, or an administrator when AdministratorsCanEdit is set, receives the
        /// settings. The payload lists the flags, the share type and the ids of every audience
        /// collection, with users identified by provider key. Anyone else receives a single false.
        /// </summary>
        public JsonResult GetViewGroupShareSettings(int id)
        {
            var user = MembershipR.GetUser();
            var viewGroup = _viewService.GetViewGroup(id);

            if (viewGroup.UserProviderKey == user.UserProviderKey || (user.IsAdministrator && viewGroup.AdministratorsCanEdit))
            {
                return Json(new JsonResultModel<bool, bool, bool, ViewGroupShareTypeEnum, IEnumerable<int>, IEnumerable<int>, IEnumerable<int>, IEnumerable<int>, IEnumerable<string>>(true, viewGroup.ShowOnDesktopDefault, viewGroup.AdministratorsCanEdit, viewGroup.ShareType, viewGroup.OperatorGroups.Select(sl => sl.Id), viewGroup.InternalGroups.Select(sl => sl.Id),
                    viewGroup.Customers.Select(sl => sl.Id), viewGroup.CustomerGroups.Select(sl => sl.Id), viewGroup.Users.Select(sl => sl.UserProviderKey)), JsonRequestBehavior.AllowGet);
            }

            return Json(new JsonResultModel<bool>(false), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Replaces the sharing audience of a view group, then removes desktop entries belonging to
        /// users who have lost access under the new settings.
        /// </summary>
        [ExtendedAuthorize(Roles = "Operator,Administrator")]
        [HttpPost]
        public JsonResult SetShareSettings(ViewGroupShareSettings shareSettings)
        {
            var viewGroup = _viewService.GetViewGroup(shareSettings.Id);
            var user = MembershipR.GetUser();
            if (viewGroup.UserProviderKey != user.UserProviderKey)
            {
                if (!user.IsAdministrator || !viewGroup.AdministratorsCanEdit)
                {
                    // The denial returns a localized message string instead of a JsonResultModel,
                    // so the client has to tell this reply apart from the "Ok" string returned on
                    // success.
                    return Json(ControllerResources.ViewController.YouCanNotChangeThisView);
                }
            }

            viewGroup.ShareType = shareSettings.Type;
            viewGroup.ShowOnDesktopDefault = shareSettings.ShowOnDesktopDefaultValue;
            // Only the group owner can toggle AdministratorsCanEdit. An administrator editing
            // someone else's group therefore cannot give themselves, or take away, the right to
            // edit.
            if (viewGroup.UserProviderKey == user.UserProviderKey)
            {
                viewGroup.AdministratorsCanEdit = shareSettings.AdministratorsCanEdit;
            }

            if (shareSettings.Type == ViewGroupShareTypeEnum.ForOthers)
            {
                // ForOthers rebuilds all five audience collections from the posted ids. A null
                // list leaves that collection empty. Each id is resolved through its own service.
                viewGroup.InternalGroups.Clear();
                viewGroup.OperatorGroups.Clear();
                viewGroup.Customers.Clear();
                viewGroup.CustomerGroups.Clear();
                viewGroup.Users.Clear();

                if (shareSettings.InternalGroups != null)
                {
                    foreach (var il in shareSettings.InternalGroups)
                    {
                        viewGroup.InternalGroups.Add(_internalGroupService.Get(il));
                    }
                }

                if (shareSettings.OperatorGroups != null)
                {
                    foreach (var il in shareSettings.OperatorGroups)
                    {
                        viewGroup.OperatorGroups.Add(_operatorGroupService.Get(il));
                    }
                }

                if (shareSettings.Customers != null)
                {
                    foreach (var il in shareSettings.Customers)
                    {
                        viewGroup.Customers.Add(_customerService.Get(il));
                    }
                }

                if (shareSettings.CustomerGroups != null)
                {
                    foreach (var il in shareSettings.CustomerGroups)
                    {
                        viewGroup.CustomerGroups.Add(_customerGroupService.Get(il));
                    }
                }

                if (shareSettings.Users != null)
                {
                    foreach (var il in shareSettings.Users)
                    {
                        // Shared users are stored as new ViewGroupShareUser rows keyed by provider
                        // key rather than loaded entities, so the key is not checked against
                        // existing users here.
                        viewGroup.Users.Add(new ViewGroupShareUser()
                        {
                            UserProviderKey = il,
                            ViewGroupId = shareSettings.Id
                        });
                    }
                }
            }
            else
            {
                // Every other share type relies on the type alone, so all explicit audience lists
                // are cleared.
                viewGroup.InternalGroups.Clear();
                viewGroup.OperatorGroups.Clear();
                viewGroup.CustomerGroups.Clear();
                viewGroup.Customers.Clear();
                viewGroup.Users.Clear();
            }

            _viewService.UpdateViewGroup(viewGroup);


            // Gathers the desktop entries of every user, across all views in the group, to check
            // each one against the new sharing.
            var views = viewGroup.Views.SelectMany(s => s.DesktopViews).ToList();
            foreach (var dv in views)
            {
                var userofView = MembershipR.GetUserByUserProviderKey(dv.UserProviderKey);
                // Entries whose user can no longer be resolved are skipped and left in place.
                if (userofView == null)
                {
                    continue;
                }

                // The rules below run in order, and an entry is kept at the first one that
                // matches. It is kept for the group owner, for any user when the type is
                // ForEveryone, for end or smart users under ForEndUsersAndSmartUsers, for
                // operators under ForOperators, and for users reached under ForOthers.
                if (viewGroup.UserProviderKey == dv.UserProviderKey)
                {
                    continue;
                }
                if (viewGroup.ShareType == ViewGroupShareTypeEnum.ForEveryone)
                {
                    continue;
                }
                if (viewGroup.ShareType == ViewGroupShareTypeEnum.Unshared && viewGroup.UserProviderKey == dv.UserProviderKey)
                {
                    continue;
                }

                if (viewGroup.ShareType == ViewGroupShareTypeEnum.ForEndUsersAndSmartUsers && (userofView.IsSmartUser || userofView.IsEndUser))
                {
                    continue;
                }

                if (viewGroup.ShareType == ViewGroupShareTypeEnum.ForOperators && userofView.IsOperator)
                {
                    continue;
                }

                if (viewGroup.ShareType == ViewGroupShareTypeEnum.ForOthers)
                {
                    // Under ForOthers an entry survives if its user is listed directly or belongs
                    // to a chosen internal group, operator group or customer. Membership in a
                    // chosen customer group is not checked in this loop.
                    if (viewGroup.Users.Any(an => an.UserProviderKey == dv.UserProviderKey))
                    {
                        continue;
                    }

                    if (viewGroup.InternalGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == dv.UserProviderKey))
                    {
                        continue;
                    }

                    if (viewGroup.OperatorGroups.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == dv.UserProviderKey))
                    {
                        continue;
                    }


                    if (viewGroup.Customers.SelectMany(sl => sl.Users).Any(an => an.UserProviderKey == dv.UserProviderKey))
                    {
                        continue;
                    }

                }

                // Administrators keep the entry whenever the group lets administrators edit,
                // whatever the share type. Example: a group switched to ForOperators removes the
                // desktop entry of an end user who is not an administrator.
                if (viewGroup.AdministratorsCanEdit && userofView.IsAdministrator)
                {
                    continue;
                }

                _desktopService.RemoveDesktopItem(dv.Id, dv.UserProviderKey);
            }

            return Json("Ok");
        }

        /// <summary>
        /// Drafts are private. A missing view, or one owned by someone else, returns a JSON null.
        /// Since ownership was just checked, canEdit is always true here, and the title is replaced
        /// by the localized "new view" label.
        /// </summary>
        public JsonResult GetViewDraft(int id)
        {
            var view = _viewService.GetView(id);
            var user = MembershipR.GetUser();
            if (view == null || view.UserProviderKey != user.UserProviderKey)
            {
                return Json(null, JsonRequestBehavior.AllowGet);
            }

            var draftViewModel = CreatesViewModelForGetViewAndGetViewDraft(user, view, view.UserProviderKey == user.UserProviderKey, ControllerResources.ViewController.NewView);

            return Json(draftViewModel, JsonRequestBehavior.AllowGet);
        }

        public JsonResult GetView(int id, int? draftId)
        {
            var user = MembershipR.GetUser();
            // Only views already available to the user are found, so an id outside that set
            // returns a JSON null rather than an error.
            var view = _viewService.AllViewsForUser(user.UserProviderKey).FirstOrDefault(f => f.ViewId == id);

            if (view == null)
            {
                return Json(null, JsonRequestBehavior.AllowGet);
            }

            if (draftId.HasValue)
            {
                // With draftId, the rules of the user's own draft are shown in place of the saved
                // rules. The swap happens on the loaded entity, and nothing here calls a save on
                // it.
                var draftView = _viewService.GetView(draftId.Value);
                if (draftView == null || draftView.UserProviderKey != user.UserProviderKey)
                {
                    return Json(null, JsonRequestBehavior.AllowGet);
                }

                view.ViewRules.Clear();
                view.ViewRules = draftView.ViewRules;
            }

            // Editing is allowed for the owner, or for an administrator when the group permits it.
            // For anyone else the rule list is removed from the returned model.
            var viewModel = CreatesViewModelForGetViewAndGetViewDraft(user, view, view.UserProviderKey == user.UserProviderKey || (user.IsAdministrator && view.ViewGroup.AdministratorsCanEdit), view.Title);

            return Json(viewModel, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult SetFavoriteView(int id, bool selected)
        {
            var user = MembershipR.GetUser();
            // Favorite, group favorite and open state are per-user settings, so each of these
            // three posts passes the user key and lets the service store the flag.
            _viewService.ChangeViewFavorite(id, selected, user.UserProviderKey);
            return Json("Ok");
        }

        [HttpPost]
        public JsonResult SetFavoriteViewGroup(int id, bool selected)
        {
            var user = MembershipR.GetUser();
            _viewService.ChangeViewGroupFavorite(id, selected, user.UserProviderKey);
            return Json("Ok");
        }

        [HttpPost]
        public JsonResult SetViewGroupOpen(int id, bool open)
        {
            var user = MembershipR.GetUser();
            _viewService.ChangeViewGroupOpen(id, open, user.UserProviderKey);
            return Json("Ok");
        }

        [HttpPost]
        public JsonResult SetDesktopView(int id, bool select)
        {
            var user = MembershipR.GetUser();
            // The view is looked up among the user's accessible views, and a view outside that set
            // returns false.
            var view = _viewService.AllViewsForUser(user.UserProviderKey).FirstOrDefault(f => f.ViewId == id);
            if (view == null)
            {
                return Json(false);
            }

            // Each user has at most one DesktopView row per view. The first toggle creates it with
            // the chosen Show value, and later toggles update that same row.
            var desktopView = view.DesktopViews.FirstOrDefault(fr => fr.UserProviderKey == user.UserProviderKey);
            if (desktopView == null)
            {
                view.DesktopViews.Add(new DesktopView()
                {
                    Show = select,
                    UserProviderKey = user.UserProviderKey,
                    ViewId = id
                });
            }
            else
            {
                desktopView.Show = select;
            }

            _viewService.UpdateItem(view);

            return Json("Ok");
        }

        [ExtendedAuthorize(Roles = "Operator,Administrator")]
        [HttpPost]
        public JsonResult SaveSettings(int id, string name, string color, int groupId)
        {
            var user = MembershipR.GetUser();
            var view = _viewService.GetView(id);
            // Besides the view owner and a permitted administrator, the owner of the containing
            // group may also rename, recolor or move the view.
            if (view.UserProviderKey == user.UserProviderKey || (user.IsAdministrator && view.ViewGroup.AdministratorsCanEdit) || view.ViewGroup.UserProviderKey == user.UserProviderKey)
            {
                _viewService.SaveSettings(id, name, color, groupId);
                return Json(new JsonResultModel<int, string, string>(id, name, color), JsonRequestBehavior.AllowGet);
            }

            // When denied, the response carries the stored title, so the client shows the
            // unchanged name. The color echoed back is still the one that was posted.
            return Json(new JsonResultModel<int, string, string>(id, view.Title, color), JsonRequestBehavior.AllowGet);
        }

        [ExtendedAuthorize(Roles = "Operator,Administrator")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult DeleteView(int id)
        {
            var user = MembershipR.GetUser();
            var view = _viewService.GetView(id);
            if (view.UserProviderKey == user.UserProviderKey || (user.IsAdministrator && view.ViewGroup.AdministratorsCanEdit) || view.ViewGroup.UserProviderKey == user.UserProviderKey)
            {
                _viewService.DeleteItem(id);
                return Json(true);
            }

            return Json(false);
        }

        [ExtendedAuthorize(Roles = "Operator,Administrator")]
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult DeleteViewGroup(int id)
        {
            var user = MembershipR.GetUser();
            var vg = _viewService.GetViewGroup(id);
            if (vg.UserProviderKey == user.UserProviderKey || (user.IsAdministrator && vg.AdministratorsCanEdit))
            {
                _viewService.DeleteViewGroup(id);
                return Json(true);
            }

            return Json(false);
        }

        /// <summary>
        /// The service performs the clone for the current user and its boolean result is passed
        /// through unchanged.
        /// </summary>
        public JsonResult CloneView(int id)
        {
            var user = MembershipR.GetUser();
            return Json(new JsonResultModel<bool>(_viewService.CloneView(id, user.UserProviderKey)), JsonRequestBehavior.AllowGet);
        }

        public JsonResult CloneViewGroup(int id)
        {
            var user = MembershipR.GetUser();
            return Json(new JsonResultModel<bool>(_viewService.CloneViewGroup(id, user.UserProviderKey)), JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Changes only the current user's rule-visibility flag on the view. First throws
        /// InvalidOperationException when the user has no ViewUser row for this view. A missing
        /// view is ignored and still reports true.
        /// </summary>
        public JsonResult SetVisibilityRules(int id, bool rulesVisibility)
        {
            var user = MembershipR.GetUser();
            var view = _viewService.GetView(id);
            if (view != null)
            {
                view.ViewUsers.First(fr => fr.UserProviderKey == user.UserProviderKey).RulesVisibility = rulesVisibility;
                _viewService.UpdateItem(view);
            }

            return Json(true);
        }

        /// <summary>
        /// Builds the share dialog. It is filled only for the owner, or for an administrator when
        /// the group permits it; otherwise the same partial is rendered with no model.
        /// </summary>
        public PartialViewResult PartialDialogShareViewGroup(int id)
        {
            var user = MembershipR.GetUser();
            var viewGroup = _viewService.GetViewGroup(id);
            if (viewGroup != null)
            {
                if (viewGroup.UserProviderKey == user.UserProviderKey || (user.IsAdministrator && viewGroup.AdministratorsCanEdit))
                {
                    // Shared users are labeled by looking up each provider key, and the
                    // null-conditional gives a null label for keys with no matching user.
                    // Customers come back already marked selected. Every customer group is listed,
                    // not only the chosen ones. Internal and operator groups go through helpers
                    // that receive the selected ids.
                    var model = new TicketDialogShareViewGroup()
                    {
                        Users = viewGroup.Users.Select(sl => new SelectListItem()
                        {
                            Text = MembershipR.GetUserByUserProviderKey(sl.UserProviderKey)?.FullName,
                            Value = sl.UserProviderKey
                        }).ToList(),
                        Customers = viewGroup.Customers.Select(sl => new ExtendedSelectListItem()
                        {
                            Text = sl.Name,
                            Value = sl.Id.ToString(),
                            Selected = true
                        }).ToList(),
                        CustomerGroups = _customerGroupService.CustomerGroupsQueryable().ToList().Select(sl => new SelectListItem()
                        {
                            Text = sl.Name,
                            Value = sl.Id.ToString()
                        }).ToList(),
                        InternalGroups = InternalGroupsAjaxSelect2HtmlHelper.GetSelectedInternalGroups(viewGroup.InternalGroups.Select(g => g.Id).ToList()),
                        OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(viewGroup.OperatorGroups.Select(g => g.Id).ToList()),
                        MyViewGroup = viewGroup.UserProviderKey == user.UserProviderKey
                    };

                    return PartialView("_ListDialogShareViewGroup", model);
                }


            }

            return PartialView("_ListDialogShareViewGroup");
        }

        public JsonResult SetViewShowOnDesktop(int id, bool show)
        {
            var user = MembershipR.GetUser();
            return Json(true);
        }

        /// <summary>
        /// With an id the existing group is updated and the user key is passed to the service;
        /// without one a new group is created for the user. Both paths report true.
        /// </summary>
        public JsonResult SaveGroup(int? id, string name, string color)
        {
            var user = MembershipR.GetUser();
            if (id.HasValue)
            {
                _viewService.UpdateViewGroup(id.Value, name, color, user.UserProviderKey);
            }
            else
            {
                _viewService.CreateViewGroup(name, user.UserProviderKey, color);
            }

            return Json(true);
        }

        /// <summary>
        /// New-view dialog, optionally preselecting the group it was opened from.
        /// </summary>
        public PartialViewResult GetNewView(int? viewGroupId)
        {
            return PartialView("_NewOrUpdateView", CreateNewOrUpdateViewModel(null, viewGroupId));
        }

        public PartialViewResult GetUpdateView(int id)
        {
            return PartialView("_NewOrUpdateView", CreateNewOrUpdateViewModel(id, null));
        }

        public PartialViewResult GetNewViewGroup()
        {
            return PartialView("_NewOrUpdateViewGroup", CreateNewOrUpdateViewGroupModel(null));
        }

        public PartialViewResult GetUpdateViewGroup(int id)
        {
            return PartialView("_NewOrUpdateViewGroup", CreateNewOrUpdateViewGroupModel(id));
        }

        /// <summary>
        /// Returns every group the user can see, with favorite flags resolved, together with the
        /// user for the partial to use.
        /// </summary>
        public PartialViewResult ReloadGroups()
        {
            var user = MembershipR.GetUser();

            var groups = _viewService.GetAllVisibleViewGroupsForUserWithCheckFavorite(MembershipR.GetUser().UserProviderKey);
            return PartialView("_ViewGroups", new ViewGroupsModel()
            {
                ViewGroups = groups,
                User = user
            });
        }

        /// <summary>
        /// Returns an empty model for a new group and copies name, color and id when editing. The
        /// group is not checked for null before its fields are read.
        /// </summary>
        private NewOrUpdateViewGroupModel CreateNewOrUpdateViewGroupModel(int? id)
        {
            var user = MembershipR.GetUser();
            var model = new NewOrUpdateViewGroupModel();
            if (id.HasValue)
            {
                var group = _viewService.GetViewGroup(id.Value);
                model.Color = group.Color;
                model.Name = group.Name;
                model.Id = id.Value;
            }

            return model;
        }

        private NewOrUpdateViewModel CreateNewOrUpdateViewModel(int? id, int? viewGroupId)
        {
            var user = MembershipR.GetUser();
            var model = new NewOrUpdateViewModel();
            // The group selector lists every group visible to the user. The main group appears
            // under the localized "None" label instead of its own name.
            var groups = _viewService.GetAllVisibleViewGroupsForSelect(user.UserProviderKey);

            model.Groups = groups.Select(sl => new SelectListItem()
            {
                Text = sl.IsMain ? ControllerResources.ViewController.None : sl.Name,
                Value = sl.Id.ToString()
            }).ToList();

            // Default group: the caller's viewGroupId, otherwise the main group. First throws when
            // the user has no main group among the visible ones.
            model.GroupId = viewGroupId.HasValue ? viewGroupId.Value : groups.First(fr => fr.IsMain).Id;

            if (id.HasValue)
            {
                var view = _viewService.GetView(id.Value);
                model.Color = view.Color;
                model.Name = view.Title;
                model.Id = id.Value;
                // When editing, the view's stored group overrides any default chosen above.
                model.GroupId = view.ViewGroupId;
            }

            return model;
        }

        /// <summary>
        /// Turns a View into the model the rule editor uses. Name is passed in so a draft can show
        /// a generic title and a saved view its own title.
        /// </summary>
        private ViewAjaxModel CreatesViewModelForGetViewAndGetViewDraft(MembershipUserR user, View view, bool canEdit, string name)
        {
            var viewModel = ViewAjaxModel.CreateAjaxModelFromView(view);
            viewModel.Id = view.ViewId;
            viewModel.Name = name;
            viewModel.CanEdit = canEdit;
            viewModel.BaseTicketSet = view.BaseTicketSet;
            // Per-user settings fall back when the user has no row. Favorite and RulesVisibility
            // default to true, and ShowOnDesktop defaults to the group's ShowOnDesktopDefault.
            viewModel.Favorite = view.ViewUsers.Any(an => an.UserProviderKey == user.UserProviderKey) ? view.ViewUsers.First(fr => fr.UserProviderKey == user.UserProviderKey).Favorite : true;
            viewModel.ShowOnDesktop = view.DesktopViews.Any(an => an.UserProviderKey == user.UserProviderKey) ? view.DesktopViews.First(fr => fr.UserProviderKey == user.UserProviderKey).Show : view.ViewGroup.ShowOnDesktopDefault;
            viewModel.RulesVisibility = view.ViewUsers.Any(an => an.UserProviderKey == user.UserProviderKey) ? view.ViewUsers.First(fr => fr.UserProviderKey == user.UserProviderKey).RulesVisibility : true;

            if (canEdit)
            {
                // Only editors receive the field catalogue and the per-rule operators and widget
                // types. Readers get an empty Rules list, so the rule definitions are not sent to
                // them.
                viewModel.Fields = ViewRuleDataSource.GetRuleFieldValues(null, null, null, null, null, null, null, user.UserProviderKey);
                foreach (var rule in viewModel.Rules)
                {
                    SetRuleOperatorsAndFieldType(rule);
                }
            }
            else
            {
                viewModel.Rules.Clear();
            }

            return viewModel;
        }

        /// <summary>
        /// Fills in the operators and the editor widget for one rule and recurses into its child
        /// rules depth-first, so nested rule groups of any depth are prepared.
        /// </summary>
        private void SetRuleOperatorsAndFieldType(ViewRuleModel rule)
        {
            var customField = rule.CustomFieldId.HasValue ? _customFieldService.GetByID(rule.CustomFieldId.Value) : null;
            var customformfield = rule.CustomFormFieldId.HasValue ? _customFormService.GetCustomFormField(rule.CustomFormFieldId.Value) : null;
            var sla = rule.SlaId.HasValue ? _slaService.Get(rule.SlaId.Value) : null;
            var priority = rule.PriorityId.HasValue ? _priorityService.Get(rule.PriorityId.Value) : null;
            var category = rule.CategoryId.HasValue ? _categoryService.GetCategory(rule.CategoryId.Value) : null;

            rule.Operators = ViewRuleDataSource.GetRuleOperatorValues((ViewRuleFieldEnum)rule.RuleId, customField, customformfield).ToList();
            // The rule's current Values are passed along so that operator and customer widgets can
            // rebuild the already chosen options with display names.
            rule.FieldType = GetFieldTypeAndValue(rule.RuleId, rule.CustomFieldId, rule.CustomFormFieldId, rule.SlaId, rule.PriorityId, rule.CategoryId, rule.PortalId, rule.Values);

            if (rule.Children != null && rule.Children.Count > 0)
            {
                foreach (var child in rule.Children)
                {
                    SetRuleOperatorsAndFieldType(child);
                }
            }
        }

        /// <summary>
        /// Maps a rule field to the widget type string the client renders ("spinner", "date",
        /// "time", "textbox", "dropdown", "dropdown_client", "dropdown_customer", "dropdowntree")
        /// and, where needed, to its options. Each related entity is loaded only when its id is
        /// supplied.
        /// </summary>
        private ViewFieldTypeAndValueModel GetFieldTypeAndValue(int RuleId, int? customFieldId, int? customFormFieldId, int? slaId, int? priorityId, int? categoryId, int? portalId, List<string> values = null, bool report = false)
        {
            var customField = customFieldId.HasValue ? _customFieldService.GetByID(customFieldId.Value) : null;
            var customformfield = customFormFieldId.HasValue ? _customFormService.GetCustomFormField(customFormFieldId.Value) : null;
            var sla = slaId.HasValue ? _slaService.Get(slaId.Value) : null;
            var priority = priorityId.HasValue ? _priorityService.Get(priorityId.Value) : null;
            var category = categoryId.HasValue ? _categoryService.GetCategory(categoryId.Value) : null;
            var portal = portalId.HasValue ? _portalService.GetPortal(portalId.Value) : null;

            var rule = (ViewRuleFieldEnum)RuleId;

            switch (rule)
            {
                case ViewRuleFieldEnum.HoursTillDeadLine:
                    return new ViewFieldTypeAndValueModel() { Type = "spinner" };
                case ViewRuleFieldEnum.CreatedDate:
                case ViewRuleFieldEnum.LastActivityDate:
                    // Date fields start with today's date, formatted as a short date in the
                    // current culture.
                    return new ViewFieldTypeAndValueModel() { Type = "date", Value = DateTime.Today.ToShortDateString() };
                case ViewRuleFieldEnum.CustomField:

                    // The CustomField branch expects customFieldId to be supplied; with a null
                    // customField, reading its type throws. Dropdown and checkbox-list fields
                    // offer their defined values as options. Date and time get matching pickers,
                    // and any other type falls back to a textbox.
                    if (customField.CustomFieldType == CustomFieldTypeEnum.DropDown || customField.CustomFieldType == CustomFieldTypeEnum.DropDown || customField.CustomFieldType == CustomFieldTypeEnum.CheckBoxList)
                    {
                        return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule, customField) };
                    }
                    if (customField.CustomFieldType == CustomFieldTypeEnum.Date)
                    {
                        return new ViewFieldTypeAndValueModel() { Type = "date", Value = DateTime.Today.ToShortDateString() };
                    }
                    if (customField.CustomFieldType == CustomFieldTypeEnum.Time)
                    {
                        return new ViewFieldTypeAndValueModel() { Type = "time", Value = "" };
                    }

                    return new ViewFieldTypeAndValueModel() { Type = "textbox" };

                case ViewRuleFieldEnum.CustomFormField:

                    // Same mapping as the custom-field branch, but it reads the form field's Type
                    // and passes the form field as the third argument to GetRuleValuesByField.
                    if (customformfield.Type == CustomFieldTypeEnum.DropDown || customformfield.Type == CustomFieldTypeEnum.DropDown || customformfield.Type == CustomFieldTypeEnum.CheckBoxList)
                    {
                        return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule, null, customformfield) };
                    }
                    if (customformfield.Type == CustomFieldTypeEnum.Date)
                    {
                        return new ViewFieldTypeAndValueModel() { Type = "date", Value = DateTime.Today.ToShortDateString() };
                    }
                    if (customformfield.Type == CustomFieldTypeEnum.Time)
                    {
                        return new ViewFieldTypeAndValueModel() { Type = "time", Value = "" };
                    }

                    return new ViewFieldTypeAndValueModel() { Type = "textbox", Value = "" };



                case ViewRuleFieldEnum.Sla:
                    // Sla, Priority, Category and Portal each pass their loaded entity, which may
                    // be null, through a named argument so the data source can build that field's
                    // option list.
                    return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule, sla: sla) };
                case ViewRuleFieldEnum.Priority:
                    return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule, priority: priority) };
                case ViewRuleFieldEnum.Category:
                    return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule, category: category) };
                case ViewRuleFieldEnum.Portal:
                    return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule, portal: portal) };
                case ViewRuleFieldEnum.TicketOperator:
                    {
                        // Operator options always start with the special CURRENT_USER entry. Its
                        // text is localized and its value is the enum name, so a rule can follow
                        // whoever is viewing.
                        var model = new ViewFieldTypeAndValueModel() { Type = "dropdown_client" };
                        model.Options = new List<SelectListItem>()
                        {
                            new SelectListItem()
                            {
                                Text = Languages.GetText(TicketConditionSpecialValueEnum.CURRENT_USER), Value = TicketConditionSpecialValueEnum.CURRENT_USER.ToString()
                            }
                        };

                        if (values != null)
                        {
                            // The join keeps only those saved provider keys that match a cached
                            // user and marks them selected. Keys with no cached user disappear
                            // from the options, and a key saved twice produces two options.
                            var v = MembershipR.GetAllCachedUsers().Join(values, mur => mur.UserProviderKey, u => u, (mur, u) => new SelectListItem()
                            {
                                Text = mur.FullName,
                                Value = mur.UserProviderKey,
                                Selected = true
                            });

                            model.Options.AddRange(v.ToList());
                        }

                        return model;
                    }
                case ViewRuleFieldEnum.Customer:
                    {
                        // Report mode returns the data source's plain dropdown in place of the
                        // customer widget.
                        if (report)
                        {
                            return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule) };
                        }

                        var model = new ViewFieldTypeAndValueModel() { Type = "dropdown_customer" };

                        if (values != null)
                        {
                            model.Options = new List<SelectListItem>();
                            // Saved customer values are numeric ids plus an optional EMPTY_VALUE
                            // marker. The marker is filtered out before Convert.ToInt32, and any
                            // other non-numeric value would throw FormatException.
                            var valuesInt = values.Where(wh => wh != "EMPTY_VALUE").Select(sl => Convert.ToInt32(sl)).ToList();
                            var values2 = _customerService.Query().Where(wh => valuesInt.Contains(wh.Id)).ToList().Select(sl => new SelectListItem()
                            {
                                Text = sl.Name,
                                Value = sl.Id.ToString(),
                                Selected = true
                            }).ToList();
                            model.Options.AddRange(values2.ToList());

                            // Example: values ["5", "EMPTY_VALUE", "9"] give selected options for
                            // customers 5 and 9, and then the localized "without customer" entry
                            // is inserted at index 0, above them.
                            if (values.Any(wh => wh == "EMPTY_VALUE"))
                            {
                                model.Options.Insert(0, new SelectListItem() { Value = "EMPTY_VALUE", Text = $"({LocalResources.Tickets._Tickets.WithoutCustomer})" });
                            }
                        }


                        return model;
                    }
                case ViewRuleFieldEnum.TicketStates:
                    return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule) };
                case ViewRuleFieldEnum.OperatorGroup:
                    return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule) };
                case ViewRuleFieldEnum.TicketService:

                    var user = MembershipR.GetUser();
                    // The service tree comes from the submitter-facing list for this user. A fixed
                    // entry at depth 0 with the EMPTY_VALUE id is inserted at the top so a rule
                    // can match tickets without a service.
                    var list = _serviceService.GetServiceTreeForDDLForSubmitter(user.UserProviderKey);

                    list.Insert(0, new ServiceTreeDropDownListItem()
                    {
                        Depth = 0,
                        Id = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString(),
                        IsDepartment = false,
                        Name = "-- Bez služby --"
                    });

                    // The tree feeds the hierarchical picker, and Options still carries the data
                    // source's flat value list.
                    return new ViewFieldTypeAndValueModel() { Type = "dropdowntree", Tree = list, Options = ViewRuleDataSource.GetRuleValuesByField(rule) };
                case ViewRuleFieldEnum.PostponedDate:
                    // Postponed date uses the time widget with an empty starting value, unlike
                    // CreatedDate, which starts at today.
                    return new ViewFieldTypeAndValueModel() { Type = "time", Value = "" };
                default:
                    // Every field without its own case, including values outside the enum produced
                    // by the int cast, gets a dropdown from the data source.
                    return new ViewFieldTypeAndValueModel() { Type = "dropdown", Options = ViewRuleDataSource.GetRuleValuesByField(rule) };
            }
        }
    }
}
