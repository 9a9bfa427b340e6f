/*
 * Generic custom form CRUD, a layout id lookup by optional service and category items, and
 * List-returning form queries.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.DataTypes;

namespace Requestor.Domain.Repository
{
    public interface ICustomFormRepository : IGenericRepository<CustomForm>, IRepositoryBase
    {
        /// <summary>
        /// The overloads accept nullable or plain int item ids; both return int?, so callers must
        /// handle a null result.
        /// </summary>
        int? GetLayoutId(int? serviceId, List<int?> categoryItemsIds);
        int? GetLayoutId(int? serviceId, List<int> categoryItemsIds);
        List<CustomForm> GetCustomFormsForService(int? serviceId,
            List<int?> categoryItemsIds, TicketTypeEnum ticketType);
        List<CustomFormResult> GetCustomFormsWithData();
        List<CustomForm> GetCustomForms();
    }
}
