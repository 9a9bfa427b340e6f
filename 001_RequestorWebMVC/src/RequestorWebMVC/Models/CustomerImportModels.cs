/*
 * Carries the data for importing customers from a file. This covers the upload settings, the total
 * row count and, for each customer field, which file header or headers feed it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using ModelResources;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    public class CustomerImportTotalCountModel
    {
        public int TotalCount { get; set; }
    }

    public class CustomerImportModel
    {
        /// <summary>
        /// Ties the import to files uploaded asynchronously under this identifier.
        /// </summary>
        public string IdentifierForAsyncAttachments { get; set; }

        public bool HaveHeader { get; set; }

        public int ImportType { get; set; }

        /// <summary>
        /// The separator is a free string rather than a single char.
        /// </summary>
        public string MySeparator { get; set; }
    }

    public class CustomerImportFieldModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public bool IsRequired { get; set; }
        public CustomerFieldTypeEnum FieldType { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        /// <summary>
        /// A single header id covers fields fed from one column. SelectedHeaderIds, with
        /// HeadersMultiple as its options, covers fields fed from several columns.
        /// </summary>
        public int? SelectedHeaderId { get; set; }
        public List<int> SelectedHeaderIds { get; set; }
        public List<SelectListItem> Headers { get; set; }
        public List<SelectListItem> HeadersMultiple { get; set; }
        /// <summary>
        /// The time zone used for this field's date values during import.
        /// </summary>
        public TimeZoneInfo TimeZone { get; set; }
    }

    public class CustomerSelectedModel
    {
        public List<CustomerImportFieldModel> Fields { get; set; }
    }
}
