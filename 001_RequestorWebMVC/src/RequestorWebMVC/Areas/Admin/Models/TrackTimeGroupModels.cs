/*
 * Carries a time tracking group for the create and edit form. Validation requires Name and limits
 * Code and Color to 32 characters. Color starts at "#FF9900", so a model built without input
 * already has a colour.
 */
using ModelResources.Administration;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class NewOrEditTrackTimeGroupModel
    {

        #region props
        public int Id { get; set; }

        [Display(Name = "Code", ResourceType = typeof(TrackTimeGroupModels))]
        [MaxLength(32)]
        public string Code { get; set; }

        public bool IsArchived { get; set; }

        [Required]
        [Display(Name = "Name", ResourceType = typeof(TrackTimeGroupModels))]
        public string Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(TrackTimeGroupModels))]
        public string Description { get; set; }

        [Display(Name = "Color", ResourceType = typeof(TrackTimeGroupModels))]
        [MaxLength(32)]
        public string Color { get; set; } = "#FF9900";
        #endregion props

    }
}
