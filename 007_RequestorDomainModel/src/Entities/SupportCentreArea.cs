/*
 * Represents a support centre area with an image and an Index. Its per-language names are kept in
 * SupportCentreAreaResource rows, and its content is kept in categories.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class SupportCentreArea
    {
        [Key]
        public int Id { get; set; }

        public byte[] Image { get; set; }

        public int Index { get; set; }

        public virtual ICollection<SupportCentreAreaResource> SupportCentreAreaResources { get; set; }

        public virtual ICollection<SupportCentreCategory> SupportCentreCategories { get; set; }
    }
}
