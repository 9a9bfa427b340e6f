/*
 * Serves the inventory vendor pages: an index page whose grid fetches its rows from a separate
 * JSON action, create and edit forms that copy fields between VendorModel and the InventoryVendor
 * entity, and a delete post. All reads and writes go through the injected inventory service.
 * Emails and phones are lists on the form but are stored as one semicolon-joined string, which
 * Edit splits back into lists.
 */
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Areas.Inventory.Models;
using RequestorWebMVC.Models.Attributes;
using Trirand.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    /// <summary>
    /// Access is limited through ExtendedAuthorize to the Operator and Administrator roles.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class VendorsController : Controller
    {
        private readonly IInventoryService _inventoryService;

        public VendorsController(IInventoryService inventoryService)
        {
            _inventoryService = inventoryService;

        }

        public ActionResult Index()
        {
            var model = new VendorsModel();
            model.VendorsGrid.ID = "VendorsGrid";
            // The grid requests its rows from VendorsData at this URL, so the page itself carries
            // no vendor data.
            model.VendorsGrid.DataUrl = Url.Action("VendorsData");

            return View(model);
        }

        public JsonResult VendorsData()
        {
            var model = new VendorsModel();
            // ToList loads the vendors before the projection, so Url.Action and HtmlEncode run in
            // memory rather than inside a query; Name becomes a link to Edit, the other text is
            // encoded, and Actions is left as an empty column.
            var data = _inventoryService.GetVendors().ToList().AsQueryable().Select(c => new
            {
                Id = c.Id,
                Name = "<a href=\"" + Url.Action("Edit", new { id = c.Id }) + "\" >" + System.Web.HttpUtility.HtmlEncode(c.Name) + "</a>",
                ContactPerson = System.Web.HttpUtility.HtmlEncode(c.ContactPerson),
                Emails = System.Web.HttpUtility.HtmlEncode(c.Emails),
                Telephones = System.Web.HttpUtility.HtmlEncode(c.Phones),
                www = System.Web.HttpUtility.HtmlEncode(c.Web),
                Actions = ""
            });
            
            // DataBind applies the grid request's paging and sorting to the projected rows and
            // returns them as JSON.
            return model.VendorsGrid.DataBind(data);
        }

        public ActionResult New()
        {
            var model = new VendorModel();
            return View(model);
        }

        [HttpPost]
        public ActionResult New(VendorModel model)
        {
            // When validation fails, the form is shown again with the posted values and their
            // errors.
            if (ModelState.IsValid)
            {
                var item = new Requestor.Domain.Model.Entities.InventoryVendor()
                {
                    City = model.City,
                    ContactPerson = model.ContactPerson,
                    CountryCode = model.CountryCode,
                    Description = model.Description,
                    Emails = string.Join(";", model.EmailList),
                    Name = model.Name,
                    Phones = string.Join(";", model.PhoneList),
                    PostalCode = model.PostalCode,
                    StreetNo = model.StreetNo,
                    Web = model.Web
                };

                _inventoryService.AddVendor(item);
                
                return RedirectToAction("Index");
            }

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            var entity = _inventoryService.GetVendor(id);

            var model = new VendorModel();

            model.City = entity.City;
            model.ContactPerson = entity.ContactPerson;
            model.CountryCode = entity.CountryCode;
            model.Description = entity.Description;
            // Splitting reverses the join: "a@x;b@y" gives two entries, while an empty stored
            // string gives one empty entry.
            model.EmailList = entity.Emails.Split(';').ToList();
            model.Id = entity.Id;
            model.Name = entity.Name;
            model.PhoneList = entity.Phones.Split(';').ToList();
            model.PostalCode = entity.PostalCode;
            model.StreetNo = entity.StreetNo;
            model.Web = entity.Web;

            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(VendorModel model)
        {
            if (ModelState.IsValid)
            {
                // The stored entity is reloaded and only the form's fields are copied onto it, so
                // any other fields keep their saved values.
                var item = _inventoryService.GetVendor(model.Id);

                item.City = model.City;
                item.ContactPerson = model.ContactPerson;
                item.CountryCode = model.CountryCode;
                item.Description = model.Description;
                item.Emails = string.Join(";", model.EmailList);
                item.Name = model.Name;
                item.Phones = string.Join(";", model.PhoneList);
                item.PostalCode = model.PostalCode;
                item.StreetNo = model.StreetNo;
                item.Web = model.Web;

            _inventoryService.UpdateVendor(item);

                return RedirectToAction("Index");
            }

            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            // After the vendor with this id is deleted, the user is sent back to the index grid.
            _inventoryService.DeleteVendor(id);
            return RedirectToAction("Index");
        }

    }
}
