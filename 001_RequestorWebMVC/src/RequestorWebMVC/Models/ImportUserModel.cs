using System.Collections.Generic;
using System.Web;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Enumerations;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core.Users;
using System.Web.Mvc;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Application.Core;

namespace RequestorWebMVC.Models
{
    public class ImportUserModel
    {
        public string IdentifierForAsyncAttachments { get; set; }

        public bool HaveHeader { get; set; }

        public string MySeparator { get; set; }

        /// <summary>
        /// A plain int. The model does not limit posted values to any range.
        /// </summary>
        public int ImportType { get; set; }
    }

    public class ImportUserDataModel
    {
        public int TotalCount { get; set; }
    }

    /// <summary>
    /// Maps one user field to a column (SelectedHeaderId) or several columns (SelectedHeaderIds) of the
    /// import file; the role field takes the role (Role) the imported users get.
    /// </summary>
    public class ImportUserFieldModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public bool IsRequired { get; set; }
        public Requestor.Domain.Model.Enumerations.UserFieldTypeEnum FieldType { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public int? SelectedHeaderId { get; set; }
        public List<int> SelectedHeaderIds { get; set; }
        public int? Role { get; set; }
        public List<SelectListItem> Headers { get; set; }
    }

    /// <summary>
    /// The users' import columns, posted back once they are chosen.
    /// </summary>
    public class ImportUserSelectedModel
    {
        public List<ImportUserFieldModel> Fields { get; set; }
    }

}
