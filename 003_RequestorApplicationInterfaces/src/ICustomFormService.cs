/*
 * Declares the custom form contract: forms are created and edited together with their linked
 * operator group, internal group and customer ids, and can be copied, deleted and listed. Fields
 * and field items can be read, and field items imported from plain strings. Four
 * GetCustomFormsForService overloads narrow the lookup by service, category items, ticket type and
 * user key. ValidateCustomForms checks submitted field data against field definitions and answers
 * with an OperationMessage.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;

namespace Requestor.Application.Interfaces
{
    public interface ICustomFormService
    {
        void CustomFormAdd(CustomForm customForm, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds);
        List<CustomFormResult> GetCustomFormsWithData();
        void DeleteCustomForm(int id);
        CustomForm GetCustomForm(int id);
        void CustomFormEdit(int id, CustomForm customForm, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds);
        List<CustomForm> GetCustomFormsForService(int serviceId, TicketTypeEnum ticketType);
        List<CustomForm> GetCustomFormsForService(int serviceId, List<int?> categoryItemsIds, TicketTypeEnum ticketType);
        List<CustomForm> GetCustomFormsForService(int serviceId, List<int?> categoryItemsIds, TicketTypeEnum ticketType, string userProviderKey);
        /// <summary>
        /// Unlike the other overloads, the service id here is nullable, and a bool named after is
        /// added next to the user key.
        /// </summary>
        List<CustomForm> GetCustomFormsForService(int? serviceId, List<int?> categoryItemsIds, TicketTypeEnum ticketType, bool after, string userKey);
        List<CustomFormField> GetAllCustomFormFields();
        List<string> GetCustomFormFieldsGroupedByTitle(bool isOperator);
        List<CustomForm> GetCustomForms();
        CustomFormField GetCustomFormField(int id);
        void CopyForm(int id);
        bool CustomFormFieldExists(int id);
        bool CustomFormFieldItemExists(int id);
        /// <summary>
        /// CustomFieldTypeEnum is qualified with Domain.Enumerations because the imported
        /// Requestor.Domain.Model.Enumerations is a different namespace.
        /// </summary>
        List<CustomFormField> GetAllCustomFormFields(int customFormId, Domain.Enumerations.CustomFieldTypeEnum type);
        List<CustomFormFieldItem> GetAllCustomFormFieldItems(int customFromFieldId);
        CustomFormFieldItem GetCustomFormFieldItem(int customFormItemId);
        void CustomFormFieldItemsImport(int customFormFieldId, List<string> importItems);
        OperationMessage ValidateCustomForms(List<CustomFormFieldData> cffsit, List<CustomFormField> cffs);
    }
}
