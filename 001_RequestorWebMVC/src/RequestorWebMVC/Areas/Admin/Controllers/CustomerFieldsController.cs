/*
 * Manages the list of customer fields and each field's settings. Index lists fields by their
 * stored Index, AddType creates a custom field of a given type at a given position and returns its
 * row partial, and Delete and ChangePositions are JSON endpoints for the list page. GetSettings
 * fills the settings dialog, and SaveSettings splits the posted choice items into existing and new
 * ones, saves them, then reloads the field so the returned row shows the stored values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class CustomerFieldsController : Controller
    {
        private readonly ICustomerFieldService _customerFieldService;

        public CustomerFieldsController(ICustomerFieldService customerFieldService)
        {
            _customerFieldService = customerFieldService;
        }

        public ActionResult Index()
        {
            // Ordering by Index runs in the query before the projection, so rows appear in their
            // stored order.
            var toReturn = _customerFieldService.GetAllAsQueryable().OrderBy(or => or.Index).Select(sl => new CustomerFieldModel
            {
                Id = sl.Id,
                FieldType = sl.FieldType,
                CustomFieldType = sl.CustomFieldType,
                Index = sl.Index,
                CustomFieldTitle = sl.CustomFieldTitle,
                Required = sl.Required,
                DoNotShow = sl.DoNotShow
            }).ToList();
            return View(toReturn);
        }

        [HttpPost]
        public PartialViewResult AddType(int type, int index)
        {
            // The type arrives as an int and is cast to CustomFieldTypeEnum; the localized text
            // for that type becomes the field's first title, and the service returns the new
            // field's id.
            int id = _customerFieldService.AddType((CustomFieldTypeEnum)type, index, Requestor.Application.Core.Localization.Languages.GetText((CustomFieldTypeEnum)type));

            // The row is built from the request values rather than reread, and FieldType is always
            // Custom for fields added here.
            return PartialView("_CustomerField", new CustomerFieldModel
            {
                CustomFieldTitle = Requestor.Application.Core.Localization.Languages.GetText((CustomFieldTypeEnum)type),
                CustomFieldType = (CustomFieldTypeEnum)type,
                FieldType = CustomerFieldTypeEnum.Custom,
                Id = id,
                Index = index,
            });
        }

        [HttpPost]
        public JsonResult Delete(int id)
        {
            _customerFieldService.Delete(id);

            return Json(true);
        }

        [HttpPost]
        public JsonResult ChangePositions(List<int> ids)
        {
            // ids is passed unchanged to the service as the new field order.
            _customerFieldService.ChangePositions(ids);

            return Json(true);
        }

        public PartialViewResult GetSettings(int id)
        {
            var customField = _customerFieldService.Get(id);
            // The model property Descripiton takes the entity's Description, and choice items are
            // ordered by Index and marked IsNew = false because they already exist.
            return PartialView("_CustomerFieldSettings", new CustomerFieldSettingsModel
            {
                CustomFieldTitle = customField.CustomFieldTitle,
                CustomFieldType = customField.CustomFieldType,
                Descripiton = customField.Description,
                FieldType = customField.FieldType,
                HintText = customField.HintText,
                Id = customField.Id,
                Index = customField.Index,
                IsUnique = customField.IsUnique,
                PleaseSelect = customField.PleaseSelect,
                Required = customField.Required,
                MinLength = customField.MinLength,
                MaxLength = customField.MaxLength,
                DoNotShow = customField.DoNotShow,
                Items = customField.CustomerFieldItems.OrderBy(or => or.Index).Select(sl => new CustomerFieldItemSettingsModel
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    IsNew = false,
                    Title = sl.Title
                }).ToList()
            });
        }

        public JsonResult CheckIsUnique(int id)
        {
            // Sends back whatever the service returns for this field id, serialized as JSON.
            return Json(_customerFieldService.CheckIsUnique(id));
        }

        [HttpPost]
        public PartialViewResult SaveSettings(CustomerFieldSettingsModel model)
        {
            // Items with IsNew false keep their Id and go in CustomerFieldItems, while new items
            // go in the second argument without an Id; for example three posted items, one new,
            // give two and one. When Items is null, both are null.
            _customerFieldService.SaveSettings(new CustomerField
            {
                MinLength = model.MinLength,
                MaxLength = model.MaxLength,
                IsUnique = model.IsUnique,
                PleaseSelect = model.PleaseSelect,
                CustomerFieldItems = model.Items?.Where(wh => !wh.IsNew).Select(sl => new CustomerFieldItem
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    Title = sl.Title
                }).ToList(),
                CustomFieldTitle = model.CustomFieldTitle,
                Id = model.Id,
                HintText = model.HintText,
                Description = model.Descripiton,
                Required = model.Required,
                DoNotShow = model.DoNotShow
            }, model.Items?.Where(wh => wh.IsNew).Select(sl => new CustomerFieldItem
            {
                Index = sl.Index,
                Title = sl.Title
            }).ToList());

            // Reread after saving so the returned row reflects what the service stored, not only
            // what was posted.
            var field = _customerFieldService.Get(model.Id);

            return PartialView("_CustomerField", new CustomerFieldModel
            {
                Id = field.Id,
                FieldType = field.FieldType,
                CustomFieldType = field.CustomFieldType,
                Index = field.Index,
                IsUnique = field.IsUnique,
                CustomFieldTitle = field.CustomFieldTitle,
                Required = field.Required,
                DoNotShow = field.DoNotShow
            });
        }
    }
}
