using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models.Administration
{
    /// <summary>
    /// One user field offered by the users' export (Account/ExportUsers), ticked when it is exported.
    /// </summary>
    public class ExportUserFieldModel
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public UserFieldTypeEnum FieldType { get; set; }
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// One of the users' memberships (operator groups, company) offered by the export.
    /// </summary>
    public class ExportUserSystemFieldModel
    {
        public UserExportSystemFieldEnum Field { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>
    /// The users' export page (010's ExportUsers): the id, the user fields and the memberships to write.
    /// </summary>
    public class ExportUserModel
    {
        [Display(Name = "ExportId", ResourceType = typeof(ModelResources.CustomerModels))]
        public bool Id { get; set; }

        public List<ExportUserFieldModel> Fields { get; set; }

        public List<ExportUserSystemFieldModel> SystemFields { get; set; }
    }
}
