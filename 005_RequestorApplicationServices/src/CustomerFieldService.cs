/*
 * Manages customer field definitions, their order by Index, the options of drop-down fields, and
 * uniqueness checks on the values customers have entered. AddType shifts existing fields up to
 * make room before inserting. ChangePositions renumbers fields from an ordered list of ids.
 * SaveSettings copies the editable settings and, for drop-downs, syncs the option list and clears
 * customer values that point at removed options. Writes end with the unit of work's SaveChanges,
 * sometimes called more than once in a single operation.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class CustomerFieldService : ICustomerFieldService
    {
        private readonly ICustomerFieldRepository _customerFieldRepository;
        private readonly ICustomerFieldItemRepository _customerFieldItemRepository;
        private readonly ICustomerFieldInCustomerRepository _customerFieldInCustomerRepository;
        private readonly ICustomerGridColumnRepository _customerGridColumnRepository;
        private readonly IUserDisplayFormFieldRepository _submitterBoxFieldRepository;
        private readonly ICustomerFieldDataRepository _customerFieldDataRepository;

        private readonly IUnitOfWork _unitOfWork;

        public CustomerFieldService(ICustomerFieldRepository customerFieldRepository, IUnitOfWork unitOfWork, ICustomerFieldItemRepository customerFieldItemRepository,
            ICustomerFieldInCustomerRepository customerFieldInCustomerRepository,
            ICustomerGridColumnRepository customerGridColumnRepository, IUserDisplayFormFieldRepository submitterBoxFieldRepository,
            ICustomerFieldDataRepository customerFieldDataRepository)
        {
            _customerFieldRepository = customerFieldRepository;
            _customerFieldItemRepository = customerFieldItemRepository;
            _customerFieldInCustomerRepository = customerFieldInCustomerRepository;
            _customerGridColumnRepository = customerGridColumnRepository;
            _submitterBoxFieldRepository = submitterBoxFieldRepository;
            _customerFieldDataRepository = customerFieldDataRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Opens a slot at index by pushing every field at that index or above up by one. That
        /// shift is saved, then the new field is inserted and saved again. For example, with fields
        /// at 0, 1 and 2 and index 1, the old 1 and 2 become 2 and 3 and the new field takes 1.
        /// Returns the Id assigned on save.
        /// </summary>
        public int AddType(CustomFieldTypeEnum type, int index, string title)
        {
            IncreaseIndexUpperThan(index);
            var customerField = new CustomerField
            {
                CustomFieldTitle = title,
                CustomFieldType = type,
                FieldType = CustomerFieldTypeEnum.Custom,
                Index = index
            };
            _customerFieldRepository.Insert(customerField);
            _unitOfWork.SaveChanges();
            return customerField.Id;
        }

        public IQueryable<CustomerField> GetAllAsQueryable()
        {
            return _customerFieldRepository.Query();
        }

        public void Delete(int id)
        {
            var field = _customerFieldRepository.Get(id);
            // Only user-made Custom fields can be deleted; calls for other field types return
            // without any change.
            if (field.FieldType != CustomerFieldTypeEnum.Custom)
                return;
            // Dependent records are removed through the repository before the field itself, and
            // both removals are committed by a single SaveChanges.
            _customerFieldRepository.DeleteDependecies(field);
            _customerFieldRepository.Delete(field);

            _unitOfWork.SaveChanges();
        }

        public CustomerField Get(int id)
        {
            return _customerFieldRepository.Get(id);
        }

        public CustomerFieldItem GetFieldItem(int id)
        {
            return _customerFieldItemRepository.Get(id);
        }

        /// <summary>
        /// Gives each id its position in the list as its Index. For example, [7, 3, 9] gives field
        /// 7 index 0, field 3 index 1 and field 9 index 2. Fields that are not listed keep their
        /// old index, and all updates are saved once at the end.
        /// </summary>
        public void ChangePositions(List<int> ids)
        {
            var index = 0;
            foreach (var customerField in ids)
            {
                var field = _customerFieldRepository.Get(customerField);
                field.Index = index;
                _customerFieldRepository.Update(field);
                index++;
            }
            _unitOfWork.SaveChanges();
        }

        public void SaveSettings(CustomerField customerField, List<CustomerFieldItem> news)
        {
            // Updates only when the field exists; an unknown Id changes nothing. CustomFieldType
            // and FieldType are never copied, so a field's kind cannot change here.
            var field = _customerFieldRepository.Get(customerField.Id);
            if (field != null)
            {
                field.HintText = customerField.HintText;
                field.Required = customerField.Required;
                field.IsUnique = customerField.IsUnique;
                field.DoNotShow = customerField.DoNotShow;
                field.MinLength = customerField.MinLength;
                field.MaxLength = customerField.MaxLength;
                field.CustomFieldTitle = customerField.CustomFieldTitle;
                field.PleaseSelect = customerField.PleaseSelect;
                // Option lists are synced only for drop-downs; for other types, both item lists
                // are ignored.
                if (field.CustomFieldType == CustomFieldTypeEnum.DropDown)
                {
                    // Existing options named in the incoming field get their Index and Title
                    // overwritten. Entries whose Id is not found are skipped, so new options must
                    // arrive through news.
                    foreach (var fl in customerField.CustomerFieldItems)
                    {
                        var flItem = _customerFieldItemRepository.Get(fl.Id);
                        if (flItem != null)
                        {
                            flItem.Index = fl.Index;
                            flItem.Title = fl.Title;
                            _customerFieldItemRepository.Update(flItem);
                        }
                    }
                    // Ids of stored options that are missing from the incoming list are the ones
                    // to remove. For example, stored {1, 2, 3} and incoming {1, 3} gives [2].
                    var list =
                        field.CustomerFieldItems.Select(x => x.Id).Except(customerField.CustomerFieldItems.Select(x => x.Id))
                            .ToList();

                    foreach (var customerFieldItemId in list)
                    {
                        // Before a removed option is deleted, every customer value that points at
                        // it has its option reference set to null. This stops stored data from
                        // linking to the deleted item.
                        var dataFields =
                            _customerFieldRepository.Query()
                                .SelectMany(sl => sl.CustomerFieldData)
                                .Where(wh => wh.CustomerFieldItemId == customerFieldItemId)
                                .ToList();

                        foreach (var dataField in dataFields)
                        {
                            dataField.CustomerFieldItemId = null;
                            _customerFieldInCustomerRepository.Update(dataField);
                        }
                        _customerFieldItemRepository.Delete(customerFieldItemId);
                    }
                    // Each entry in news becomes a fresh option under this field. Only Index and
                    // Title are copied, so any Id the entry carries is ignored.
                    foreach (var fl in news)
                    {
                        _customerFieldItemRepository.Insert(new CustomerFieldItem
                        {
                            Index = fl.Index,
                            Title = fl.Title,
                            CustomerFieldId = customerField.Id
                        });
                    }
                    // Option changes are saved first; the field update that follows gets its own
                    // SaveChanges.
                    _unitOfWork.SaveChanges();
                }
                _customerFieldRepository.Update(field);
                _unitOfWork.SaveChanges();
            }
        }

        private void DecreaseIndexUpperThan(int index)
        {
            var fields = _customerFieldRepository.Query().Where(wh => wh.Index >= index).ToList();
            foreach (var field in fields)
            {
                field.Index--;
                _customerFieldRepository.Update(field);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The range includes the field already at index, so that field moves up instead of sharing
        /// a position with the new one.
        /// </summary>
        private void IncreaseIndexUpperThan(int index)
        {
            var fields = _customerFieldRepository.Query().Where(wh => wh.Index >= index).ToList();
            foreach (var field in fields)
            {
                field.Index++;
                _customerFieldRepository.Update(field);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Returns false when any customer's text value for this field equals a value held by a
        /// different customer. A value repeated within the same customer does not count, and a
        /// field with no entries returns true. Each entry runs its own query, so the cost grows
        /// with the number of entries.
        /// </summary>
        public bool CheckIsUnique(int id)
        {
            var items = _customerFieldInCustomerRepository.Query().Where(wh => wh.CustomerFieldId == id);
            if (items.Any())
            {
                foreach (var field in items)
                {
                    if (_customerFieldInCustomerRepository.Query().Any(wh => wh.CustomerFieldId == id && wh.CustomerId != field.CustomerId &&
                        field.TextBoxValue == wh.TextBoxValue))
                        return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Returns null when the customer has no stored value for the field.
        /// </summary>
        public CustomerFieldData GetCustomerFieldData(int customerFieldId, int customerId)
        {
            return
                _customerFieldDataRepository.Query()
                    .FirstOrDefault(fr => fr.CustomerFieldId == customerFieldId && fr.CustomerId == customerId);
        }
    }
}
