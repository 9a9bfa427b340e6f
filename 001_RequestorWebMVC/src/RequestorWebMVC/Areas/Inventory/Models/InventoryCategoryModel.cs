using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// An inventory category with its fields, as the category editor shows and posts it.
    /// ParentId -1 stands for no parent.
    /// </summary>
    public class InventoryCategoryModel
    {
        public int Id { get; set; }

        public bool Edit { get; set; }

        [Display(Name = "Parent")]
        public int ParentId { get; set; }

        [Required]
        [Display(Name = "Name")]
        public string Name { get; set; }

        [Display(Name = "Description")]
        public string Description { get; set; }

        public InventoryCategoryAndFieldTypeEnum CategoryType { get; set; }

        public bool HaveImage { get; set; }

        /// <summary>
        /// A root entry "-" whose Children are the root categories, for the parent picker.
        /// </summary>
        public List<InventoryCategory> InventoryCategories { get; set; }

        /// <summary>
        /// The shared fields that can be added to the category.
        /// </summary>
        public List<InventoryField> PreparedFields { get; set; }

        public List<FieldModel> CustomFields { get; set; }

        public InventoryCategoryModel()
        {
            CustomFields = new List<FieldModel>();
        }
    }
}
