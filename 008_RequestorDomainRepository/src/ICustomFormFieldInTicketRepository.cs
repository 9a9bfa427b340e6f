/*
 * Declares the data-access contract for custom form fields attached to tickets, adding to the
 * inherited repository members two lookups that return field definitions, keyed by service and
 * ticket type or by custom form.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
namespace Requestor.Domain.Repository
{
    public interface ICustomFormFieldInTicketRepository : IGenericRepository<CustomFormFieldInTicket>, IRepositoryBase
    {
        List<CustomFormField> GetCustomFormsFieldsForService(int serviceId, TicketTypeEnum ticketType);
        List<CustomFormField> GetCustomFormsFieldsForCustomFormNotDisabled(int customFormId, bool userIsTicketSubmitter);
    }
}
