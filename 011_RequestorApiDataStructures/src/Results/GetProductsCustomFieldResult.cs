/*
 * Describes one product custom field and its selectable items. The field carries a title, a
 * nullable custom field type, a product field type, an ordering Index, validation settings and
 * display flags. Each ProductsCustomFieldItemResult item holds an id, a title and its own Index.
 */
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    public class GetProductsCustomFieldResult
    {
        public int Id { get; set; }
        public string CustomFieldTitle { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public string Description { get; set; }
        public bool DoNotShowInTicket { get; set; }
        public ProductFieldTypeEnum FieldType { get; set; }
        public string HintText { get; set; }
        public int Index { get; set; }
        /// <summary>
        /// Both length bounds are nullable, while ProductId is a plain int holding the id of the
        /// owning product.
        /// </summary>
        public int? MaxLength { get; set; }
        public int? MinLength { get; set; }
        public bool PleaseSelect { get; set; }
        public int ProductId { get; set; }
        public bool Required { get; set; }
        public bool ShowInSelect { get; set; }

        public List<ProductsCustomFieldItemResult> Items { get; set; }
    }

    public class ProductsCustomFieldItemResult
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int Index { get; set; }
    }
 }
