/*
 * Describes changes to an existing product custom field. It has the same settings as the create
 * shape, but it is keyed by Id and has no ProductId or Index. Its nested item class is a separate
 * type from the create version and adds a nullable Id.
 */
using Requestor.Domain.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Posts
{
    public class EditProductCustomFieldPost
    {
        public class ProductsCustomFieldItemPost
        {
            /// <summary>
            /// A null Id marks an item that has no existing id, as distinct from one that has one.
            /// </summary>
            public int? Id { get; set; }
            public string Title { get; set; }

            public int Index { get; set; }
        }

        public int Id { get; set; }
        public string CustomFieldTitle { get; set; }
        public CustomFieldTypeEnum CustomFieldType { get; set; }
        public string Description { get; set; }
        public bool DoNotShowInTicket { get; set; }
        public string HintText { get; set; }
        public int? MaxLength { get; set; }
        public int? MinLength { get; set; }
        public bool PleaseSelect { get; set; }
        public bool Required { get; set; }
        public bool ShowInSelect { get; set; }

        public List<ProductsCustomFieldItemPost> Items { get; set; }
    }
}
