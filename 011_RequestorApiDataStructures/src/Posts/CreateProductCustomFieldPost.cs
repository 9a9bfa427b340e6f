/*
 * Describes a new custom field for a product: title, type, display flags, optional length bounds
 * and an ordered list of items. The nested item class holds only a title and an Index, with no id.
 */
using Requestor.Domain.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class CreateProductCustomFieldPost
    {
        public class ProductsCustomFieldItemPost
        {
            public string Title { get; set; }

            public int Index { get; set; }
        }

        public string CustomFieldTitle { get; set; }
        public CustomFieldTypeEnum CustomFieldType { get; set; }
        public string Description { get; set; }
        public bool DoNotShowInTicket { get; set; }
        public string HintText { get; set; }
        /// <summary>
        /// Both bounds are nullable, so either can be left out; nothing here checks that MinLength
        /// is at most MaxLength.
        /// </summary>
        public int? MaxLength { get; set; }
        public int? MinLength { get; set; }
        public bool PleaseSelect { get; set; }
        public int ProductId { get; set; }
        public int Index { get; set; }
        public bool Required { get; set; }
        public bool ShowInSelect { get; set; }

        public List<ProductsCustomFieldItemPost> Items { get; set; }
    }
}
