/*
 * Generic CRUD for custom form field data on tickets, plus a materialized List of CustomFormField
 * for one service id and ticket type.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormFieldDataTicketRepository : IGenericRepository<CustomFormFieldDataTicket>, IRepositoryBase
    {
        List<CustomFormField> GetCustomFormsFieldsForService(int serviceId, TicketTypeEnum ticketType);
    }
}
