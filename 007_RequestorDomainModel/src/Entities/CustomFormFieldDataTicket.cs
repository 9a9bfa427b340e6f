using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Values of extended custom fields filled in ticket.
  /// </summary>
  public class CustomFormFieldDataTicket: CustomFormFieldData
  {
    /// <summary>
    /// Ticket presentation. Is store value of extended custom field stored in ticket.
    /// </summary>
    [ForeignKey("Ticket")]
    public int TicketId { get; set; }
    /// <summary>
    /// Instance of Ticket represented by TicketId.
    /// </summary>
    public virtual Ticket Ticket { get; set; }
  }
}
