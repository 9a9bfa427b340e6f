/*
 * Holds the desktop page models: groups of items, each group with flags for its up and down
 * controls, and the fields of a sticky note.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    public class DesktopIndexModel
    {
        public List<DesktopGroupModel> Groups { get; set; }
    }

    public class DesktopGroupModel
    {
        public DesktopGroup DesktopGroup;
        /// <summary>
        /// ShowUp and ShowDown are set by whoever builds the model, not derived here.
        /// </summary>
        public bool ShowUp;
        public bool ShowDown;
        public List<DesktopItemModel> DesktopItems;
    }

    public class DesktopItemModel
    {
        public DesktopItem DesktopItem;
    }

    public class DesktopStickyNotePropertiesModel
    {
        /// <summary>
        /// Required rejects a note with empty text; Color has no validation.
        /// </summary>
        [Required]
        public string Text { get; set; }

        public string Color { get; set; }
    }
}
