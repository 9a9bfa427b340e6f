/*
 * Manages custom fields, their option items and the ticket selections that point to those items,
 * through three injected repositories. Each field has an Order that drives listing, appending at
 * the end and swapping positions. UpdateFieldItems syncs a field's stored items with a submitted
 * list: it updates items matched by Id, deletes stored items missing from the list along with
 * their ticket selections, and inserts list items whose Id is 0.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
    public class CustomFieldService : ICustomFieldService
    {
        ICustomFieldRepository _customFieldRepository;
        ICustomFieldItemRepository _customFieldItemRepository;
        ICustomFieldInTicketRepository _customFieldInTicketRepository;
        public CustomFieldService(ICustomFieldRepository customFieldRepository
                                  , ICustomFieldItemRepository customFieldItemRepository
                                  , ICustomFieldInTicketRepository customFieldInTicketRepository)
        {
            _customFieldRepository = customFieldRepository;
            _customFieldItemRepository = customFieldItemRepository;
            _customFieldInTicketRepository = customFieldInTicketRepository;
        }

        public List<CustomField> GetAllByOrder()
        {
            return _customFieldRepository.Query().OrderBy(x => x.Order).ToList();
        }

        /// <summary>
        /// Any Order already set on the incoming field is overwritten. For example, with stored
        /// orders 1, 2 and 5, the new field gets 6.
        /// </summary>
        public void InsertItem(CustomField field)
        {
            // The next order is the highest order in use plus one, or 1 when there are no fields.
            int order = _customFieldRepository.GetAll().Select(x => x.Order).DefaultIfEmpty(0).Max();
            field.Order = order + 1;
            _customFieldRepository.Insert(field);
        }

        /// <summary>
        /// Items are inserted exactly as given, so the caller must already have set CustomFieldId
        /// and Order on each one.
        /// </summary>
        public void InsertFieldItems(List<CustomFieldItem> items)
        {
            foreach (CustomFieldItem item in items)
            {
                _customFieldItemRepository.Insert(item);
            }
        }

        /// <summary>
        /// Returns null when no field has this Id, and throws if more than one does.
        /// </summary>
        public CustomField GetByID(int id)
        {
            return _customFieldRepository.Query().Where(a => a.Id == id).SingleOrDefault();
        }

        /// <summary>
        /// Returns the field's items sorted by Order, or an empty list when it has none.
        /// </summary>
        public List<CustomFieldItem> GetFieldItemsByID(int id)
        {
            return _customFieldItemRepository.Query().Where(a => a.CustomFieldId == id).OrderBy(a => a.Order).ToList();
        }

        public void UpdateItem(CustomField field)
        {
            _customFieldRepository.Update(field);
        }

        /// <summary>
        /// For example, with stored items 3 and 4 and input Ids 3 and 0, item 3 is updated, item 4
        /// and its selections are deleted, and one item is inserted. Input items with a nonzero Id
        /// that matches no stored item are ignored.
        /// </summary>
        public void UpdateFieldItems(List<CustomFieldItem> items, int CustomFieldID)
        {
            List<CustomFieldItem> oldItems = GetFieldItemsByID(CustomFieldID);

            // Update Logic
            foreach (CustomFieldItem dbItem in oldItems)
            {
                // Throws if the input holds two items with the same Id.
                CustomFieldItem equivalentItem = items.Where(a => a.Id == dbItem.Id).SingleOrDefault();

                if (equivalentItem != null)
                {
                    dbItem.Text = equivalentItem.Text;
                    dbItem.Tag = equivalentItem.Tag;
                    dbItem.Order = equivalentItem.Order;
                    _customFieldItemRepository.Update(dbItem);
                }
                else
                {
                    // Ticket selections of this option are removed before the option below is deleted.
                    List<CustomFieldInTicket> selections = _customFieldInTicketRepository.Query().Where(x => x.SelectedCustomFieldItemId == dbItem.Id).ToList();
                    foreach (CustomFieldInTicket selection in selections)
                    {
                        _customFieldInTicketRepository.Delete(selection);
                    }

                    _customFieldItemRepository.Delete(dbItem);
                }
            }

            // Insert Logic
            List<CustomFieldItem> newItems = items.Where(a => a.Id == 0).ToList();
            foreach (CustomFieldItem newItem in newItems)
            {
                // Only Text, Tag and Order are copied. The new item is bound to CustomFieldID,
                // whatever CustomFieldId the input item carries.
                CustomFieldItem item = new CustomFieldItem { CustomFieldId = CustomFieldID, Text = newItem.Text, Tag = newItem.Tag, Order = newItem.Order };
                _customFieldItemRepository.Insert(item);


            }
        }

        /// <summary>
        /// Swaps positions by Order value, not by Id. Swap(2, 5) moves the field at order 2 to 5
        /// and the field at 5 to 2. Nothing changes if either order is unused, and it throws if two
        /// fields share an order.
        /// </summary>
        public void Swap(int from, int to)
        {
            CustomField fromVal = _customFieldRepository.Query().Where(a => a.Order == from).SingleOrDefault();
            CustomField toVal = _customFieldRepository.Query().Where(a => a.Order == to).SingleOrDefault();
            if (fromVal != null && toVal != null)
            {
                fromVal.Order = to;
                toVal.Order = from;

                _customFieldRepository.Update(fromVal);
                _customFieldRepository.Update(toVal);
            }

        }

        /// <summary>
        /// Does nothing when no field has this Id.
        /// </summary>
        public void SetActivity(int CustomFieldID, bool value)
        {
            CustomField field = _customFieldRepository.Query().Where(a => a.Id == CustomFieldID).SingleOrDefault();
            if (field != null)
            {
                field.Active = value;
                _customFieldRepository.Update(field);
            }
        }

        /// <summary>
        /// True when at least one field has its System flag set.
        /// </summary>
        public bool IsThereAnySystemField()
        {
            return _customFieldRepository.Query().Any(x => x.System);
        }

        public void DeleteItem(CustomField field)
        {
            _customFieldRepository.Delete(field);
        }
    }
}
