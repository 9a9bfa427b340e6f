/*
 * Carries a knowledge-base category for editing. It holds its name, description, visibility
 * settings and the ids chosen for each audience, with select lists to offer choices and the
 * category tree for placing it.
 */
using System.Collections.Generic;
using RequestorWebMVC.Models.Extensions;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    public class CategoryModel
    {
        /// <summary>
        /// Nullable, so the model can carry a category that has no id.
        /// </summary>
        public int? Id { get; set; }

        public int VisibilityType { get; set; }

        public int ParentId { get; set; }

        public bool RestrictVisibility { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool InheritsFromParentDocument { get; set; }

        public bool OnlyOperators { get; set; }

        /// <summary>
        /// These id lists hold what was chosen; the SelectListItem lists below hold what the form
        /// offers for the same audiences.
        /// </summary>
        public List<int> InternalGroups { get; set; }

        public List<int> OperatorGroups { get; set; }

        public List<int> Customers { get; set; }

        public List<string> Users { get; set; }

        public List<int> ChildrenIds { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> SelectListItemOperatorGroups { get; set; }

        public List<UserGroupsAjaxSelect2SelectListItem> SelectListItemInternalGroups { get; set; }

        public List<ExtendedSelectListItem> SelectListItemCustomers { get; set; }

        public List<UsersAjaxSelect2SelectListItem> SelectListItemUsers { get; set; }

        /// <summary>
        /// The full tree of KbCategory entities, from which ParentId and ChildrenIds can be picked.
        /// </summary>
        public List<KbCategory> CategoriesTree { get; set; }
    }
}
