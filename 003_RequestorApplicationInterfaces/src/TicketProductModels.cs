/*
 * Models a product item on a ticket: its product and category display fields, customer id and user
 * key, plus a list of field models that each pair a field type with its ProductFieldData value.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public class TicketProductItemModel
    {
        public string Description { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public int ProductId { get; set; }
        public bool ProductHasImage { get; set; }
        public string ProductFontIcon { get; set; }

        public string ProductCategoryName { get; set; }
        public string ProductCategoryColor { get; set; }
        public bool ProductCategoryExists { get; set; }
        public string ProductColor { get; set; }


        public int? CustomerId { get; set; }
        public string UserProviderKey { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new model can be added to or enumerated without a null
        /// check.
        /// </summary>
        public List<TicketProductItemFieldWithDataModel> ProductFields { get; set; } = new List<TicketProductItemFieldWithDataModel>();
    }

    public class TicketProductItemFieldWithDataModel
    {
        public string CustomFieldTitle { get; set; }
        public ProductFieldTypeEnum FieldType { get; set; }
        /// <summary>
        /// This type is nullable, so a field can carry no custom field type beside its FieldType.
        /// </summary>
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public ProductFieldData ProductFieldData { get; set; }
    }
}
