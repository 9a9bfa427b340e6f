/*
 * Describes which customer fields an export should include.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using ModelResources;

namespace RequestorWebMVC.Models
{
    public class CustomerExportFieldModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public CustomerFieldTypeEnum FieldType { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        /// <summary>
        /// Ticked when this field is to be exported.
        /// </summary>
        public bool Selected { get; set; }
    }

    public class CustomerExportModel
    {
        /// <summary>
        /// A bool, not a key: it marks whether the id column goes into the export.
        /// </summary>
        [Display(Name = "ExportId", ResourceType = typeof(CustomerModels))]
        public bool Id { get; set; }

        public List<CustomerExportFieldModel> Fields { get; set; }
    }
}
