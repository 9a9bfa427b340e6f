/*
 * View models for the document folder screens. FolderModel carries a folder's identity, parent,
 * name, description and visibility settings. It also holds the ids selected for groups, customers
 * and users, and the option lists offered for them.
 */
using System.Collections.Generic;
using System.Web;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Enumerations;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;

namespace RequestorWebMVC.Models
{
    public class FolderIndexModel
    {
        public FolderIndexModel()
        {

        }
    }

    public class FolderModel
    {
        public List<Folder> Documents { get; set; }
        /// <summary>
        /// Id is nullable while ParentId is not, so when neither is posted the binder leaves Id
        /// null but ParentId becomes 0.
        /// </summary>
        public int? Id { get; set; }
        public int ParentId { get; set; }

        public bool RestrictVisibility { get; set; }

        public string Name { get; set; }
        public string Description { get; set; }

        public bool InheritsFromParentDocument { get; set; }

        public bool OnlyOperators { get; set; }

        public List<int> SelectedInternalGroups { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }
        public List<int> SelectedCustomers { get; set; }

        public List<string> SelectedUsers { get; set; }
       

        /// <summary>
        /// The option lists start empty, so a view can enumerate them. The Selected lists above
        /// have no initializer and stay null unless they are bound or set.
        /// </summary>
        public List<Extensions.UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; } = new List<Extensions.UserGroupsAjaxSelect2SelectListItem>();
        public List<Extensions.UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; } = new List<Extensions.UserGroupsAjaxSelect2SelectListItem>();
        public List<Extensions.UsersAjaxSelect2SelectListItem> Users { get; set; } = new List<Extensions.UsersAjaxSelect2SelectListItem>();
        public List<Extensions.ExtendedSelectListItem> Customers { get; set; } = new List<Extensions.ExtendedSelectListItem>();
    }
}
