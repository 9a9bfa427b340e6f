/*
 * Carries the inventory item form both ways: Edit GET and the controller's FillModel fill the
 * choice lists, while the post binds back the chosen ids, user keys and field values. The
 * constructor starts every posted list empty, so a new model never has null there.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The form of an inventory item (_ConfigurationItem): its name, type, impact and
    /// description, the values of its type's fields (FieldValues, posted as
    /// FieldValues[j].Items[k].*), its location, departments, work positions, users and
    /// technical supports (user keys).
    /// </summary>
    public class ConfigurationItemModel
    {
        public int Id { get; set; }

        /// <summary>
        /// Edit GET sets a new Guid text here on each load.
        /// </summary>
        public string IdentifierForAsyncAttachments { get; set; }

        [Required]
        [Display(Name = "Item", ResourceType = typeof(LocalResources.Inventory.ConfigurationItem.New))]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(LocalResources.Inventory.ConfigurationItem.New))]
        public string Description { get; set; }

        /// <summary>
        /// SelectedCategory is the type id and is not nullable; SelectedImpact and SelectedLocation
        /// may be null for none.
        /// </summary>
        public int SelectedCategory { get; set; }

        public List<InventoryCategory> Categories { get; set; }

        public int? SelectedImpact { get; set; }

        public List<InventoryImpact> Impacts { get; set; }

        public List<FieldValueModel> FieldValues { get; set; }

        public int? SelectedLocation { get; set; }

        public List<InventoryLocation> Locations { get; set; }

        public DepartmentNode Department { get; set; }

        public List<int> SelectedDepartmentIds { get; set; }

        public List<WorkPositionNode> WorkPositions { get; set; }

        public List<int> SelectedWorkPositionIds { get; set; }

        public List<string> Users { get; set; }

        public List<string> TechnicalSupports { get; set; }

        /// <summary>
        /// Lists only the users and supports already chosen, by key, with the name shown last name
        /// first.
        /// </summary>
        public IEnumerable<SelectListItem> AvaibleUsers { get; set; }

        /// <summary>
        /// Binding can still replace these with null when nothing is posted, and Edit POST turns
        /// that back into empty lists.
        /// </summary>
        public ConfigurationItemModel()
        {
            FieldValues = new List<FieldValueModel>();
            SelectedDepartmentIds = new List<int>();
            SelectedWorkPositionIds = new List<int>();
            Users = new List<string>();
            TechnicalSupports = new List<string>();
        }
    }
}
