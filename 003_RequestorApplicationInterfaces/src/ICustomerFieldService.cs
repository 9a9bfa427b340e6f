/*
 * Declares customer field management: adding a field of a type at an index, which returns an int,
 * and deleting, reordering by an id list, and saving settings with new items. It also reads one
 * customer's value for one field. GetAllAsQueryable leaves filtering to the caller.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface ICustomerFieldService
    {
        IQueryable<CustomerField> GetAllAsQueryable();

        int AddType(CustomFieldTypeEnum type, int index, string title);
        void Delete(int id);
        CustomerField Get(int id);
        CustomerFieldItem GetFieldItem(int id);
        void ChangePositions(List<int> ids);
        void SaveSettings(CustomerField customerField, List<CustomerFieldItem> news);
        bool CheckIsUnique(int id);
        CustomerFieldData GetCustomerFieldData(int customerFieldId, int customerId);
    }
}
