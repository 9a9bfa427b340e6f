/*
 * A desktop item subtype that points to a View and adds its own name and a Show flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class DesktopView : DesktopItem
    {
        /// <summary>
        /// This is non-nullable, so every desktop view row must reference a View.
        /// </summary>
        [ForeignKey(nameof(View))]
        public int ViewId { get; set; }
        public virtual View View { get; set; }

        [MaxLength(256)]
        public string Name { get; set; }
        public bool Show { get; set; }
    }
}
