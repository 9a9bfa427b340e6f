/*
 * Serves the inventory relationship-type screens. Index and PartialTable render the full list from
 * the inventory service. PartialInventoryItem renders the single-item form, either for a stored
 * type or for a new blank one. New and Edit receive that form by POST and answer with the JSON
 * string "ok", while Delete removes a type by its Id and returns to Index.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    /// <summary>
    /// Every action here sits behind ExtendedAuthorize with the Operator and Administrator roles.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class InventoryRelationshipController : Controller
    {
        private IUnitOfWork _unitOfWork;
        private IInventoryService _inventoryService;

        public InventoryRelationshipController(IUnitOfWork unitOfWork, IInventoryService inventoryService)
        {
            _unitOfWork = unitOfWork;
            _inventoryService = inventoryService;
        }

        public ActionResult Index()
        {
            return View(_inventoryService.GetRelationshipType());
        }

        /// <summary>
        /// A null index yields an unsaved type preset to Manual, so the same partial also serves as
        /// the create form; a value loads the stored type with that id for editing.
        /// </summary>
        public System.Web.Mvc.ActionResult PartialInventoryItem(int? index)
        {
            if (index.HasValue)
            {
                var item = _inventoryService.GetRelationshipType(index.Value);
                return PartialView("_PartialInventoryItem", item);
            }

            return PartialView("_PartialInventoryItem", new ConfigurationItemRelationshipType
            {
                Type = ConfigurationItemRelationEnum.Manual
            });
        }

        public System.Web.Mvc.ActionResult PartialTable()
        {
            return PartialView("_TableRelationship", _inventoryService.GetRelationshipType());
        }

        [HttpPost]
        public JsonResult New(ConfigurationItemRelationshipType model)
        {
            _inventoryService.InsertConfigurationItemRelationshipType(model);

            return Json("ok");
        }

        [HttpPost]
        public JsonResult Edit(ConfigurationItemRelationshipType model)
        {
            // Edit reloads the stored type and copies only the name, inverse name, description and
            // type onto it. Any other state the stored entity holds is kept rather than replaced
            // by bound form values.
            var exist = _inventoryService.GetRelationshipType(model.Id);

            exist.RelationshipName = model.RelationshipName;
            exist.RelationshipNameInversion = model.RelationshipNameInversion;
            exist.Description = model.Description;
            exist.Type = model.Type;

            _inventoryService.EditConfigurationItemRelationshipType(exist);

            return Json("ok");
        }

        public ActionResult Delete(int id)
        {
            _inventoryService.DeleteConfigurationItemRelationshipType(id);
            return RedirectToAction("Index");
        }
    }
}
