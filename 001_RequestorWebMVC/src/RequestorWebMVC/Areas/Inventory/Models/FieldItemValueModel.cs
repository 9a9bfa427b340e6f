using System;
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// One field's value in the item's form (editor template FieldItemValueModel): Id is the
    /// inventory field, Type its kind; the value stands in the member of its kind (ItemId is the
    /// chosen list item or product, VendorId the product's vendor).
    /// </summary>
    public class FieldItemValueModel
    {
        public int Id { get; set; }

        public int Index { get; set; }

        public string Name { get; set; }

        public bool Required { get; set; }

        public TypeEnum Type { get; set; }

        public string Text { get; set; }

        public int? Number { get; set; }

        public double? Decimal { get; set; }

        public bool? Bool { get; set; }

        public DateTime? Date { get; set; }

        public int? ItemId { get; set; }

        public int? VendorId { get; set; }

        public List<InventoryFieldItem> Items { get; set; }

        public List<InventoryProduct> ProductsForEdit { get; set; }

        public List<ConfigurationItemAttachment> Attachments { get; set; }
    }
}
