/*
 * Declares management of automation events. It covers listing, saving, deleting, ordering,
 * enabling and cloning them, selecting the ones available for an area and a source, and recording
 * which events have run for a ticket.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using System.Collections.Generic;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.DataTypes;

namespace Requestor.Application.Interfaces
{
    public interface IAutomationEventService
    {
        List<AutomationEvent> GetAll();

        AutomationEvent Get(int id);

        /// <summary>
        /// The caller states through newAutomationEvent whether the entity is new, and the outcome
        /// is returned as an OperationMessage.
        /// </summary>
        OperationMessage Save(AutomationEvent automationEvent, bool newAutomationEvent);

        void Delete(int id);

        /// <summary>
        /// sortedIds gives the new order by position in the list.
        /// </summary>
        void SortAutomationEvent(List<int> sortedIds);

        void DisableOrEnable(int id, bool enable);

        void Clone(int id);

        List<AutomationEvent> GetAllAvailableAutomationEvents(AutomationEventAreaTypeEnum areaType, AutomationEventSourceEnum sourceType);

        void DeleteAutomationEventRuns(int ticketId);

        void InsertAutomationEventRun(int ticketId, int automationEventId);

        List<CustomFormFieldsAndDataAutomationEvent> GetCustomFormFieldsWithData(int customFormId, int automationEventId);
    }
}
