/*
 * Records the check-box state of one item of a custom form field on a ticket. The item, field and
 * ticket ids together form the key, so each combination has one row.
 */
namespace Requestor.Domain.Model.Entities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("CustomFormFieldItemsInTickets")]
    public class CustomFormFieldItemInTicket : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("CustomFormFieldItem")]
        public int CustomFormFieldItemId { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("CustomFormField")]
        public int CustomFormFieldId { get; set; }

        [Key]
        [Column(Order = 2)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }

        public virtual CustomFormFieldItem CustomFormFieldItem { get; set; }
        public virtual CustomFormField CustomFormField { get; set; }
        public virtual Ticket Ticket { get; set; }

        /// <summary>
        /// Not nullable, so every row stores true or false.
        /// </summary>
        public bool CheckBoxValue { get; set; }
    }
}
