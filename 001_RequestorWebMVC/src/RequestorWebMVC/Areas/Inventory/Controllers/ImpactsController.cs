/*
 * Handles the inventory impact list. The page and its table partial both show impacts sorted by
 * Position. Edits and additions go through a partial form and JSON endpoints, reordering goes
 * through FilterMove, and deleting returns to the list.
 */
using Requestor.Domain.Model.Entities;
using System.Web.Mvc;
using System.Linq;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Inventory.Models;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class ImpactsController : Controller
    {
        private IUnitOfWork _unitOfWork;
        private IInventoryService _inventoryService;


        public ImpactsController(IUnitOfWork unitOfWork, IInventoryService inventoryService)
        {
            _unitOfWork = unitOfWork;
            _inventoryService = inventoryService;
        }
        public ActionResult Index()
        {
            var model = new ImpactListModel();
            // Sorting by Position makes the list reflect the order changed by FilterMove.
            model.InventoryImpacts = _inventoryService.GetAllImapcts().OrderBy(or => or.Position).ToList();

            return View(model);
        }

        [HttpPost]
        public JsonResult FilterMove(int index, bool moveDown)
        {
            // Reordering is delegated to the service, and the constant "OK" is returned without
            // any result from it.
            _inventoryService.FilterMove(index, moveDown);
            return Json("OK");
        }

        public PartialViewResult PartialTable()
        {
            var model = new ImpactListModel();
            model.InventoryImpacts = _inventoryService.GetAllImapcts().OrderBy(or => or.Position).ToList();
            return PartialView("_TableImpact", model);
        }

        public PartialViewResult EditPartial(int id)
        {
            var model = _inventoryService.GetImpact(id);
            return PartialView("_EditImpact", model);
        }

        /// <summary>
        /// This action has no HttpPost attribute, so it accepts any verb; the impact is bound from
        /// the request values.
        /// </summary>
        public JsonResult EditImpact(InventoryImpact model)
        {
            _inventoryService.UpdateImpact(model);

            return Json("Ok");
        }

        public JsonResult NewImpact(InventoryImpact model)
        {
            _inventoryService.AddImpact(model);

            return Json("Ok");
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            _inventoryService.DeleteImpact(id);
            // After deleting, the browser is sent back to the full list page.
            return RedirectToAction("Index");
        }

    }
}
