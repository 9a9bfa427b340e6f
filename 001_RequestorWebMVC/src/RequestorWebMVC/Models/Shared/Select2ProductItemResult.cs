/*
 * Shapes product choices for a Select2 drop-down. Select2ProductItemResult adds description,
 * image, icon, category and colour data to the base item, and productFieldData holds a list of
 * Select2ProductItemDataResult entries. Each entry has nullable long, bool, double, date and text
 * value slots, alongside the product field type, two titles and an optional custom field type that
 * describe the value.
 */
using Requestor.Application.Core.Config;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;

namespace RequestorWebMVC.Models.Shared
{
    public class Select2ProductItemResult: Select2Result
    {
        public string description { get; set; }
        public int productId { get; set; }
        public bool productHasImage { get; set; }
        public bool productCategoryExists { get; set; }
        public string productFontIcon { get; set; }
        public string productCategoryName { get; set; }
        public string productCategoryColor { get; set; }
        public string productColor { get; set; }
        public List<Select2ProductItemDataResult> productFieldData { get; set; }
    }

    public class Select2ProductItemDataResult
    {
        public long? LongValue { get; set; }
        public bool? CheckBoxValue { get; set; }
        public double? DoubleValue { get; set; }
        public DateTime? DateValue { get; set; }
        public string TextBoxValue { get; set; }
        public ProductFieldTypeEnum FieldType { get; set; }
        public string ProductFieldItemTitle { get; set; }
        public string CustomFieldTitle { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
    }
}
