namespace Requestor.Domain.Model.Entities
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// <see cref="CalendarSchedulerEvent.Category"/>
    /// </summary>
    public class CalendarCategory : EntityBase
    {
        /// <summary>
        /// Id.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Category name.
        /// </summary>
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// Color of event - applied to main category.
        /// </summary>
        [Required]
        public string Color { get; set; }

        /// <summary>
        /// Color of text in event box.
        /// </summary>
        [Required]
        public string TextColor { get; set; }

        /// <summary>
        /// Border (outline) color of event box.
        /// </summary>
        [Required]
        public string BorderColor { get; set; }

        /// <summary>
        /// Translates to <see cref="CalendarSchedulerEvent"/>
        /// </summary>
        public virtual ICollection<CalendarSchedulerEvent> Events { get; set; }
    }
}
