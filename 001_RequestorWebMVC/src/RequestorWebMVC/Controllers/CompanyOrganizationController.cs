/*
 * Administrator-only controller that edits the company organization tree. Index and ReloadTree
 * render the tree from the root position, and DialogCompanyOrganization fills a create or edit
 * form. AddOrUpdateWorkPosition then inserts or updates the node with its user keys through the
 * node service, choosing the path by model.Edit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System.Web.Script.Serialization;
using Requestor.Application.Core.Users;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class CompanyOrganizationController : Controller
    {
        private ICompanyOrganizationNodeService _companyOrganizationService;

        public CompanyOrganizationController(ICompanyOrganizationNodeService companyOrganizationService)
        {
            this._companyOrganizationService = companyOrganizationService;
        }

        public ActionResult Index()
        {
            return View(new CompanyOrganizationTreeModel
            {
                rootWorkPosition = _companyOrganizationService.GetRootPosition()
            });
        }

        public PartialViewResult ReloadTree()
        {
            return PartialView("_TreeView", new CompanyOrganizationTreeModel
            {
                rootWorkPosition = _companyOrganizationService.GetRootPosition()
            });
        }

        public PartialViewResult DialogCompanyOrganization(int? id, int type)
        {
            var model = new CompanyOrganizationModel();
            model.RootWorkPositionAsList = new List<CompanyOrganizationNode>();
            var root = _companyOrganizationService.GetRootPosition();
            // The type comes from the request for new nodes and is overwritten by the stored type
            // when editing.
            model.Type = (Requestor.Domain.Model.Enumerations.CompanyOrganizationNodeEnum)type;
            // Parent choices are loaded only when a root exists.
            if (root != null)
            {
                model.RootWorkPositionAsList.Add(root);
                model.AllCompanyOrganizationList = _companyOrganizationService.GetAll();
            }
            if (id != null)
            {
                var item = _companyOrganizationService.Get((int)id);
                if (item != null)
                {
                    model.Edit = true;
                    model.Id = (int)id;
                    model.Title = item.Title;
                    model.Type = item.Type;
                    model.Description = item.Description;
                    // Users keep their stored Index order. A key unknown to MembershipR shows with
                    // empty text here but is left out of Users below.
                    model.SelectedUsers = item.Users.OrderBy(or => or.Index).ToList().Select(
                        sl => new SelectListItem { Value = sl.UserProviderKey, Text = MembershipR.GetUserByUserProviderKey(sl.UserProviderKey) == null ? "" : MembershipR.GetUserByUserProviderKey(sl.UserProviderKey).FullName })
                        .ToList();
                    model.Users = item.Users.Select(sl => sl.UserProviderKey).Where(
                            us => MembershipR.GetUserByUserProviderKey(us) != null).ToList();
                    if (item.ParentId != null)
                    {
                        model.ParentId = item.ParentId.Value;
                    }
                }
            }
            return PartialView("_DialogCompanyOrganization", model);
        }

        [HttpPost]
        public JsonResult Delete(int id)
        {
            // Read before deletion so its Title and Type can still be returned.
            var item = _companyOrganizationService.Get(id);
            _companyOrganizationService.Delete(id);
            return Json(new {item.Title, item.Type });
        }

        public JsonResult GetDepartmens()
        {
            return Json(_companyOrganizationService.GetDepartmentsTreeOnly());
        }
        /// <summary>
        /// Returns positions under the given department ids as a partial view.
        /// </summary>
        public PartialViewResult GetWorkPositionForDepartments(List<int> id)
        {
            return PartialView("_WorkPositionForDepartments", new WorkPositionNodeModel { WorkPositions = _companyOrganizationService.GetWorkPositionForDepartments(id) });
        }

        [HttpPost]
        public JsonResult AddOrUpdateWorkPosition(CompanyOrganizationModel model)
        {
            if (!model.Edit)
            {
                _companyOrganizationService.Insert(new CompanyOrganizationNode
                {
                    Description = model.Description,
                    ParentId = model.ParentId,
                    Title = model.Title,
                    Type = model.Type
                }, model.Users);
            }
            else
            {
                _companyOrganizationService.Update(new CompanyOrganizationNode
                {
                    Description = model.Description,
                    ParentId = model.ParentId,
                    Title = model.Title,
                    Id = model.Id,
                    Type = model.Type
                }, model.Users);
            }
            // isEdit comes from a non-zero Id, not from model.Edit.
            return Json(new { isEdit = (model.Id != 0) , model.Title, type = model.Type });
        }
    }
}
