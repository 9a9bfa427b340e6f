/*
 * Declares management of ordered custom fields: insert, update, delete, Swap of two positions,
 * toggling activity, and a check for system fields. Field items travel as separate lists keyed by
 * the field id.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface ICustomFieldService
    {
        List<CustomField> GetAllByOrder();
        void InsertItem(CustomField field);
        void InsertFieldItems(List<CustomFieldItem> items);
        CustomField GetByID(int id);
        List<CustomFieldItem> GetFieldItemsByID(int id);
        void UpdateItem(CustomField field);
        void UpdateFieldItems(List<CustomFieldItem> items, int CustomFieldID);
        void Swap(int from, int to);
        void SetActivity(int CustomFieldID, bool value);
        bool IsThereAnySystemField();
        void DeleteItem(CustomField field);
    }
}
