using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// A shared inventory field edited in the custom fields manager. Type holds the
    /// InventoryFieldTypeEnum value; Values are the choices of a list field.
    /// </summary>
    public class CustomFieldModel
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        public int Type { get; set; }

        public InventoryCategoryAndFieldTypeEnum FieldSystemType { get; set; }

        public List<ValueModel> Values { get; set; }
    }
}
