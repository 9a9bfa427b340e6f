/*
 * MVC controller for creating, listing, editing and deleting inventory custom fields, open only to
 * the Operator and Administrator roles. Read actions pass inventory-service data to views and
 * partials. The New and Edit posts map a posted CustomFieldModel onto an InventoryField entity,
 * including dropdown items, hand it to the service, then call SaveChanges on the unit of work
 * before replying "Ok". Delete follows the same service-then-SaveChanges order and redirects to
 * Index.
 */
using Requestor.Domain.Model.Entities;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Inventory.Models;
using Requestor.Application.Interfaces;
using System;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Inventory.Controllers
{
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class CustomFieldsManagerController : Controller
    {
        private IUnitOfWork _unitOfWork;
        private IInventoryService _inventoryService;

        public CustomFieldsManagerController(IUnitOfWork unitOfWork, IInventoryService inventoryService)
        {
            _unitOfWork = unitOfWork;
            _inventoryService = inventoryService;
        }

        public ActionResult Index()
        {
            return View(_inventoryService.GetInventoryFields());
        }

        public ActionResult New()
        {
            var model = new CustomFieldModel();
            return View(model);
        }

        [HttpPost]
        public JsonResult New(CustomFieldModel model)
        {
            // A new field is always stored as Manual and Shared, whatever the form sends.
            var inventoryField = new InventoryField() { Id = model.Id, Description = model.Description, Name = model.Name, FieldType = InventoryCategoryAndFieldTypeEnum.Manual, Type = (InventoryFieldTypeEnum)model.Type, Shared = true };
            // Items are built only for a DropDown type with at least one posted value, so any
            // other type, or an empty dropdown, is added with no Items assigned here.
            if ((int)InventoryFieldTypeEnum.DropDown == model.Type && model.Values != null && model.Values.Count > 0)
            {
                inventoryField.Items = new List<InventoryFieldItem>();
                foreach (ValueModel value in model.Values)
                {
                    inventoryField.Items.Add(new InventoryFieldItem()
                    {
                        Value = value.Title,
                        Index = value.Index,
                        DefaultValueBoolean = value.DefaultValueBoolean
                    });
                }
            }
            // The field is added through the service first, and the unit of work then commits it.
            _inventoryService.AddField(inventoryField);
            _unitOfWork.SaveChanges();
            return Json("Ok");
        }

        public ActionResult PartialTableOfFields()
        {
            return PartialView("_TableOfFields", _inventoryService.GetInventoryFields());
        }

        /// <summary>
        /// The index argument is used as the field id, and each item's Id is carried into the model
        /// so that Edit can match posted values back to stored items.
        /// </summary>
        public ActionResult PartialEditFieldProperties(int index)
        {
            var field = _inventoryService.GetInventoryField(index);
            var model = new CustomFieldModel()
            {
                Description = field.Description,
                Name = field.Name,
                Type = (int)field.Type,
                Id = index,
                Values = field.Items.Select(sl => new ValueModel() { DefaultValueBoolean = sl.DefaultValueBoolean, Id = sl.Id, Index = sl.Index, Title = sl.Value }).ToList()
            };

            // This is the same partial that FieldTypeForm returns, but here it is filled with the
            // stored values.
            return PartialView("_FieldType", model);
        }

        [HttpPost]
        public JsonResult Edit(CustomFieldModel model)
        {
            // Unlike New, Edit takes FieldType from the posted FieldSystemType instead of forcing
            // Manual.
            var inventoryField = _inventoryService.GetInventoryField(model.Id);
            inventoryField.Id = model.Id;
            inventoryField.Description = model.Description;
            inventoryField.FieldType = model.FieldSystemType;
            inventoryField.Name = model.Name;
            inventoryField.Type = (InventoryFieldTypeEnum)model.Type;
            inventoryField.Shared = true;

            if ((int)InventoryFieldTypeEnum.DropDown == model.Type && model.Values != null && model.Values.Count > 0)
            {
                if (model.Values == null)
                {
                    inventoryField.Items = new List<InventoryFieldItem>();
                }

                // Stored items whose Id is missing from the posted values are deleted. For
                // example, stored ids 4, 5 and 6 with posted ids 4, 6 and 0 delete item 5.
                inventoryField.Items.Where(fi => !model.Values.Any(an => an.Id == fi.Id)).ToList().ForEach(r => _inventoryService.DeleteFieldItem(r.Id));

                foreach (var value in model.Values)
                {
                    // An Id of 0 marks a value with no stored item, so it is added as new. A
                    // nonzero Id updates the stored item with that Id in place.
                    if (value.Id == 0)
                    {
                        inventoryField.Items.Add(new InventoryFieldItem()
                        {
                            Value = value.Title,
                            Index = value.Index,
                            DefaultValueBoolean = value.DefaultValueBoolean
                        });
                    }
                    else
                    {
                        var update = inventoryField.Items.FirstOrDefault(fr => fr.Id == value.Id);
                        update.Index = value.Index;
                        update.Value = value.Title;
                        update.DefaultValueBoolean = value.DefaultValueBoolean;
                    }
                }
            }
            else
            {
                // No values posted, or no longer a list: the stored values go.
                inventoryField.Items.ToList().ForEach(r => _inventoryService.DeleteFieldItem(r.Id));
            }
            // Items removed through DeleteFieldItem and the edited field are committed together by
            // the SaveChanges call that follows.
            _inventoryService.EditField(inventoryField);
            _unitOfWork.SaveChanges();

            return Json("Ok");
        }

        public ActionResult FieldTypeForm(int fieldType)
        {
            // Only Type is set, so the form starts with no name, description or values.
            return PartialView("_FieldType", new CustomFieldModel() { Type = fieldType });
        }

        public ActionResult Delete(int id)
        {
            // The field is deleted by id through the service, committed, and the browser is sent
            // back to the field list.
            _inventoryService.DeleteField(id);
            _unitOfWork.SaveChanges();
            return RedirectToAction("Index");
        }
    }
}
