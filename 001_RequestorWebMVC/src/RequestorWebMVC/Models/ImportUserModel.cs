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

}
