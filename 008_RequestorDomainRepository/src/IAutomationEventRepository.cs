/*
 * Generic automation event CRUD, dependency removal for a given event, and a materialized List of
 * custom form fields with data for one form and event.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IAutomationEventRepository : IGenericRepository<AutomationEvent>, IRepositoryBase
    {
        void DeleteDependencies(AutomationEvent automationEvent);

        List<CustomFormFieldsAndDataAutomationEvent> GetCustomFormFieldsWithData(int customFormId, int automationEventId);
    }
}
