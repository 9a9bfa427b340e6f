/*
 * Administers customer groups: an index page whose grid pulls paged rows from CustomerGroupsData,
 * and create, edit and delete actions over ICustomerGroupService. Create and edit share
 * NewOrEditCustomerGroupModel, show the form again when model validation fails, and return to the
 * index after saving.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The customer groups page (Index.cshtml with its grid), the New and Edit pages over _Group.cshtml,
    /// and the Edit/{id} link the customer pages and the user box show for a group.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class CustomerGroupsController : Controller
    {
        private readonly ICustomerGroupService _customerGroupService;

        public CustomerGroupsController(ICustomerGroupService customerGroupService)
        {
            _customerGroupService = customerGroupService;
        }

        public ActionResult Index()
        {
            return View();
        }

        public JsonResult CustomerGroupsData(int page, int rows, string sidx, string sord, string Name)
        {
            var groups = _customerGroupService.CustomerGroupsQueryable();
            if (!string.IsNullOrEmpty(Name))
            {
                // The filter stays on the query, so the provider runs the Contains match, and the
                // count below reflects it.
                groups = groups.Where(wh => wh.Name.Contains(Name));
            }
            // The count is taken before paging, so records and total describe the whole filtered
            // set, e.g. 25 groups at 10 rows give total 3.
            var count = groups.Count();
            // Any sord other than "asc", including null, sorts by name descending; sidx is not
            // used.
            var data = (sord != "asc" ? groups.OrderByDescending(or => or.Name) : groups.OrderBy(or => or.Name))
                .Skip((page - 1) * rows)
                .Take(rows)
                .Select(sl => new { sl.Id, sl.Name, sl.Color, NumberOfCustomers = sl.Customers.Count })
                .ToList();

            return Json(new
            {
                page,
                total = Math.Ceiling(count / Convert.ToSingle(rows)),
                records = count,
                rows = data
            }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult New()
        {
            return View(new NewOrEditCustomerGroupModel());
        }

        [HttpPost]
        public ActionResult New(NewOrEditCustomerGroupModel model)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }
            _customerGroupService.Create(new CustomerGroup { Name = model.Name, Description = model.Description, Color = model.Color });

            return RedirectToAction("Index");
        }

        public ActionResult Edit(int id)
        {
            var group = _customerGroupService.Get(id);
            if (group == null)
            {
                return HttpNotFound();
            }

            return View(new NewOrEditCustomerGroupModel { Id = group.Id, Name = group.Name, Description = group.Description, Color = group.Color });
        }

        [HttpPost]
        public ActionResult Edit(NewOrEditCustomerGroupModel model)
        {
            if (!ModelState.IsValid)
            {
                return View(model);
            }
            // A new entity is built from the posted fields, Id included, and handed to the
            // service's Edit.
            _customerGroupService.Edit(new CustomerGroup { Id = model.Id, Name = model.Name, Description = model.Description, Color = model.Color });

            return RedirectToAction("Index");
        }

        public ActionResult Delete(int id)
        {
            _customerGroupService.Delete(id);

            return RedirectToAction("Index");
        }
    }
}
