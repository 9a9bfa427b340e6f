/*
 * Backs the customer edit screen and its attachment actions. The GET Edit action loads a customer
 * and builds a CustomerEditModel with counts, groups and last-update details. Its field list comes
 * from the visible custom field definitions, and built-in field types take their values from the
 * customer entity itself. The POST Edit action builds a new Customer entity from the posted
 * fields, then updates and saves it when FillCustomerFromFields returns false. The
 * FillCustomerModel overloads restore data the form does not post back, such as field metadata and
 * dropdown items. Each action that renders a view calls one of them last.
 */
#region

using System;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Customers;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Models.Shared;

#endregion

namespace RequestorWebMVC.Controllers
{
    public partial class CustomersController : AccountBaseController
    {
        /// <summary>
        /// Shows the edit form for customer id; tab and ticketRef are copied into the model
        /// unchanged for the view to use.
        /// </summary>
        public System.Web.Mvc.ActionResult Edit(System.Int32 id, System.Nullable<System.Int32> tab, System.String ticketRef)
        {
            // Only the time zone from this user is used below; the module checks call GetUser
            // again.
            var membershipUser = Requestor.Application.Core.Users.MembershipR.GetUser();
            var customer = _customerService.Get(id);
            // An unknown id produces an error message and a redirect to Index, and no model is
            // built.
            if (customer == null)
            {
                RequestorWebMVC.SharedStuff.ShowMessage(this, ControllerResources.CustomersController.TheCustomerDoesNotExist, Requestor.Domain.Model.OperationMessages.MessageType.Error);
                return this.RedirectToAction("Index");
            }

            // The ticket count query is called three times with null, false and true to fill
            // TicketCounts, NumberOfOpenedTickets and NumberOfClosedTickets.
            // IdentifierForAsyncAttachments is a fresh GUID on every page load, the same kind of
            // key SetFilesToCustomer later takes. LastUpdated is converted from UTC into the
            // current user's time zone only when present, otherwise it stays null. The
            // last-updated user's full name is looked up only when a provider key is stored.
            var model = new RequestorWebMVC.Models.CustomerEditModel
            {
                Id = id,
                Name = customer.Name,
                MessagesCount = customer.CustomerDescriptions?.Count ?? 0,
                GroupsCount = customer.CustomerGroups.Count,
                IdentifierForAsyncAttachments = System.Guid.NewGuid().ToString(),
                Disabled = customer.Disabled,
                CustomerAttachments = customer.CustomerAttachments.ToList(),
                HaveImage = customer.Image != null,
                TicketCounts = _customerService.GetTicketsCountForCustomer(id, null),
                NumberOfOpenedTickets = _customerService.GetTicketsCountForCustomer(id, false),
                NumberOfClosedTickets = _customerService.GetTicketsCountForCustomer(id, true),
                IsEventModuleAvailable = _requestorModuleService.IsModuleAvailable(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.Events, Requestor.Application.Core.Users.MembershipR.GetUser().UserProviderKey),
                IsProductModuleAvailable = _requestorModuleService.IsModuleAvailable(Requestor.Domain.Model.Enumerations.RequestorModuleEnum.Inventory, Requestor.Application.Core.Users.MembershipR.GetUser().UserProviderKey),
                ProductsCount = _productService.ProductItemsQueryable().Count(c => c.CustomerId == id),
                ActiveTab = tab,
                TicketRef = ticketRef,
                LastUpdated = new RequestorWebMVC.Models.Shared.LastUpdatedModel
                {
                    LastUpdated = customer.LastUpdatedUtc.HasValue ? System.TimeZoneInfo.ConvertTimeFromUtc(customer.LastUpdatedUtc.Value, membershipUser.TimeZone) : default(System.DateTime?),
                    LastUpdatedByUserProviderKey = customer.LastUpdatedByUserProviderKey,
                    LastUpdatedByUserFullName = customer.LastUpdatedByUserProviderKey != null ? Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(customer.LastUpdatedByUserProviderKey)?.FullName : null,
                },
                GroupIds = customer.CustomerGroups.Select(s => s.Id).ToList(),
                Groups = _customerGroupService.CustomerGroupsQueryable().ToList().Select(s => new RequestorWebMVC.Models.Extensions.ExtendedSelectListItem
                {
                    Text = s.Name,
                    Value = s.Id.ToString(),
                    HtmlAttributes = new { id = s.Id, color = s.Color },
                }).ToList(),
            };

            // Collects one entry per visible field definition, in definition Index order, so the
            // view renders fields in that order.
            var fields = new System.Collections.Generic.List<RequestorWebMVC.Models.CustomerFieldDataModel>();
            // Definitions marked DoNotShow are left out of the form entirely. ToList runs the
            // query before the loop issues its per-field data lookups.
            foreach (var customField in _customerFieldService.GetAllAsQueryable().Where(wh => !wh.DoNotShow).OrderBy(or => or.Index).ToList())
            {
                // Looks up the value stored for this field on this customer; it can be null when
                // nothing was ever saved.
                var customFiledData = _customerFieldService.GetCustomerFieldData(customField.Id, id);
                var customFieldDataModel = new RequestorWebMVC.Models.CustomerFieldDataModel
                {
                    Id = customField.Id,
                    Title = customField.CustomFieldTitle,
                    CustomFieldType = customField.CustomFieldType,
                    Description = customField.Description,
                    FieldType = customField.FieldType,
                    HintText = customField.HintText,
                    Index = customField.Index,
                    Required = customField.Required,
                    PleaseSelect = customField.PleaseSelect,
                    Show = !customField.DoNotShow,
                    IsUnique = customField.IsUnique,
                    MaxLength = customField.MaxLength,
                    MinLength = customField.MinLength,
                };
                // With no stored data the value properties keep their defaults. The switch below
                // can still fill them for built-in field types.
                if (customFiledData != null)
                {
                    customFieldDataModel.LongValue = customFiledData.LongValue;
                    // A numeric value takes precedence over text. For example, DoubleValue 2.5
                    // becomes the string from ToString, which follows the current culture's
                    // decimal separator.
                    customFieldDataModel.StringValue = customFiledData.DoubleValue.HasValue ? customFiledData.DoubleValue.ToString() : customFiledData.TextBoxValue;
                    // A null checkbox value is shown as unchecked.
                    customFieldDataModel.BoolValue = customFiledData.CheckBoxValue ?? false;
                    customFieldDataModel.DateValue = customFiledData.DateValue;
                    customFieldDataModel.SelectedItem = customFiledData.CustomerFieldItemId;
                }

                // Built-in field types overwrite values from the customer entity's own properties,
                // so any stored field data is ignored for them. Custom keeps the stored values
                // copied above. Any other enum value throws, so a new CustomerFieldTypeEnum member
                // needs a case here.
                switch (customField.FieldType)
                {
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Name:
                        customFieldDataModel.StringValue = customer.Name;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.TimeZone:
                        customFieldDataModel.TimeZoneValue = customer.TimeZone;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Email:
                        // With no emails, a single empty string gives the view one blank input;
                        // otherwise emails follow their Index order.
                        customFieldDataModel.StringValues = !customer.Emails.Any() ? new System.Collections.Generic.List<System.String> { "" } : customer.Emails.OrderBy(x => x.Index).Select(x => x.Email).ToList();
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Www:
                        customFieldDataModel.StringValue = customer.Web;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Phone:
                        // Same rule as emails: one blank entry when there are no phones, else
                        // ordered by Index.
                        customFieldDataModel.StringValues = !customer.Phones.Any() ? new System.Collections.Generic.List<System.String> { "" } : customer.Phones.OrderBy(x => x.Index).Select(x => x.Phone).ToList();
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Tags:
                        // Tags are shown by their lower-case names.
                        customFieldDataModel.StringValues = customer.CustomerTags.Select(sl => sl.Tag.NameLower).ToList();
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Domain:
                        // Domains are sorted and joined into one string, e.g. "a.com, b.com"; with
                        // none the result is an empty string.
                        customFieldDataModel.StringValue = System.String.Join(", ", customer.EmailDomains.OrderBy(x => x.Domain).Select(x => x.Domain));
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.StreetNumber:
                        customFieldDataModel.StringValue = customer.StreetNo;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.City:
                        customFieldDataModel.StringValue = customer.City;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.PostalCode:
                        customFieldDataModel.StringValue = customer.PostalCode;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.CountryCode:
                        customFieldDataModel.StringValue = customer.CountryCode;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Description:
                        customFieldDataModel.StringValue = customer.Description;
                        break;
                    case Requestor.Domain.Model.Enumerations.CustomerFieldTypeEnum.Custom:
                        break;
                    default:
                        throw new System.NotImplementedException();
                }

                fields.Add(customFieldDataModel);
            }

            model.Fields = fields;

            ViewBag.id = id;

            // Adds user counts, attachments, groups and dropdown items, and refreshes field
            // metadata on the fields just built.
            FillCustomerModel(id, ref model);

            return View(model);
        }

        /// <summary>
        /// Returns the file for attachment id as a download. The service receives the
        /// operator-restriction setting and the current user's key, and a null result makes the
        /// action return null.
        /// </summary>
        public System.Web.Mvc.ActionResult GetAttachment(System.Int32 id)
        {
            var customerAttachment = _customerService.GetAttachment(id, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, Requestor.Application.Core.Users.MembershipR.GetUser().UserProviderKey);
            if (customerAttachment != null)
            {
                // The whole stored file is loaded into memory, then served with its recorded
                // content type under its original file name.
                var fsResult = new System.Web.Mvc.FileStreamResult(new System.IO.MemoryStream(Requestor.Application.Core.Customers.CustomerAttachments.LoadFile(customerAttachment.FileName)), customerAttachment.ContentType)
                {
                    FileDownloadName = customerAttachment.RealFileName
                };

                return fsResult;
            }

            return null;
        }

        /// <summary>
        /// Moves files uploaded under identifierForAsyncAttachments onto customer id and returns
        /// true once the loop ends.
        /// </summary>
        public System.Web.Mvc.JsonResult SetFilesToCustomer(System.Int32 id, System.String identifierForAsyncAttachments)
        {
            var membershipUser = Requestor.Application.Core.Users.MembershipR.GetUser();
            var files = Requestor.Application.Core.Customers.CustomerAttachments.GetAttachmentsAjax(identifierForAsyncAttachments);
            foreach (var file in files)
            {
                var customerAttachment = new Requestor.Domain.Model.Entities.CustomerAttachment();
                // Each file is copied under a new GUID name, which becomes the stored FileName;
                // the uploaded name is kept as RealFileName for downloads.
                customerAttachment.FileName = Requestor.Application.Core.Customers.CustomerAttachments.CopyFile(identifierForAsyncAttachments, file.FileName, System.Guid.NewGuid().ToString());
                customerAttachment.RealFileName = file.FileName;
                customerAttachment.ContentType = file.ContentType;
                customerAttachment.ContentLength = (System.Int32)file.ContentLength;
                customerAttachment.CustomerId = id;
                _customerService.AddAttachment(customerAttachment, RequestorConfig.loadedConfig.Customer.RestrictOperatorsAccessToCustomers, membershipUser.UserProviderKey, Requestor.Domain.Enumerations.ActionInterfaceSourceEnum.Web);
                // Saves after each file, so attachments already added stay committed if a later
                // file fails.
                _unitOfWork.SaveChanges();
            }

            return Json(true);
        }

        /// <summary>
        /// ValidateInput(false) turns off ASP.NET request validation, so posted field values
        /// containing markup are accepted.
        /// </summary>
        [System.Web.Mvc.HttpPost]
        [System.Web.Mvc.ValidateInput(false)]
        public System.Web.Mvc.ActionResult Edit(System.Int32 id, RequestorWebMVC.Models.CustomerEditModel model)
        {
            if (ModelState.IsValid)
            {
                // The update is built on a new entity carrying only the id and the posted field
                // values, not on the loaded customer. CustomerAttachments is set to an empty list
                // when null so later code can rely on it being non-null.
                var customer = new Requestor.Domain.Model.Entities.Customer();
                customer.Id = id;
                if (customer.CustomerAttachments == null)
                {
                    customer.CustomerAttachments = new System.Collections.Generic.List<CustomerAttachment>();
                }

                // Only a false result leads to the update; any other result falls through to
                // redisplay the form with the posted model.
                if (FillCustomerFromFields(customer, model.Fields) == false)
                {
                    var membershipUser = Requestor.Application.Core.Users.MembershipR.GetUser();
                    customer.Id = id;
                    _customerService.Update(customer, membershipUser.UserProviderKey, Requestor.Domain.Enumerations.ActionInterfaceSourceEnum.Web);
                    _unitOfWork.SaveChanges();
                    RequestorWebMVC.SharedStuff.ShowMessage(this, ControllerResources.CustomersController.CustomerSaved, Requestor.Domain.Model.OperationMessages.MessageType.Information);
                    // When the welcome page is enabled, the saved-customers flag is set and the
                    // config is persisted.
                    if (RequestorConfig.loadedConfig.ShowWelcomePage)
                    {
                        RequestorConfig.loadedConfig.SavedCustomers = true;
                        RequestorConfig.loadedConfig.Save();
                    }

                    // ReturnType "save" stays on this customer's edit page. Any other value
                    // redirects to Show with the model's TicketRef as q and id "Tickets".
                    if (model.ReturnType == "save")
                    {
                        return RedirectToAction("Edit", new { id });
                    }
                    else
                    {
                        return RedirectToAction("Show", new { q = model.TicketRef, id = "Tickets", ticketRef = "" });
                    }
                }
            }

            // Shared by invalid model state and the non-false result. The posted model lacks
            // metadata and dropdown items, so FillCustomerModel restores them before rendering.
            ViewBag.id = id;
            FillCustomerModel(id, ref model);
            return View(model);
        }

        /// <summary>
        /// Reloads the customer by id and fills the parts of an edit model that are not posted.
        /// This covers the current user, the user count, attachments, group selection, field
        /// metadata and dropdown items.
        /// </summary>
        private void FillCustomerModel(System.Int32 customerId, ref RequestorWebMVC.Models.CustomerEditModel model)
        {
            var customer = _customerService.Get(customerId);
            model.User = Requestor.Application.Core.Users.MembershipR.GetUser();
            var customUsers = Requestor.Application.Core.Users.MembershipR.GetUsersByUserProviderKeys(_customerService.GetAllUsers(customerId));
            var anyCustomerUsers = Requestor.Application.Core.Users.MembershipR.GetUsersByUserProviderKeys(_customerService.GetAnyCustomerUsers());

            // Counts only linked users whose provider key still resolves to a membership user;
            // keys with no such user are not counted.
            model.CustomerUsersCount = customer.Users.ToList().Count(c => Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(c.UserProviderKey) != null);
            model.CustomerAttachments = customer.CustomerAttachments.ToList();
            model.GroupIds = customer.CustomerGroups.Select(s => s.Id).ToList();
            model.Groups = _customerGroupService.CustomerGroupsQueryable().ToList().Select(s => new RequestorWebMVC.Models.Extensions.ExtendedSelectListItem
            {
                Text = s.Name,
                Value = s.Id.ToString(),
                HtmlAttributes = new { id = s.Id, color = s.Color },
            }).ToList();

            //prefill the selectors
            foreach (var field in model.Fields)
            {
                // Metadata is always reloaded from the definition and overwrites whatever came
                // with the field. Titles, required flags and lengths are therefore taken from the
                // definition, not the request.
                var customField = _customerFieldService.Get(field.Id);
                field.Title = customField.CustomFieldTitle;
                field.Required = customField.Required;
                field.MaxLength = customField.MaxLength;
                field.MinLength = customField.MinLength;
                field.Title = customField.CustomFieldTitle;
                field.CustomFieldType = customField.CustomFieldType;
                field.Description = customField.Description;
                field.FieldType = customField.FieldType;
                field.HintText = customField.HintText;
                field.Index = customField.Index;
                field.Required = customField.Required;
                field.PleaseSelect = customField.PleaseSelect;
                field.Show = !customField.DoNotShow;
                field.IsUnique = customField.IsUnique;
                field.MaxLength = customField.MaxLength;
                field.MinLength = customField.MinLength;
                // Only dropdown fields get items, taken from the definition's items in Index
                // order, with each item's Id as the option value.
                if (field.CustomFieldType == Requestor.Domain.Enumerations.CustomFieldTypeEnum.DropDown)
                {
                    field.Items = customField.CustomerFieldItems.OrderBy(or => or.Index).Select(sl => new System.Web.Mvc.SelectListItem
                    {
                        Text = sl.Title,
                        Value = sl.Id.ToString(),
                    }).ToList();
                }
            }

            // Runs after the first loop, so each matching dropdown already has its Items list. A
            // "Please select" entry with an empty value is inserted at position 0, ahead of the
            // real items.
            foreach (var field in model.Fields.Where(f => f.CustomFieldType == Requestor.Domain.Enumerations.CustomFieldTypeEnum.DropDown && f.PleaseSelect == true))
            {
                field.Items.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Value = "",
                    Text = GlobalResources.Global.PleaseSelect,
                });
            }
        }

        /// <summary>
        /// Fills dropdown items for a new-customer model. Unlike the edit overload, it leaves the
        /// other field metadata as posted and loads no customer.
        /// </summary>
        private void FillCustomerModel(ref RequestorWebMVC.Models.CustomerNewModel model)
        {
            //prefill the selectors
            foreach (var field in model.Fields.Where(wh => wh.CustomFieldType == Requestor.Domain.Enumerations.CustomFieldTypeEnum.DropDown))
            {
                var customField = _customerFieldService.Get(field.Id);
                field.Items = customField.CustomerFieldItems.OrderBy(or => or.Index).Select(sl => new System.Web.Mvc.SelectListItem
                {
                    Text = sl.Title,
                    Value = sl.Id.ToString(),
                }).ToList();
            }

            // Same leading empty "Please select" entry as in the edit overload, for dropdowns with
            // PleaseSelect set.
            foreach (var field in model.Fields.Where(f => f.CustomFieldType == Requestor.Domain.Enumerations.CustomFieldTypeEnum.DropDown && f.PleaseSelect == true))
            {
                field.Items.Insert(0, new System.Web.Mvc.SelectListItem
                {
                    Value = "",
                    Text = GlobalResources.Global.PleaseSelect,
                });
            }
        }

        /// <summary>
        /// Fills tags and the user count for a CustomerModel of customer customerId.
        /// </summary>
        private void FillCustomerModel(System.Int32 customerId, ref RequestorWebMVC.Models.CustomerModel model)
        {
            var customer = _customerService.Get(customerId);
            var customUsers = Requestor.Application.Core.Users.MembershipR.GetUsersByUserProviderKeys(_customerService.GetAllUsers(customerId));
            var anyCustomerUsers = Requestor.Application.Core.Users.MembershipR.GetUsersByUserProviderKeys(_customerService.GetAnyCustomerUsers());

            // Walks every UserAndCompany tag's customer links and keeps only the links for this
            // customer, so model.Tags holds link entries, not tags.
            model.Tags = _tagService.AllTagsQueryable(Requestor.Domain.Model.Enumerations.TagTypeEnum.UserAndCompany).SelectMany(sl => sl.Customers).Where(wh => wh.CustomerId == customerId).ToList();
            // Counts linked users the same way as the edit overload, skipping provider keys with
            // no membership user.
            model.CustomerUsersCount = customer.Users.ToList().Count(c => Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(c.UserProviderKey) != null);
        }
    }
}
