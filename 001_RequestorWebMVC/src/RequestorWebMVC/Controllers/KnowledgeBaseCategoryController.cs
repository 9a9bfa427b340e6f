/*
 * Serves the knowledge-base category editor: a partial view that creates or edits a category, and
 * JSON actions that save or delete one. On save, the category's access lists (customers, operator
 * groups, internal groups and single users) and its visibility come from the parent category or
 * from the posted ids. When they come from the posted ids, CheckRule walks up the ancestor chain
 * looking for users this category admits but an ancestor shuts out. Those users are reported as an
 * HTML message after the category has already been saved. Each action that changes data ends with
 * one SaveChanges on the shared unit of work.
 */
using System;

using System.Linq;
using Newtonsoft.Json;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using MembershipUserR = Requestor.Application.Core.Users.MembershipUserR;
using System.Web.Mvc;
using System.Collections.Generic;
using Requestor.Application.Core.Utils;
using System.Drawing;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Every action here needs the Administrator or Operator role and must also pass the module
    /// check.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator,Operator")]
    [RequestorModuleAuthorize]
    public class KnowledgeBaseCategoryController : Controller
    {
        /// <summary>
        /// Each action that changes data calls _unitOfWork.SaveChanges after its service calls; the
        /// other services resolve posted ids into groups and customers.
        /// </summary>
        private IUnitOfWork _unitOfWork;
        private IKnowledgeBaseService _knowledgeBaseService;
        private IInternalGroupService _internalGroupService;
        private IOperatorGroupService _operatorGroupService;
        private ICustomerService _customerService;

        public KnowledgeBaseCategoryController(IUnitOfWork unitOfWork, 
            IKnowledgeBaseService knowledgeBaseService, 
            IInternalGroupService internalGroupService, 
            IOperatorGroupService operatorGroupService, 
            ICustomerService customerService)
        {
            _unitOfWork = unitOfWork;
            _knowledgeBaseService = knowledgeBaseService;
            _internalGroupService = internalGroupService;
            _operatorGroupService = operatorGroupService;
            _customerService = customerService;
        }

        /// <summary>
        /// Saves a category posted from the editor and returns "Ok", or an HTML warning that lists
        /// the users who can open this category but not one of its ancestors.
        /// </summary>
        [HttpPost]
        public JsonResult NewOrUpdateCategory(CategoryModel model)
        {
            // The new instance and its CreatedUTC are used only for inserts. On an edit it is
            // replaced by the stored category, so the original creation time is kept.
            KbCategory category = new KbCategory();
            category.CreatedUTC = DateTime.UtcNow;
            bool rule;
            Dictionary<KbCategory, List<string>> cantGoToParents;

            if (model.Id.HasValue)
            {
                category = _knowledgeBaseService.GetCategory(model.Id.Value);
            }
            category.LastUpdatedAtUTC = DateTime.UtcNow;
            category.Description = model.Description;
            category.InheritsFromParentDocument = model.InheritsFromParentDocument;
            // The posted visibility can be overwritten below when the category inherits its rights
            // from the parent.
            category.Visibility = (KnowledgeBaseVisibilityTypeEnum)model.VisibilityType;
            category.Name = model.Name;
            // rule stays true unless CheckRule runs and fails; cantGoToParents then maps each
            // ancestor that fails to the provider keys of the users it shuts out.
            rule = true;
            cantGoToParents = new Dictionary<KbCategory, List<string>>();

            // -1 is the "-" placeholder that NewOrEditCategory puts at the top of the tree, so the
            // category becomes a root and takes its rights from the form.
            if(model.ParentId == -1)
            {
                category.ParentId = null;
                SetAuthorization(ref category, model);
            }
            else
            {
                category.ParentId = model.ParentId;
                // Inheriting copies the parent's groups, customers, users and visibility; no rule
                // check is run because the rights match the parent's.
                if(model.InheritsFromParentDocument)
                {
                    KbCategory cat = _knowledgeBaseService.GetCategory(model.ParentId);
                    SetAuthorization(ref category, cat);
                }
                else
                {
                    KbCategory parent = _knowledgeBaseService.GetCategory(model.ParentId);
                    // Rights are built from the form first, because CheckRule compares the
                    // category's loaded groups and users with those of each ancestor.
                    SetAuthorization(ref category, model);
                    rule = CheckRule(parent, category, ref cantGoToParents);
                }
            }

            if (model.Id.HasValue)
                _knowledgeBaseService.UpdateCategory(category);
            else
                _knowledgeBaseService.InsertCategory(category);
            // The save comes before the rule result is read, so a failed check does not block the
            // change; it only turns the response into a warning.
            _unitOfWork.SaveChanges();

            if (!rule)
            {
                string response = "";
                // Builds one HTML line per ancestor that fails, ending in <br />.
                foreach (KeyValuePair<KbCategory, List<string>> entry in cantGoToParents)
                {
                    response += ControllerResources.KnowledgeBaseCategoryController.User + " ";
                    foreach(string usrPk in entry.Value)
                    {
                        // Names are HTML-encoded because the finished text carries <br /> markup.
                        response += System.Web.HttpUtility.HtmlEncode(MembershipR.GetUserByUserProviderKey(usrPk).FullName) + ", ";
                    }
                    // Cuts the trailing ", " left by the loop, so "User A, B, " becomes "User A,
                    // B".
                    response = response.Substring(0, response.LastIndexOf(","));

                    // One user takes the singular wording and several take the plural; the same
                    // choice repeats for the "has not / have not" part.
                    if(entry.Value.Count == 1)
                    {
                        response += " " + ControllerResources.KnowledgeBaseCategoryController.Will;
                    }
                    else
                    {
                        response += " " + ControllerResources.KnowledgeBaseCategoryController.Will2;
                    }

                    response += " " + ControllerResources.KnowledgeBaseCategoryController.ToFolder + " " + System.Web.HttpUtility.HtmlEncode(model.Name) + " " + ControllerResources.KnowledgeBaseCategoryController.AccessDue + ":";

                    if (entry.Value.Count == 1)
                    {
                        response += " " + ControllerResources.KnowledgeBaseCategoryController.HasNot;
                    }
                    else
                    {
                        response += " " + ControllerResources.KnowledgeBaseCategoryController.HaveNot;
                    }

                    response += " " + ControllerResources.KnowledgeBaseCategoryController.AccessToFolder + " " + System.Web.HttpUtility.HtmlEncode(entry.Key.Name) + "<br />";
                }
                return Json(response);
            }

            return Json("Ok");
        }

        /// <summary>
        /// Builds the editor model: a parent-choice tree for the current user and, when id is
        /// given, the stored values of that category.
        /// </summary>
        public PartialViewResult NewOrEditCategory(int? id, int? rootId)
        {
            MembershipUserR usr = MembershipR.GetUser();
            // The forest of categories this user may see hangs under one "-" node with Id -1,
            // which NewOrUpdateCategory reads as "no parent". rootId preselects a parent, and with
            // no rootId the "-" node is chosen.
            CategoryModel model = new CategoryModel {
                CategoriesTree = new List<KbCategory> { new KbCategory { 
                    Name = "-", 
                    Id = -1, 
                    Children = _knowledgeBaseService.GetCategoriesForest(usr.IsAdministrator, usr.IsOperator, usr.UserProviderKey)} },
                ParentId = rootId?? -1,
                VisibilityType = 1
            };

            if (id.HasValue)
            {
                KbCategory category = _knowledgeBaseService.GetCategory(id.Value);

                model.Id = category.Id;
                model.Name = category.Name;
                model.Description = category.Description;
                // A root category maps back to -1 so that the "-" node is selected.
                model.ParentId = category.ParentId ?? -1;
                model.VisibilityType = (int)category.Visibility;
                model.InheritsFromParentDocument = category.InheritsFromParentDocument;

                // Each access list is sent twice: as preselected items that show names, and as a
                // plain id list that is posted back.
                model.SelectListItemCustomers = category.Customers.Select(s => new ExtendedSelectListItem { Value = s.Id.ToString(), Text = s.Name, Selected = true }).ToList();
                model.Customers = category.Customers.Select(sl => sl.Id).ToList();

                model.SelectListItemInternalGroups = category.InternalGroups.Select(s => new UserGroupsAjaxSelect2SelectListItem {
                    Text = s.Name,
                    Value = s.Id.ToString(),
                    Color = s.Color,
                    Domain = s.AdUserGroup != null ? s.AdUserGroup.Domain : null,
                    Selected = true
                }).ToList();
                model.InternalGroups = category.InternalGroups.Select(sl => sl.Id).ToList();

                model.SelectListItemOperatorGroups = category.OperatorGroups.Select(s => new UserGroupsAjaxSelect2SelectListItem
                {
                    Text = s.Name,
                    Value = s.Id.ToString(),
                    Color = s.Color,
                    Domain = s.AdUserGroup != null ? s.AdUserGroup.Domain : null,
                    Selected = true
                }).ToList();
                model.OperatorGroups = category.OperatorGroups.Select(sl => sl.Id).ToList();

                // Single users are stored only by provider key, so each key is looked up to build
                // its display item.
                model.SelectListItemUsers = category.KbCategoryUsers.Select(s => new UsersAjaxSelect2SelectListItem(Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(s.UserProviderKey)) { Selected = true }).ToList();

                // Gives the view the ids of all descendants of this category.
                model.ChildrenIds = GetChildrenIds(category);
            }

            return PartialView("_NewOrEditCategory", model);
        }

        /// <summary>
        /// Recursively collects all descendant ids, with deeper levels first. For A with children B
        /// (which has child C) and D, the call returns [C, B, D]. A category with no children
        /// returns an empty list.
        /// </summary>
        private List<int> GetChildrenIds(KbCategory category)
        {
            List<int> ret = new List<int>();
            foreach(KbCategory cat in category.Children)
            {
                ret.AddRange(GetChildrenIds(cat));
            }
            ret.AddRange(category.Children.Select(sl => sl.Id));

            return ret;
        }

        /// <summary>
        /// Deletes the category by id and commits it at once; the response is always "Ok".
        /// </summary>
        [HttpPost]
        public JsonResult DeleteCategory(int id)
        {
            _knowledgeBaseService.DeleteCategory(id);
            _unitOfWork.SaveChanges();

            return Json("Ok");
        }

        /// <summary>
        /// Checks an optional uploaded image. A missing or empty file is valid and leaves image
        /// null. A readable image is returned on a white canvas.
        /// </summary>
        bool ValidateForm(out string error, out Image image, KnowledgeBaseCategoryModel model)
        {
            error = null;
            image = null;

            if (model.File != null && model.File.ContentLength > 0)
            {
                try { 
                    // The second argument turns on the image's embedded colour management. GDI+
                    // throws ArgumentException when the stream is not a valid image format.
                    Image img = Image.FromStream(model.File.InputStream, true);
                    image = ImageUtils.WhiteCanvas(img);
                }
                catch (System.ArgumentException)
                {
                    error = ControllerResources.KnowledgeBaseCategoryController.WrongImageFormat;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Walks from parent up to the root and checks whether every user the category admits
        /// through groups, customers or direct entries is also admitted by each restricted
        /// ancestor. Each failing ancestor is added to usersCanNotGoToParent. The walk goes on
        /// above a failure, so the message can list every blocking level. It stops early at a
        /// CustomRights ancestor that admits everyone.
        /// </summary>
        private bool CheckRule(KbCategory parent, KbCategory model, ref Dictionary<KbCategory, List<string>> usersCanNotGoToParent)
        {
            if(parent.Visibility == KnowledgeBaseVisibilityTypeEnum.LoadUsers)
            {
                // When both are LoadUsers no user comparison is made at this level, and only the
                // rest of the chain decides.
                if (model.Visibility == KnowledgeBaseVisibilityTypeEnum.LoadUsers)
                    return parent.ParentId == null || CheckRule(parent.Parent, model, ref usersCanNotGoToParent);

                // Provider keys are gathered from all four sources; a user reached through two
                // sources appears once for each.
                List<string> users = model.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                users.AddRange(model.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                users.AddRange(model.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                users.AddRange(model.KbCategoryUsers.Select(sl => sl.UserProviderKey).ToList());

                List<string> parentUsers = parent.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                parentUsers.AddRange(parent.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                parentUsers.AddRange(parent.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                parentUsers.AddRange(parent.KbCategoryUsers.Select(sl => sl.UserProviderKey).ToList());

                List<string> cantGoToParent = new List<string>();
                foreach (string user in users)
                {
                    // Under a LoadUsers ancestor, operators are never reported; only other users
                    // are checked against the ancestor's users.
                    if (!MembershipR.GetUserByUserProviderKey(user).IsOperator)
                    {
                        // The comparison is by key string: a null result means the key is missing
                        // from the ancestor's list.
                        if (parentUsers.FirstOrDefault(fr => fr == user) == null)
                        {
                            cantGoToParent.Add(user);
                        }
                    }
                }
                if(cantGoToParent.Count > 0)
                {
                    usersCanNotGoToParent.Add(parent, cantGoToParent);
                    // The result from higher up is ignored here; the call only adds more entries,
                    // and this level already returns false.
                    if(parent.ParentId != null)
                    {
                        CheckRule(parent.Parent, model, ref usersCanNotGoToParent);
                    }
                    return false;
                }
            }
            // A LoadUsers ancestor that passed also reaches this test; since it is not
            // CustomRights, the else branch below carries the walk upward.
            if(parent.Visibility == KnowledgeBaseVisibilityTypeEnum.CustomRights)
            {
                List<string> users = model.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                users.AddRange(model.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                users.AddRange(model.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                users.AddRange(model.KbCategoryUsers.Select(sl => sl.UserProviderKey).ToList());

                List<string> parentUsers = parent.OperatorGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList();
                parentUsers.AddRange(parent.InternalGroups.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                parentUsers.AddRange(parent.Customers.SelectMany(sl => sl.Users).Select(sl => sl.UserProviderKey).ToList());
                parentUsers.AddRange(parent.KbCategoryUsers.Select(sl => sl.UserProviderKey));

                List<string> cantGoToParent = new List<string>();
                foreach (string user in users)
                {
                    // CustomRights makes no exception for operators: every admitted user must
                    // appear in the ancestor's lists.
                    if (parentUsers.FirstOrDefault(fr => fr == user) == null)
                    {
                        cantGoToParent.Add(user);
                    }
                }
                // If the CustomRights ancestor admits everyone, the code falls through to return
                // true without checking ancestors above it.
                if(cantGoToParent.Count > 0)
                {
                    usersCanNotGoToParent.Add(parent, cantGoToParent);
                    if (parent.ParentId != null)
                    {
                        CheckRule(parent.Parent, model, ref usersCanNotGoToParent);
                    }
                    return false;
                }
            }
            else
            {
                // Any other visibility imposes nothing at this level, so the answer comes from the
                // grandparent, or is true at the root.
                if (parent.ParentId != null)
                {
                    return CheckRule(parent.Parent, model, ref usersCanNotGoToParent);
                }
            }

            return true;
        }

        /// <summary>
        /// Makes newCategory take parent's rights. Existing collections are emptied first. Direct
        /// users are rebuilt as new KbCategoryUser entries linked to newCategory. Customers,
        /// operator groups and internal groups are taken as the parent's collections, and
        /// visibility is copied.
        /// </summary>
        private void SetAuthorization(ref KbCategory newCategory, KbCategory parent)
        {
            if (newCategory.Customers != null)
                newCategory.Customers.Clear();
            if (newCategory.OperatorGroups != null)
                newCategory.OperatorGroups.Clear();
            if (newCategory.InternalGroups != null)
                newCategory.InternalGroups.Clear();
            if (newCategory.KbCategoryUsers != null)
                newCategory.KbCategoryUsers.Clear();

            foreach(KbCategoryUser user in parent.KbCategoryUsers)
            {
                // The users collection is created lazily, so a parent with no direct users leaves
                // it as it was after clearing, possibly null.
                if (newCategory.KbCategoryUsers == null)
                    newCategory.KbCategoryUsers = new List<KbCategoryUser>();
                newCategory.KbCategoryUsers.Add(new KbCategoryUser { KbCategory = newCategory, UserProviderKey = user.UserProviderKey });
            }

            newCategory.Customers = parent.Customers;
            newCategory.OperatorGroups = parent.OperatorGroups;
            newCategory.InternalGroups = parent.InternalGroups;
            newCategory.Visibility = parent.Visibility;
        }

        /// <summary>
        /// Rebuilds newCategory's rights from the posted ids. Each of the four collections is
        /// created if null and then emptied, so an id list left out of the post ends up empty
        /// rather than unchanged.
        /// </summary>
        private void SetAuthorization(ref KbCategory newCategory, CategoryModel model)
        {
            if (newCategory.InternalGroups == null)
                newCategory.InternalGroups = new List<InternalGroup>();
            newCategory.InternalGroups.Clear();

            if (newCategory.Customers == null)
                newCategory.Customers = new List<Customer>();
            newCategory.Customers.Clear();

            if (newCategory.OperatorGroups == null)
                newCategory.OperatorGroups = new List<OperatorGroup>();
            newCategory.OperatorGroups.Clear();

            if (newCategory.KbCategoryUsers == null)
                newCategory.KbCategoryUsers = new List<KbCategoryUser>();
            newCategory.KbCategoryUsers.Clear();

            if (model.InternalGroups != null)
            {
                foreach (int id in model.InternalGroups)
                {
                    // Each id is resolved through its service, so the category holds the loaded
                    // entities that CheckRule later reads users from.
                    newCategory.InternalGroups.Add(_internalGroupService.Get(id));
                }
            }

            if (model.OperatorGroups != null)
            {
                foreach (int id in model.OperatorGroups)
                {
                    newCategory.OperatorGroups.Add(_operatorGroupService.Get(id));
                }
            }

            if (model.Customers != null)
            {
                foreach (int id in model.Customers)
                {
                    newCategory.Customers.Add(_customerService.Get(id));
                }
            }

            if (model.Users != null)
            {
                foreach (string user in model.Users)
                {
                    // A new category has no id yet, so -1 is used as the KbCategoryId.
                    newCategory.KbCategoryUsers.Add(new KbCategoryUser { UserProviderKey = user, KbCategoryId = model.Id ?? -1 });
                }
            }

            // Visibility comes from the form, the same value NewOrUpdateCategory already set.
            newCategory.Visibility = (KnowledgeBaseVisibilityTypeEnum)model.VisibilityType;
        }
    }
}
