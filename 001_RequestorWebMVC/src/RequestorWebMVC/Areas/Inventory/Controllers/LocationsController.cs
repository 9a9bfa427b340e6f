/*
 * Manages inventory locations as a tree linked by parent ids, using -1 in the form model to mean
 * "no parent". Index and PartialLocationEdit build a LocationModel whose RootLocation is a pseudo
 * node over the root locations, for the view's parent choice. New and Edit take the posted
 * LocationModel, copy its fields onto an InventoryLocation, translate ParentId -1 into no parent,
 * and save through the inventory service. Each of New, Edit and Delete ends with a redirect to
 * Index.
 */
using System;
using System.Web.Mvc;
using RequestorWebMVC.Models.Attributes;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Areas.Inventory.Models;
using RequestorWebMVC.Controllers;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class LocationsController : Controller
    {
        private IUnitOfWork _unitOfWork;
        private IInventoryService _inventoryService;

        public LocationsController(IUnitOfWork unitOfWork,
                                   IInventoryService inventoryService)
        {
            _unitOfWork = unitOfWork;
            _inventoryService = inventoryService;
        }

        /// <summary>
        /// Builds a pseudo-location with Id -1 and Name "-" whose children are the root locations,
        /// so a parent picker can offer "no parent" as its own entry. The root list is fetched a
        /// second time, separately, for RootLocations.
        /// </summary>
        public ActionResult Index()
        {
            var root = new InventoryLocation
            {
                Id = -1,
                Name = "-",
                Children = _inventoryService.GetRootLocation()
            };

            return View(new LocationListModel
            {
                RootLocations = _inventoryService.GetRootLocation(),

                LocationModel = new LocationModel
                {
                    RootLocation = root
                }
            });
        }

        [HttpPost]
        public ActionResult New(LocationModel model)
        {
            // Either way the action ends in a redirect to Index, so an invalid form is not
            // redisplayed with the values that were entered.
            if (ModelState.IsValid)
            {
                InventoryLocation location = new InventoryLocation
                {
                    City = model.City,
                    CountryCode = model.CountryCode,
                    Description = model.Description,
                    Email = model.Email,
                    Name = model.Name,
                    Phone = model.Phone,
                    PrimaryContact = model.PrimaryContact,
                    Street = model.Street,
                    ZipCode = model.ZipCode
                };

                // -1 is the no-parent sentinel from the pseudo root, and for it ParentId is left
                // unset, making the new location a root. For example, ParentId 7 files the
                // location under location 7.
                if (model.ParentId != -1)
                {
                    location.ParentId = model.ParentId;
                }

                _inventoryService.AddLocation(location);

                SharedStuff.ShowMessage(this, ControllerResources.LocationsController.LocationCreated, Requestor.Domain.Model.OperationMessages.MessageType.Success);
            }
            else
            {
                SharedStuff.ShowMessage(this, "The form is not valid.", Requestor.Domain.Model.OperationMessages.MessageType.Error);
            }

            return RedirectToAction("Index");
        }

        public PartialViewResult PartialLocationEdit(int id)
        {
            InventoryLocation location = _inventoryService.GetLocation(id);

            var root = new InventoryLocation
            {
                Id = -1,
                Name = "-",
                Children = _inventoryService.GetRootLocation()
            };

            // ParentId ?? -1 maps a stored null parent to the -1 sentinel, so the edit form
            // preselects the "-" entry of the pseudo root built just above.
            var model = new LocationModel()
            {
                Id = id,

                Name = location.Name,

                ParentId = location.ParentId ?? -1,

                City = location.City,

                CountryCode = location.CountryCode,

                Description = location.Description,

                Email = location.Email,

                Phone = location.Phone,

                PrimaryContact = location.PrimaryContact,

                Street = location.Street,

                ZipCode = location.ZipCode,

                RootLocation = root
            };

            return PartialView("_Location", model);
        }

        [HttpPost]
        public ActionResult Edit(LocationModel model)
        {
            if (ModelState.IsValid)
            {
                // Loads the stored location by the posted Id and overwrites its editable fields,
                // rather than saving the bound model directly.
                InventoryLocation location = _inventoryService.GetLocation(model.Id);
                location.Name = model.Name;
                location.City = model.City;
                location.CountryCode = model.CountryCode;
                location.Description = model.Description;
                location.Email = model.Email;
                location.Phone = model.Phone;
                location.PrimaryContact = model.PrimaryContact;
                location.Street = model.Street;
                location.ZipCode = model.ZipCode;

                // Unlike New, Edit must clear the parent explicitly: -1 sets ParentId to null,
                // which is how a child location is moved back to the top level.
                if (model.ParentId != -1)
                {
                    location.ParentId = model.ParentId;
                }
                else
                {
                    location.ParentId = null;
                }

                _inventoryService.UpdateLocation(location);

                SharedStuff.ShowMessage(this, ControllerResources.LocationsController.LocationUpdated, Requestor.Domain.Model.OperationMessages.MessageType.Success);
            }
            else
            {
                SharedStuff.ShowMessage(this, "The form is not valid.", Requestor.Domain.Model.OperationMessages.MessageType.Error);
            }
            return RedirectToAction("Index");
        }

        public ActionResult Delete(int id)
        {
            // Deletes the location with this id through the inventory service, then shows the
            // refreshed list.
            _inventoryService.DeleteLocation(id);

            return RedirectToAction("Index");
        }

    }
}
