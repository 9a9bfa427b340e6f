/*
 * Lets administrators manage which customer fields, user fields and special entries appear in the
 * submitter box. GetSubmitterBoxSettings renders the configured entries in Index order, plus
 * dropdown options whose values carry a "c", "u" or "s" prefix. Options already in the box are
 * disabled. Add receives one of those prefixed values, creates the matching entry through the
 * submitter box field service and renders it as one item. SetPosition and Delete pass ids straight
 * to that service and answer with JSON true.
 */
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SubmitterBoxSettingsController : Controller
    {
        private readonly ISubmitterBoxFieldService _submitterBoxFieldService;
        private readonly ICustomerFieldService _customerFieldService;
        private readonly IUserFieldService _userFieldService;
       
        public SubmitterBoxSettingsController(ISubmitterBoxFieldService submitterBoxFieldService, ICustomerFieldService customerFieldService, IUserFieldService userFieldService)
        {
            _submitterBoxFieldService = submitterBoxFieldService;
            _customerFieldService = customerFieldService;
            _userFieldService = userFieldService;
        }

        public PartialViewResult GetSubmitterBoxSettings()
        {
            // Collects the customer and user field ids already placed in the box so the dropdown
            // options below can be disabled; each list needs its own query over the service.
            var customerFieldIds = _submitterBoxFieldService.GetAllAsQueryable().Where(wh => wh.CustomerFieldId.HasValue).Select(sl => sl.CustomerFieldId.Value).ToList();
            var userFieldIds = _submitterBoxFieldService.GetAllAsQueryable().Where(wh => wh.UserFieldId.HasValue).Select(sl => sl.UserFieldId.Value).ToList();
            // Only customer fields with DoNotShow false are offered, in Index order. The
            // projection runs after ToList, so Languages.GetText is called on loaded objects.
            // Example: a non-custom field with Id 7 becomes value "c7" with localized text,
            // disabled when 7 is in customerFieldIds.
            var customerFields = _customerFieldService.GetAllAsQueryable().Where(wh => wh.DoNotShow == false).OrderBy(or => or.Index).ToList().Select(
                sl =>
                    new SelectListItem
                    {
                        Text = sl.FieldType == CustomerFieldTypeEnum.Custom ? sl.CustomFieldTitle : Languages.GetText(sl.FieldType),
                        Value = "c" + sl.Id, Disabled = customerFieldIds.Contains(sl.Id)
                    }).ToList();
            // Appended after the ordered customer fields and never disabled; concatenating the
            // enum gives its name, so the value is "sCustomerGroups".
            customerFields.Add(new SelectListItem { Text = Languages.GetText(SubmitterBoxFieldEnum.CustomerGroups), Value = "s" + SubmitterBoxFieldEnum.CustomerGroups });

            // CustomerField and UserField are read only when their foreign key has a value, so
            // entries of the special "s" kind get null types and titles.
            var model = new SubmitterBoxSettingModel
            {
                Fields = _submitterBoxFieldService.GetAllAsQueryable().OrderBy(or => or.Index).Select(sl =>
                new SubmitterBoxFieldModel
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    CustomerFieldId = sl.CustomerFieldId,
                    UserFieldId = sl.UserFieldId,
                    SubmitterBoxField = sl.Type,
                    CustomerFieldType = sl.CustomerFieldId.HasValue ? sl.CustomerField.FieldType : (CustomerFieldTypeEnum?)null,
                    UserFieldType = sl.UserFieldId.HasValue ? sl.UserField.FieldType : (UserFieldTypeEnum?)null,
                    CustomerFieldTitle = sl.CustomerFieldId.HasValue ? sl.CustomerField.CustomFieldTitle : null,
                    UserFieldTitle = sl.UserFieldId.HasValue ? sl.UserField.CustomFieldTitle : null,
                }).ToList(),
                CustomerFields = customerFields,
                UserFields = _userFieldService.GetAllAsQueryable().Where(wh => wh.Show == true).OrderBy(or => or.Index).ToList().Select(sl =>
                new SelectListItem
                {
                    Text = sl.FieldType == UserFieldTypeEnum.Custom ? sl.CustomFieldTitle : Languages.GetText(sl.FieldType),
                    Value = "u" + sl.Id, Disabled = userFieldIds.Contains(sl.Id)
                }).ToList()
            };
            return PartialView("_SubmitterBoxSettings", model);
        }

        [HttpPost]
        public PartialViewResult Add(string id)
        {
            Requestor.Domain.Model.Entities.SubmitterBoxField submitterBoxField = null;
            // The first character selects the entry kind. For "u12", Replace strips every "u" and
            // Convert.ToInt32 yields 12. For "sCustomerGroups", Remove(0, 1) leaves
            // "CustomerGroups", which Enum.Parse matches by name.
            if (id.StartsWith("u"))
                submitterBoxField = _submitterBoxFieldService.Add(new Requestor.Domain.Model.Entities.SubmitterBoxField { Type = SubmitterBoxFieldEnum.UserField, UserFieldId = Convert.ToInt32(id.Replace("u", "")) });
            else if (id.StartsWith("c"))
                submitterBoxField = _submitterBoxFieldService.Add(new Requestor.Domain.Model.Entities.SubmitterBoxField { Type = SubmitterBoxFieldEnum.CustomerField, CustomerFieldId = Convert.ToInt32(id.Replace("c", "")) });
            else if (id.StartsWith("s"))
                submitterBoxField = _submitterBoxFieldService.Add(new Requestor.Domain.Model.Entities.SubmitterBoxField { Type = (SubmitterBoxFieldEnum)Enum.Parse(typeof(SubmitterBoxFieldEnum), id.Remove(0, 1)) });

            // Builds the same shape as one entry of Fields in GetSubmitterBoxSettings, so the item
            // partial can be inserted into the existing list.
            return PartialView("_SubmitterBoxSettingsItem",
                new SubmitterBoxFieldModel
                {
                    Id = submitterBoxField.Id,
                    Index = submitterBoxField.Index,
                    CustomerFieldId = submitterBoxField.CustomerFieldId,
                    SubmitterBoxField = submitterBoxField.Type,
                    UserFieldId = submitterBoxField.UserFieldId,
                    CustomerFieldType = submitterBoxField.CustomerFieldId.HasValue ? submitterBoxField.CustomerField.FieldType : (CustomerFieldTypeEnum?)null,
                    UserFieldType = submitterBoxField.UserFieldId.HasValue ? submitterBoxField.UserField.FieldType : (UserFieldTypeEnum?)null,
                    CustomerFieldTitle = submitterBoxField.CustomerField?.CustomFieldTitle,
                    UserFieldTitle = submitterBoxField.UserField?.CustomFieldTitle,
                });
        }
        
        /// <summary>
        /// Receives entry ids in their new display order and forwards the list unchanged; the
        /// service decides how the order is stored.
        /// </summary>
        [HttpPost]
        public JsonResult SetPosition(List<int> ids)
        {
            _submitterBoxFieldService.SetPosition(ids);

            return Json(true);
        }

        /// <summary>
        /// Takes the submitter box entry id, not a customer or user field id.
        /// </summary>
        [HttpPost]
        public JsonResult Delete(int id)
        {
            _submitterBoxFieldService.Delete(id);

            return Json(true);
        }
    }
}
