using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// The customer group form (_Group.cshtml) on the New and Edit pages.
    /// </summary>
    public class NewOrEditCustomerGroupModel
    {
        public int Id { get; set; }

        [Required]
        public string Name { get; set; }

        public string Description { get; set; }

        public string Color { get; set; }
    }
}
