/*
 * Turns a posted list of customer form fields into values on a Customer entity and provides small
 * AJAX actions for the customers screen. FillCustomerFromFields loads each field's stored
 * definition through _customerFieldService. It validates the posted value against that definition,
 * recording each failure in ModelState, and then copies the value onto a built-in Customer
 * property or into a new CustomerFieldData row. It keeps going after a failure so that every bad
 * field gets its own message, and reports through its return value whether any failed. The
 * remaining actions read the current user from MembershipR and delegate grid column settings,
 * attachments and group membership to services, with DeleteAttachment committing through
 * _unitOfWork.
 */
using System.Web.Mvc;

using RequestorWebMVC.Models.Attributes;
using System;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.Linq;
using RequestorWebMVC.Models;
using System.Text.RegularExpressions;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Users;
using Requestor.Domain.Enumerations;
using Requestor.Application.Core.Customers;
using System.Web;
using Requestor.Application.Core.Config;

namespace RequestorWebMVC.Controllers
{
    public partial class CustomersController : AccountBaseController
    {

        #region Private Methods

        /// <summary>
        /// Mutates the given customer in place and returns true when at least one field failed
        /// validation, so a false result means success. Properties whose field type is absent from
        /// the list keep their previous values, except TimeZone and CustomerFieldData, which are
        /// reset first.
        /// </summary>
        private bool FillCustomerFromFields(Customer customer, List<CustomerFieldDataModel> fields)
        {
            // Only an alias of the same reference, so every assignment below lands on the caller's
            // object.
            var customerDB = customer;
            var anyError = false;
            // The configured default is set before the loop so that a TimeZone field, if posted,
            // can overwrite it; with no TimeZone field in the list the default remains.
            customerDB.TimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;
            // The collection is replaced rather than cleared, so only custom field values present
            // in this posting end up on the customer.
            customerDB.CustomerFieldData = new List<CustomerFieldData>();

            // An index loop is used because fieldNumber builds ModelState keys such as
            // "Fields[2].StringValue" for the third item, matching the bound list names so each
            // message attaches to the right input.
            for (int fieldNumber = 0; fieldNumber < fields.Count; fieldNumber++)
            {
                var fieldItem = fields[fieldNumber];
                // The stored definition, not the posted item, decides the field's type, whether it
                // is required, its uniqueness and its length limits.
                var field = _customerFieldService.Get(fieldItem.Id);
                // The definition's display settings are copied onto the posted item, so the same
                // list carries both the values and how each field is to be shown.
                fieldItem.Show = field.DoNotShow ? false : true;
                fieldItem.PleaseSelect = field.PleaseSelect;
                fieldItem.FieldType = field.FieldType;
                fieldItem.CustomFieldType = field.CustomFieldType;
                // There is no default case, so a field type not handled below is skipped without
                // error and without changing the customer.
                switch (field.FieldType)
                {
                    case CustomerFieldTypeEnum.Name:
                        {
                            // Name is assigned even when empty, so posting an empty optional name
                            // clears the existing one.
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            customerDB.Name = fieldItem.StringValue;
                            break;
                        }
                    case CustomerFieldTypeEnum.Phone:
                        {
                            // The required check only tests that the list has entries; a posting
                            // of ["", " "] passes it and then yields no phones after the filtering
                            // below.
                            if (field.Required == true)
                            {
                                if (fieldItem.StringValues == null || !fieldItem.StringValues.Any())
                                {
                                    anyError = true;
                                    ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValues", ControllerResources.CustomersController.TheFieldIsRequired);
                                }
                            }
                            // Whitespace is stripped before the duplicate check, so "555 12" and
                            // "55512" become one phone.
                            customerDB.Phones = (fieldItem.StringValues ?? new List<string>()).Select(x => x.RemoveWhitespace()).Where(x => !string.IsNullOrEmpty(x)).Distinct().Select(sl => new CustomerPhone { Phone = sl }).ToList();
                            break;
                        }
                    case CustomerFieldTypeEnum.Email:
                        {
                            if (field.Required == true)
                            {
                                if (fieldItem.StringValues == null || !fieldItem.StringValues.Any())
                                {
                                    anyError = true;
                                    ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValues", ControllerResources.CustomersController.TheFieldIsRequired);
                                }
                            }
                            customerDB.Emails = (fieldItem.StringValues ?? new List<string>()).Where(x => !string.IsNullOrEmpty(x)).Distinct().Select(sl => new CustomerEmail { Email = sl }).ToList();
                            break;
                        }
                    case CustomerFieldTypeEnum.Domain:
                        {
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            bool isError = false;
                            // Parsing runs even when the value is empty. Its error flag adds a
                            // second message under the same key as the required check, and
                            // whatever list it returns becomes the customer's domains, replacing
                            // the previous ones.
                            List<String> stringValues = StringUtils.ParseEmailDomains(fieldItem.StringValue, out isError);
                            if (isError)
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.EmailDomainsError);
                            }
                            customerDB.EmailDomains = stringValues.Select(x => new CustomerEmailDomain { Domain = x }).ToList();
                            break;
                        }
                    case CustomerFieldTypeEnum.Tags:
                        {
                            // The required check here, like the one for phones, only looks at
                            // whether any values were posted.
                            if (field.Required == true)
                            {
                                if (fieldItem.StringValues == null || !fieldItem.StringValues.Any())
                                {
                                    anyError = true;
                                    ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValues", ControllerResources.CustomersController.TheFieldIsRequired);
                                }
                            }
                            // continue moves on to the next field without assigning CustomerTags,
                            // so an empty tag posting leaves the customer's existing tags as they
                            // were.
                            if (fieldItem.StringValues == null || !fieldItem.StringValues.Any())
                            {
                                continue;
                            }

                            // Missing tags are created before the tag rows are built so that the
                            // NameLower lookups afterwards can find an Id. TagNameExists receives
                            // the lower-cased key, while CreateTag receives the key as typed.
                            // Creation happens whether or not other fields have failed validation.
                            foreach (var key in fieldItem.StringValues)
                            {
                                if (!string.IsNullOrEmpty(key))
                                {
                                    if (!_tagService.TagNameExists(key.ToLower(), TagTypeEnum.UserAndCompany))
                                    {
                                        _tagService.CreateTag(key, TagTypeEnum.UserAndCompany);
                                    }
                                }
                            }

                            // Every non-empty posted value becomes a tag row. TagId and Tag are
                            // both looked up by NameLower equal to the lower-cased value.
                            customerDB.CustomerTags = fieldItem.StringValues.Where(x => !string.IsNullOrEmpty(x)).Select(x => x.ToLower()).Select(sl =>
                            new CustomerTag
                            {
                                CreationDateUtc = DateTime.UtcNow,
                                OwnerUserProviderKey = MembershipR.GetUser().UserProviderKey,
                                TagId = _tagService.AllTagsQueryable(TagTypeEnum.UserAndCompany).FirstOrDefault(fr => fr.NameLower == sl).Id,
                                // It is important to override Tag parameter to assure that is filled
                                Tag = _tagService.AllTagsQueryable(TagTypeEnum.UserAndCompany).FirstOrDefault(fr => fr.NameLower == sl),
                            }
                            ).ToList();

                            break;
                        }
                    case CustomerFieldTypeEnum.TimeZone:
                        {
                            // TimeZoneValue is assigned even when not required and null, so an
                            // optional empty time zone overwrites the configured default with
                            // null.
                            if (field.Required == true && fieldItem.TimeZoneValue == null)
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].TimeZoneValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            customerDB.TimeZone = fieldItem.TimeZoneValue;
                            break;
                        }
                    case CustomerFieldTypeEnum.Www:
                        {
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            if (!string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                if (!Regex.IsMatch(fieldItem.StringValue, "^(\\w+:\\/\\/|(www\\.)).*$"))
                                {
                                    anyError = true;
                                    ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldHasNotRightFormat);
                                }
                            }
                            // The value is stored even when the format check failed, so callers
                            // must check the return value before saving the customer.
                            customerDB.Web = fieldItem.StringValue;
                            break;
                        }
                    // Street number, city, postal code, country code and description all follow
                    // the same pattern: a required check, then the value is assigned as posted,
                    // with no trimming or format check.
                    case CustomerFieldTypeEnum.StreetNumber:
                        {
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            customerDB.StreetNo = fieldItem.StringValue;
                            break;
                        }
                    case CustomerFieldTypeEnum.City:
                        {
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            customerDB.City = fieldItem.StringValue;
                            break;
                        }
                    case CustomerFieldTypeEnum.PostalCode:
                        {
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            customerDB.PostalCode = fieldItem.StringValue;
                            break;
                        }
                    case CustomerFieldTypeEnum.CountryCode:
                        {
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            customerDB.CountryCode = fieldItem.StringValue;
                            break;
                        }
                    case CustomerFieldTypeEnum.Description:
                        {
                            if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                            {
                                anyError = true;
                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                            }
                            customerDB.Description = fieldItem.StringValue;
                            break;
                        }
                    case CustomerFieldTypeEnum.Custom:
                        {
                            // The nested switch has no default either, so a custom type not listed
                            // adds no CustomerFieldData row for that field.
                            switch (field.CustomFieldType)
                            {
                                case CustomFieldTypeEnum.Url:
                                    {
                                        if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            anyError = true;
                                            ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                                        }
                                        if (!string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            if (!Regex.IsMatch(fieldItem.StringValue, "^(\\w+:\\/\\/|(www\\.)).*$"))
                                            {
                                                anyError = true;
                                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldHasNotRightFormat);
                                            }
                                        }
                                        // Each custom field adds one row keyed by field.Id that
                                        // fills only the value column matching its type. The row
                                        // is added even when validation failed.
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, TextBoxValue = fieldItem.StringValue });
                                        break;
                                    }
                                case CustomFieldTypeEnum.Textbox:
                                case CustomFieldTypeEnum.MultiLine:
                                    {
                                        // Textbox and MultiLine share one branch, which checks
                                        // only presence.
                                        if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            anyError = true;
                                            ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                                        }
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, TextBoxValue = fieldItem.StringValue });
                                        break;
                                    }
                                case CustomFieldTypeEnum.SimpleText:
                                    {
                                        if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            anyError = true;
                                            ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                                        }
                                        if (!string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            if (field.IsUnique)
                                            {
                                                // A customer whose Id is still 0 is passed as null,
                                                // so the uniqueness check does not name a customer
                                                // to exclude; a saved customer passes its own Id.
                                                if (_customerService.AnyAnotherValue(customerDB.Id != 0 ? (int?)customerDB.Id : null, fieldItem.StringValue, field.Id))
                                                {
                                                    anyError = true;
                                                    ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsNotUnique);
                                                }
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            // Both bounds are inclusive. With MinLength 3 and
                                            // MaxLength 5, "ab" and "abcdef" fail while "abc" and
                                            // "abcde" pass. A limit without a value is not
                                            // checked, and an empty value skips this check
                                            // entirely.
                                            if ((field.MinLength.HasValue && fieldItem.StringValue.Length < field.MinLength) || (field.MaxLength.HasValue && fieldItem.StringValue.Length > field.MaxLength))
                                            {
                                                anyError = true;
                                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheLengthOfItemIsNotAllowed);
                                            }
                                        }
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, TextBoxValue = fieldItem.StringValue });
                                        break;
                                    }
                                case CustomFieldTypeEnum.Numeric:
                                    {
                                        if (field.Required == true)
                                        {
                                            // Numeric fields use LongValue, not StringValue, so
                                            // only its absence is checked here.
                                            if (fieldItem.LongValue == null)
                                            {
                                                anyError = true;
                                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].LongValue", ControllerResources.CustomersController.TheFieldIsRequired);
                                            }
                                        }
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, LongValue = fieldItem.LongValue });
                                        break;
                                    }
                                case CustomFieldTypeEnum.Decimal:
                                    {
                                        // The value is parsed from StringValue with
                                        // double.TryParse, which uses the current culture.
                                        double? doubleValue = null;
                                        double intValue = 0;
                                        if (field.Required == true && string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            anyError = true;
                                            ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldIsRequired);
                                        }
                                        if (!string.IsNullOrEmpty(fieldItem.StringValue))
                                        {
                                            // When parsing fails, TryParse leaves intValue at 0,
                                            // so doubleValue becomes 0 even though an error was
                                            // recorded. For example, "abc" gives an error and a
                                            // stored value of 0, while an empty string leaves
                                            // doubleValue null.
                                            if (!double.TryParse(fieldItem.StringValue, out intValue))
                                            {
                                                anyError = true;
                                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].StringValue", ControllerResources.CustomersController.TheFieldHasNotRightFormat);

                                            }
                                            doubleValue = intValue;
                                        }
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, DoubleValue = doubleValue });
                                        break;
                                    }
                                case CustomFieldTypeEnum.CheckBox:
                                    {
                                        // Checkbox values have no required check; BoolValue is
                                        // stored as posted.
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, CheckBoxValue = fieldItem.BoolValue });
                                        break;
                                    }
                                case CustomFieldTypeEnum.DropDown:
                                    {
                                        if (field.Required == true)
                                        {
                                            // SelectedItem holds the chosen item's id, which is
                                            // stored as CustomerFieldItemId.
                                            if (fieldItem.SelectedItem == null)
                                            {
                                                anyError = true;
                                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].SelectedItem", ControllerResources.CustomersController.TheFieldIsRequired);
                                            }
                                        }
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, CustomerFieldItemId = fieldItem.SelectedItem });
                                        break;
                                    }
                                case CustomFieldTypeEnum.DateTime:
                                    {
                                        if (field.Required == true)
                                        {
                                            // A DateTime field is required-checked on DateValue
                                            // being null; that value is then stored unchanged.
                                            if (fieldItem.DateValue == null)
                                            {
                                                anyError = true;
                                                ModelState.AddModelError("Fields[" + fieldNumber.ToString() + "].DoubleValue", ControllerResources.CustomersController.TheFieldIsRequired);
                                            }
                                        }
                                        customerDB.CustomerFieldData.Add(new CustomerFieldData { CustomerFieldId = field.Id, DateValue = fieldItem.DateValue });
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // True means at least one field added a ModelState error.
            return anyError;
        }

        #endregion

        #region Actions

        /// <summary>
        /// Builds the column settings partial for the current user from the service's column list.
        /// When a column has no CustomerField, the null-conditional accesses leave CustomFieldType,
        /// Title and CustomerFieldId null.
        /// </summary>
        public PartialViewResult LoadFields()
        {
            var user = MembershipR.GetUser();
            var columns = _customerService.ColumnsForUserAndSettings(user.UserProviderKey);
            return PartialView("_CustomerGridColumnSettings", columns.Select(sl => new CustomerGridColumnModel
            {
                Index = sl.Index,
                Show = sl.Show,
                FieldType = sl.FieldType,
                CustomFieldType = sl.CustomerField?.CustomFieldType,
                Title = sl.CustomerField?.CustomFieldTitle,
                CustomerFieldId = sl.CustomerField?.Id

            }).ToList());
        }

        /// <summary>
        /// The three lists are passed to SetColumnsOrder exactly as bound, together with the
        /// current user's provider key. The action returns true without checking any result from
        /// the service.
        /// </summary>
        public JsonResult ChangePositions(List<int> fieldtypes, List<int?> customerfieldid, List<bool> typesShow)
        {
            var user = MembershipR.GetUser();
            _customerService.SetColumnsOrder(fieldtypes, customerfieldid, typesShow, user.UserProviderKey);
            return Json(true);
        }

        /// <summary>
        /// Only the first file in the request is read. The chunk number, name and identifier are
        /// forwarded with it to CustomerAttachments, and its string result is returned to the
        /// caller.
        /// </summary>
        public string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments)
        {
            HttpPostedFileBase inputStream = Request.Files[0];
            return CustomerAttachments.UploadAttachmentAjax(chunk, name, identifierForAsyncAttachments, inputStream);
        }

        /// <summary>
        /// [HttpPost] restricts this action to POST requests.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteAttachment(int id)
        {
            var user = MembershipR.GetUser();

            // The configured RestrictOperatorsAccessToCustomers flag and the user's key are passed
            // so the service can apply operator access rules. The deletion is committed by the
            // SaveChanges call that follows, so the two calls must stay in this order.
            _customerService.DeleteAttachment(id, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, user.UserProviderKey, ActionInterfaceSourceEnum.Web);
            _unitOfWork.SaveChanges();

            // Only POST requests reach this action.
            return Json("Ok", JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// [HttpPost] restricts this action to POST requests.
        /// </summary>
        [HttpPost]
        public JsonResult SaveGroupsForCustomer(int id, List<int> groupIds)
        {
            // The customer's groups are set from groupIds, and true is returned regardless. Unlike
            // DeleteAttachment, this action does not call _unitOfWork.SaveChanges.
            _customerService.SetCustomerToGroups(id, groupIds);

            return Json(true);
        }

        #endregion
    }
}
