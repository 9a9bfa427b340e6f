/*
 * Imports one customer record read from XML, matching any existing customer by exact Name. It
 * skips that customer under SkipExist, or edits it in place under UpdateExist. Every other case,
 * including an UpdateExist or SkipExist record with no match, builds a new Customer and adds it to
 * newImportCustomers without saving it here. The update path saves through the customer repository
 * and unit of work, then replaces tags through the tag service. The insert path creates any
 * missing tags, saves them, links them, and falls back to the configured default time zone when
 * none is given. Both paths map custom field values by the type stored for each field id, creating
 * dropdown items on demand.
 */
using Microsoft.AspNet.SignalR;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Core.Import
{
    public partial class ImportXml
    {
        /// <summary>
        /// With the default CancelImport, or any value other than SkipExist and UpdateExist, no
        /// existence check is made and control goes straight to the insert path.
        /// </summary>
        private void Import_Customers(
            ImportCustomer importCustomer,
            ImportTypeEnum userImportType = ImportTypeEnum.CancelImport
            )
        {
            // Receives the out value of StringUtils.ParseEmailDomains in both the update and
            // insert paths.
            bool EmailsStringContainsPostalCodes = false;
            if (userImportType == ImportTypeEnum.SkipExist)
            {
                // An existing customer with the same Name causes an early return, so nothing is
                // changed or queued for this record.
                if (_customerRepository.Query().Where(x => x.Name == importCustomer.Name).Any())
                {
                    //skip this importCustomer
                    return;
                }
            }
            else if (userImportType == ImportTypeEnum.UpdateExist)
            {
                if (_customerRepository.Query().Where(x => x.Name == importCustomer.Name).Any())
                {
                    // Any() has just confirmed a match, so the lookup finds the customer to edit.
                    var customerUpdate = _customerRepository.Query().Where(fr => fr.Name == importCustomer.Name).FirstOrDefault();
                    customerUpdate.Name = importCustomer.Name;
                    // Scalar properties are overwritten only when the import carries a non-empty
                    // value, so an empty or missing element keeps the stored value and cannot
                    // clear it.
                    if(!String.IsNullOrEmpty(importCustomer.City))
                        customerUpdate.City = importCustomer.City;
                    if (!String.IsNullOrEmpty(importCustomer.StreetNo))
                        customerUpdate.StreetNo = importCustomer.StreetNo;
                    if (!String.IsNullOrEmpty(importCustomer.Www))
                        customerUpdate.Web = importCustomer.Www;
                    if (!String.IsNullOrEmpty(importCustomer.PostalCode))
                        customerUpdate.PostalCode = importCustomer.PostalCode;
                    // When at least one telephone is given, the whole phone list is replaced, not
                    // merged.
                    if ((importCustomer.Telephones != null) && (importCustomer.Telephones.Count > 0))
                    {
                        customerUpdate.Phones.Clear();
                        // Whitespace is removed before Distinct, so duplicates are judged on the
                        // stripped form, and Index is the position after filtering. Example: [" 12
                        // 34", "1234", ""] becomes the single phone "1234" with Index 0.
                        customerUpdate.Phones =
                        importCustomer.Telephones
                        .Select(x => x.RemoveWhitespace())
                        .Where(x => !string.IsNullOrEmpty(x))
                        .Distinct()
                        .Select((x, index) =>
                        new CustomerPhone
                        {
                            Phone = x,
                            Customer = customerUpdate,
                            Index = index
                        })
                        .ToList();
                    }
                    // The domain list is replaced only when the import has a non-empty
                    // EmailDomains string, which is split by ParseEmailDomains.
                    if (!String.IsNullOrEmpty(importCustomer.EmailDomains))
                    {
                        customerUpdate.EmailDomains.Clear();
                        customerUpdate.EmailDomains =
                        StringUtils.ParseEmailDomains(
                            importCustomer.EmailDomains, out EmailsStringContainsPostalCodes)
                        .Select(x =>
                        {
                            return new CustomerEmailDomain { Domain = x };
                        })
                        .ToList()
                        ;
                    }
                    // When emails are given, a new list built with the same strip, filter,
                    // Distinct and index steps as the phones is assigned.
                    if ( (importCustomer.Emails != null) && (importCustomer.Emails.Count > 0))
                    {
                        customerUpdate.Emails =
                            importCustomer.Emails
                            .Select(x => x.RemoveWhitespace())
                            .Where(x => !string.IsNullOrEmpty(x))
                            .Distinct()
                            .Select((x, index) =>
                            new CustomerEmail
                            {
                                Email = x,
                                Customer = customerUpdate,
                                Index = index
                            })
                            .ToList();
                    }
                    if (!String.IsNullOrEmpty(importCustomer.CountryCode))
                        customerUpdate.CountryCode = importCustomer.CountryCode;
                    if (!String.IsNullOrEmpty(importCustomer.Description))
                        customerUpdate.Description = importCustomer.Description;

                    // Disabled is nullable in the import, so an absent value leaves the current
                    // state unchanged.
                    if (importCustomer.Disabled != null)
                        customerUpdate.Disabled = importCustomer.Disabled.Value;

                    if (!String.IsNullOrEmpty(importCustomer.Location))
                    {
                        customerUpdate.Location = importCustomer.Location;
                    }
                    if (importCustomer.TimeZoneId != null)
                    {
                        // FindSystemTimeZoneById throws for an id the system does not know, which
                        // ends the import of this customer with an exception.
                        customerUpdate.TimeZone = TimeZoneInfo.FindSystemTimeZoneById(importCustomer.TimeZoneId);
                    }

                    // Fields maps a custom field id to its raw string value. The field definition
                    // supplies the type, and the customer's existing data row for that field is
                    // reused or a new one is added.
                    foreach (var field in importCustomer.Fields)
                    {
                        var cField = _customerFieldRepository.Get(field.Key);
                        var td = customerUpdate.CustomerFieldData.Where(fr => fr.CustomerFieldId == field.Key).FirstOrDefault();
                        if (td == null)
                        {
                            td = new CustomerFieldData { CustomerFieldId = field.Key, CustomerId = customerUpdate.Id };
                            customerUpdate.CustomerFieldData.Add(td);
                        }
                        // Each typed case first sets the stored value to null, so an empty import
                        // value clears it, unlike the scalar properties above. A value that does
                        // not parse as the field's type throws.
                        switch (cField.CustomFieldType)
                        {
                            case CustomFieldTypeEnum.CheckBox:
                                td.CheckBoxValue = null;
                                if (!String.IsNullOrEmpty(field.Value))
                                {
                                    td.CheckBoxValue = bool.Parse(field.Value);
                                }
                                break;
                            case CustomFieldTypeEnum.Date:
                                td.DateValue = null;
                                if (!String.IsNullOrEmpty(field.Value))
                                {
                                    // DateTime.Parse, like double.Parse below, reads the text
                                    // using the current culture.
                                    td.DateValue = DateTime.Parse(field.Value);
                                }
                                break;
                            case CustomFieldTypeEnum.Decimal:
                                td.DoubleValue = null;
                                if (!String.IsNullOrEmpty(field.Value))
                                {
                                    td.DoubleValue = double.Parse(field.Value);
                                }
                                break;
                            case CustomFieldTypeEnum.Numeric:
                                td.LongValue = null;
                                if (!String.IsNullOrEmpty(field.Value))
                                {
                                    td.LongValue = long.Parse(field.Value);
                                }
                                break;
                            case CustomFieldTypeEnum.Textbox:
                            case CustomFieldTypeEnum.MultiLine:
                            case CustomFieldTypeEnum.Url:
                                // Text-like fields take the value as given, so an empty or null
                                // value replaces the stored text.
                                td.TextBoxValue = field.Value;
                                break;
                            case CustomFieldTypeEnum.DropDown:
                                td.CustomerFieldItemId = null;
                                if (!String.IsNullOrEmpty(field.Value))
                                {
                                    // Dropdown values are matched to an item by exact Title within
                                    // this field. An unknown title creates a new item.
                                    var customerFltItem = _customerFieldItemRepository.Query().Where(fr => fr.Title == field.Value && fr.CustomerFieldId == field.Key).FirstOrDefault();
                                    if (customerFltItem == null)
                                    {
                                        customerFltItem = new CustomerFieldItem();
                                        customerFltItem.Title = field.Value;
                                        customerFltItem.CustomerFieldId = field.Key;
                                        // The new item goes after the last one: with existing
                                        // indexes 0, 1 and 4 it gets 5. The first item of a field
                                        // gets 0.
                                        customerFltItem.Index = _customerFieldItemRepository.Query().Where(wh => wh.CustomerFieldId == field.Key).Any()
                                            ? _customerFieldItemRepository.Query().Where(wh => wh.CustomerFieldId == field.Key).Max(mx => mx.Index) + 1
                                            : 0
                                            ;
                                        _customerFieldItemRepository.Insert(customerFltItem);
                                        // The new item is saved at once, before its Id is copied
                                        // into the field data below.
                                        _unitOfWork.SaveChanges();
                                    }
                                    td.CustomerFieldItemId = customerFltItem.Id;
                                }
                                break;
                            default:
                                break;
                        }

                    }

                    // The customer is saved before tags are set, and the tag call uses its Id.
                    _customerRepository.Update(customerUpdate);
                    _unitOfWork.SaveChanges();
                    if (importCustomer.Tags != null)
                    {
                        // Empty tag names are dropped first. A null list, or one with only empty
                        // names, leaves the customer's tags as they are.
                        importCustomer.Tags = importCustomer.Tags.Where(wh => !string.IsNullOrEmpty(wh)).ToList();

                        // SetTagsTo receives the full remaining tag list and the current user's
                        // provider key.
                        if (importCustomer.Tags.Any()) // update tags
                            _tagService
                                .SetTagsTo(
                                customerUpdate.Id,
                                null,
                                importCustomer.Tags,
                                MembershipR.GetUser().UserProviderKey,
                                Domain.Model.Enumerations.TagTypeEnum.UserAndCompany
                                );
                    }

                    // Returning here keeps an updated customer from also going through the insert
                    // path below.
                    return;
                }
            }
            //remainder ImportTypeEnum.Insert
            var newCustomer = new Customer
            {
                Name = importCustomer.Name,
                City = importCustomer.City,
                StreetNo = importCustomer.StreetNo,
                Web = importCustomer.Www,
                PostalCode = importCustomer.PostalCode,
                EmailDomains =
                StringUtils.ParseEmailDomains(
                    importCustomer.EmailDomains, 
                    out EmailsStringContainsPostalCodes)
                .Select(x =>
                {
                    // Each domain returned by ParseEmailDomains becomes one CustomerEmailDomain.
                    // On insert, the parser runs even when the import's EmailDomains is empty.
                    return new CustomerEmailDomain { Domain = x };
                })
                .ToList(),
                CountryCode = importCustomer.CountryCode,
                Description = importCustomer.Description,
                Location = importCustomer.Location,
                CustomerFieldData = new List<CustomerFieldData>(),
                TimeZone =
                importCustomer.TimeZoneId != null ?
                TimeZoneInfo.FindSystemTimeZoneById(importCustomer.TimeZoneId)
                : RequestorConfig.loadedConfig.DefaultTimeZone
            };

            // tags
            #region tags
            if (importCustomer.Tags == null)
                importCustomer.Tags = new List<string>();
            // Tag names are lowercased and empties skipped. Any that do not yet exist as
            // UserAndCompany tags are created. Changes are saved only when something was created,
            // so the query below can find the new tags.
            var TagsSomethingNew = false;
            foreach (var tagName in importCustomer.Tags.Select(sl => sl.ToLower()).Where(wh => !string.IsNullOrEmpty(wh)))
            {
                if (!_tagService.TagNameExists(tagName, Domain.Model.Enumerations.TagTypeEnum.UserAndCompany))
                {
                    _tagService.CreateTag(tagName, Domain.Model.Enumerations.TagTypeEnum.UserAndCompany);
                    TagsSomethingNew = true;
                }
            }
            if (TagsSomethingNew)
                _unitOfWork.SaveChanges();

            // The same lowercased, non-empty names are matched against each tag's NameLower, so
            // tag matching ignores case. Duplicate names in the import match the same tag only
            // once.
            var tagsLower = importCustomer.Tags.Select(sl => sl.ToLower()).Where(wh => !string.IsNullOrEmpty(wh)).ToList();
            var user = MembershipR.GetUser();
            // ToList runs the tag query first. Each CustomerTag is then built in memory, stamped
            // with the current UTC time and the current user's provider key.
            newCustomer.CustomerTags =
                _tagService.AllTagsQueryable(Domain.Model.Enumerations.TagTypeEnum.UserAndCompany)
                    .Where(wh => tagsLower.Contains(wh.NameLower))
                    .ToList()
                    .Select(sl => new CustomerTag
                    {
                        CreationDateUtc = DateTime.UtcNow,
                        OwnerUserProviderKey = user.UserProviderKey,
                        TagId = sl.Id
                    })
                    .ToList();
            #endregion tags
            // The null-conditional operator leaves Emails null, not an empty list, when the import
            // has no email list. Otherwise the strip, filter, Distinct and index steps match the
            // update path.
            newCustomer.Emails =
                importCustomer.Emails?
                .Select(x => x.RemoveWhitespace())
                .Where(x => !string.IsNullOrEmpty(x))
                .Distinct()
                .Select((x, index) =>
                new CustomerEmail
                {
                    Email = x,
                    Customer = newCustomer,
                    Index = index
                })
                .ToList();
            // Phones follow the same rules as Emails: null when the import has none, otherwise
            // stripped, deduplicated and indexed.
            newCustomer.Phones =
                importCustomer.Telephones?
                .Select(x => x.RemoveWhitespace())
                .Where(x => !string.IsNullOrEmpty(x))
                .Distinct()
                .Select((x, index) =>
                new CustomerPhone
                {
                    Phone = x,
                    Customer = newCustomer,
                    Index = index
                })
                .ToList();
            // Every imported field gets a new data row linked only through the customer's
            // collection. An empty value leaves the typed property at its default, since nothing
            // is stored to clear.
            foreach (var field in importCustomer.Fields)
            {

                var cField = _customerFieldRepository.Get(field.Key);
                var cff = new CustomerFieldData { CustomerFieldId = field.Key };
                newCustomer.CustomerFieldData.Add(cff);
                // The type switch works as in the update path, including throwing on values that
                // do not parse.
                switch (cField.CustomFieldType)
                {
                    case CustomFieldTypeEnum.CheckBox:
                        if (!String.IsNullOrEmpty(field.Value))
                        {
                            cff.CheckBoxValue = bool.Parse(field.Value);
                        }
                        break;
                    case CustomFieldTypeEnum.Date:
                        if (!String.IsNullOrEmpty(field.Value))
                        {
                            cff.DateValue = DateTime.Parse(field.Value);
                        }
                        break;
                    case CustomFieldTypeEnum.Decimal:
                        if (!String.IsNullOrEmpty(field.Value))
                        {
                            cff.DoubleValue = double.Parse(field.Value);
                        }
                        break;
                    case CustomFieldTypeEnum.Numeric:
                        if (!String.IsNullOrEmpty(field.Value))
                        {
                            cff.LongValue = long.Parse(field.Value);
                        }
                        break;
                    case CustomFieldTypeEnum.Textbox:
                    case CustomFieldTypeEnum.MultiLine:
                    case CustomFieldTypeEnum.Url:
                        cff.TextBoxValue = field.Value;
                        break;
                    case CustomFieldTypeEnum.DropDown:
                        if (!String.IsNullOrEmpty(field.Value))
                        {
                            // The dropdown item is found or created exactly as in the update path,
                            // with the next index after the field's current maximum, or 0 for the
                            // first item.
                            var customerFltItem = _customerFieldItemRepository.Query().Where(fr => fr.Title == field.Value && fr.CustomerFieldId == field.Key).FirstOrDefault();
                            if (customerFltItem == null)
                            {
                                customerFltItem = new CustomerFieldItem();
                                customerFltItem.Title = field.Value;
                                customerFltItem.CustomerFieldId = field.Key;
                                customerFltItem.Index = _customerFieldItemRepository.Query().Where(wh => wh.CustomerFieldId == field.Key).Any()
                                    ? _customerFieldItemRepository.Query().Where(wh => wh.CustomerFieldId == field.Key).Max(mx => mx.Index) + 1
                                    : 0
                                    ;

                                _customerFieldItemRepository.Insert(customerFltItem);
                                // The item is saved at once, so its Id can be copied into the
                                // field data below.
                                _unitOfWork.SaveChanges();
                            }
                            cff.CustomerFieldItemId = customerFltItem.Id;
                        }
                        break;
                    default:
                        break;
                }

            }
            // The new customer is only collected here, while any tags and dropdown items it refers
            // to have already been saved.
            newImportCustomers.Add(newCustomer);

        }
    }
}
