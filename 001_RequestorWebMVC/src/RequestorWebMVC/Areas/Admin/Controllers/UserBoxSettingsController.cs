/*
 * Administrator endpoints that build and edit the ordered list of fields shown in the user box, in
 * one list for the simple role and one for the operator role. The Get actions load the placed
 * fields in Index order and offer user fields and, for the simple role, customer fields as select
 * items. Each item value is a prefix plus an id: "u" for a user field and "c" for a customer
 * field. Items already placed are disabled. The Add actions decode that prefixed value, store a
 * new entry through the user box service and return one rendered item. SetPosition and Delete pass
 * straight through to the service.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;


namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class UserBoxSettingsController : Controller
    {
        private readonly IUserBoxFieldService _userBoxFieldService;
        private readonly ICustomerFieldService _customerFieldService;
        private readonly IUserFieldService _userFieldService;

        public UserBoxSettingsController(IUserBoxFieldService userBoxFieldService,
            ICustomerFieldService customerFieldService,
            IUserFieldService userFieldService)
        {
            _userBoxFieldService = userBoxFieldService;
            _customerFieldService = customerFieldService;
            _userFieldService = userFieldService;
        }

        public PartialViewResult GetUserSimpleRoleBoxSettings()
        {
            // Collects the customer field ids already placed, so the matching dropdown entries
            // below can be disabled and not added twice.
            var customerFieldIds = _userBoxFieldService.UserSimpleRoleDisplayFormFieldQueryable()
                .Where(wh => wh.CustomerFieldId.HasValue)
                .Select(sl => sl.CustomerFieldId.Value).ToList();

            var userFieldIds = _userBoxFieldService.UserSimpleRoleDisplayFormFieldQueryable()
                .Where(wh => wh.UserFieldId.HasValue)
                .Select(sl => sl.UserFieldId.Value).ToList();

            // Only fields with DoNotShow false are offered. The ToList before Select makes the
            // projection run in memory, where Languages.GetText is called for non-custom field
            // types.
            var customerFields = _customerFieldService.GetAllAsQueryable()
                .Where(wh => wh.DoNotShow == false)
                .OrderBy(or => or.Index)
                .ToList()
                .Select(sl => new SelectListItem
                {
                    Text = sl.FieldType == CustomerFieldTypeEnum.Custom ? sl.CustomFieldTitle : Languages.GetText(sl.FieldType),
                    Value = "c" + sl.Id,
                    Disabled = customerFieldIds.Contains(sl.Id)
                }).ToList();

            // Each placed field gets either a customer or a user field type and title, chosen by
            // which foreign id is set. The other side is left null.
            var ret = new UserSimpleRoleBoxSettingModel()
            {
                Fields = _userBoxFieldService.UserSimpleRoleDisplayFormFieldQueryable()
                .OrderBy(or => or.Index)
                .Select(sl => new UserSimpleRoleBoxFieldModel
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    CustomerFieldId = sl.CustomerFieldId,
                    UserFieldId = sl.UserFieldId,
                    UserDisplayFormField = sl.Type,
                    CustomerFieldType = sl.CustomerFieldId != null ? (CustomerFieldTypeEnum?)sl.CustomerField.FieldType : null,
                    UserFieldType = sl.UserFieldId != null ? (UserFieldTypeEnum?)sl.UserField.FieldType : null,
                    CustomerFieldTitle = sl.CustomerFieldId != null ? sl.CustomerField.CustomFieldTitle : null,
                    UserFieldTitle = sl.UserFieldId != null ? sl.UserField.CustomFieldTitle : null,
                    UserSimpleRoleSpecificType = sl.UserSimpleRoleSpecificType
                }).ToList(),

                CustomerFields = customerFields,

                UserFields = _userFieldService.GetAllAsQueryable()
                .Where(wh => wh.Show == true)
                .OrderBy(or => or.Index)
                .ToList()
                .Select(sl => new SelectListItem
                {
                    Text = sl.FieldType == UserFieldTypeEnum.Custom ? sl.CustomFieldTitle : Languages.GetText(sl.FieldType),
                    Value = "u" + sl.Id,
                    Disabled = userFieldIds.Contains(sl.Id)
                }).ToList()
            };

            return PartialView("_UserSimpleRoleBoxSettings", ret);
        }

        public PartialViewResult GetUserOperatorRoleBoxSettings()
        {
            // The operator role list holds user fields only, so only user field ids are collected
            // to disable entries that are already placed.
            var userFieldIds = _userBoxFieldService.UserOperatorRoleDisplayFormFieldQueryable()
                .Where(wh => wh.UserFieldId.HasValue)
                .Select(sl => sl.UserFieldId.Value).ToList();

            var ret = new UserOperatorRoleBoxSettingModel()
            {
                Fields = _userBoxFieldService.UserOperatorRoleDisplayFormFieldQueryable()
                .OrderBy(or => or.Index)
                .Select(sl => new UserOperatorRoleBoxFieldModel
                {
                    Id = sl.Id,
                    Index = sl.Index,
                    UserFieldId = sl.UserFieldId,
                    UserDisplayFormField = sl.Type,
                    UserFieldType = sl.UserFieldId != null ? (UserFieldTypeEnum?)sl.UserField.FieldType : null,
                    UserFieldTitle = sl.UserFieldId != null ? sl.UserField.CustomFieldTitle : null
                }).ToList(),

                UserFields = _userFieldService.GetAllAsQueryable()
                .Where(wh => wh.Show == true)
                .OrderBy(or => or.Index)
                .ToList()
                .Select(sl => new SelectListItem
                {
                    Text = sl.FieldType == UserFieldTypeEnum.Custom ? sl.CustomFieldTitle : Languages.GetText(sl.FieldType),
                    Value = "u" + sl.Id,
                    Disabled = userFieldIds.Contains(sl.Id)
                }).ToList()
            };

            return PartialView("_UserOperatorRoleBoxSettings", ret);
        }

        [HttpPost]
        public PartialViewResult AddUserSimpleRole(string id)
        {
            UserSimpleRoleDisplayFormField model = null;
            // The first character of id picks the kind of entry. For example, "u7" has every "u"
            // removed, giving "7", which Convert.ToInt32 turns into 7 and which fails for
            // non-numeric text.
            if (id.StartsWith("u"))
            {
                model = _userBoxFieldService.AddUserSimpleRole(new UserSimpleRoleDisplayFormField { Type = UserDisplayFormFieldEnum.UserField, UserFieldId = System.Convert.ToInt32(id.Replace("u", "")) });
            }
            else if (id.StartsWith("c"))
            {

                // A customer field is stored as a Specific entry whose specific type is
                // CustomerField, not as its own Type value.
                model = _userBoxFieldService.AddUserSimpleRole(new UserSimpleRoleDisplayFormField
                {
                    Type = UserDisplayFormFieldEnum.Specific,
                    UserSimpleRoleSpecificType = UserSimpleRoleDisplayFormFieldTypeEnum.CustomerField,
                    CustomerFieldId = System.Convert.ToInt32(id.Replace("c", ""))
                });
            }
            else if (id.StartsWith("s"))
            {

                // The rest of id after "s" is given to Enum.Parse, which accepts a member name of
                // UserSimpleRoleDisplayFormFieldTypeEnum and throws on an unknown name.
                model = _userBoxFieldService.AddUserSimpleRole(new UserSimpleRoleDisplayFormField
                {
                    Type = UserDisplayFormFieldEnum.Specific,
                    UserSimpleRoleSpecificType = (UserSimpleRoleDisplayFormFieldTypeEnum)System.Enum.Parse(typeof(UserSimpleRoleDisplayFormFieldTypeEnum), id.Remove(0, 1))
                });
            }

            // The item is built from the entity that AddUserSimpleRole returns. Its Id and Index
            // therefore come from the service, and the view can use that id for later Delete and
            // SetPosition calls.
            return PartialView("_UserSimpleRoleBoxSettingsItem", new UserSimpleRoleBoxFieldModel
            {
                Id = model.Id,
                Index = model.Index,
                CustomerFieldId = model.CustomerFieldId,
                UserDisplayFormField = model.Type,
                UserFieldId = model.UserFieldId,
                UserSimpleRoleSpecificType = model.UserSimpleRoleSpecificType,
                CustomerFieldType = model.CustomerFieldId != null ? (CustomerFieldTypeEnum?)model.CustomerField.FieldType : null,
                UserFieldType = model.UserFieldId != null ? (UserFieldTypeEnum?)model.UserField.FieldType : null,
                CustomerFieldTitle = model.CustomerField?.CustomFieldTitle,
                UserFieldTitle = model.UserField?.CustomFieldTitle
            });
        }

        [HttpPost]
        public PartialViewResult AddUserOperatorRole(string id)
        {
            UserOperatorRoleDisplayFormField model = null;
            if (id.StartsWith("u"))
            {
                model = _userBoxFieldService.AddUserOperatorRole(new UserOperatorRoleDisplayFormField { Type = UserDisplayFormFieldEnum.UserField, UserFieldId = System.Convert.ToInt32(id.Replace("u", "")) });
            }
            else if (id.StartsWith("s"))
            {
                // For the operator role, the text after "s" names a UserDisplayFormFieldEnum
                // member that becomes the entry's Type directly. There is no separate
                // specific-type field here.
                model = _userBoxFieldService.AddUserOperatorRole(new UserOperatorRoleDisplayFormField { Type = (UserDisplayFormFieldEnum)System.Enum.Parse(typeof(UserDisplayFormFieldEnum), id.Remove(0, 1)) });
            }

            return PartialView("_UserOperatorRoleBoxSettingsItem", new UserOperatorRoleBoxFieldModel
            {
                Id = model.Id,
                Index = model.Index,
                UserDisplayFormField = model.Type,
                UserFieldId = model.UserFieldId,
                UserFieldType = model.UserFieldId != null ? (UserFieldTypeEnum?)model.UserField.FieldType : null,
                UserFieldTitle = model.UserField?.CustomFieldTitle
            });
        }

        [HttpPost]
        public JsonResult SetPosition(List<int> ids)
        {
            // The list of ids is passed to the service exactly as received, including its order.
            // The action returns true once the call completes.
            _userBoxFieldService.SetPosition(ids);
            return Json(true);
        }

        [HttpPost]
        public JsonResult Delete(int id)
        {
            // Deletes by the entry id that the Get and Add actions place in each rendered item.
            _userBoxFieldService.Delete(id);
            return Json(true);
        }
    }
}
