/*
 * Manages automation rules (stored events with their actions, conditions and sources) through
 * repositories, and commits each change with one SaveChanges call on the shared unit of work at
 * the end of every method that writes. Save checks SetForm actions with the custom form service
 * before it inserts a new event or replaces all child rows of an existing one. Index gives the
 * rule order: new and cloned events are placed after the highest index, SortAutomationEvent
 * renumbers all of them, and GetAllAvailableAutomationEvents returns enabled matches in that
 * order. Scheduler run rows record runs for each ticket and are inserted or cleared on their own.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Requestor.Application.Services
{
    public class AutomationEventService : IAutomationEventService
    {

        private readonly IAutomationEventRepository _automationEventRepository;

        private readonly IAutomationEventActionRepository _automationEventActionRepository;

        private readonly IAutomationEventAreaActionRepository _automationEventAreaActionRepository;

        private readonly IAutomationEventConditionRepository _automationEventConditionRepository;

        private readonly IAutomationEventSchedulerRunRepository _automationEventSchedulerRunRepository;

        private readonly ICustomFormFieldDataAutomationEventActionRepository _customFormFieldDataAutomationEventActionRepository;

        private readonly ICustomFormFieldItemDataRepository _customFormFieldItemDataRepository;

        private readonly ICustomFormFieldRepository _customFormFieldRepository;

        /// <summary>
        /// Repository calls in this class only stage changes, and the methods below call
        /// SaveChanges on this unit of work to write them. So every method that writes ends with
        /// that call, and a method that returns early writes nothing.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Used only by Save, to check the submitted form data of SetForm actions against the
        /// fields of their custom form.
        /// </summary>
        private readonly ICustomFormService _customFormService;

        /// <summary>
        /// All dependencies come from the caller and are stored as given, with no null checks, so a
        /// missing repository only fails when a method first uses it.
        /// </summary>
        public AutomationEventService(IAutomationEventRepository automationEventRepository,
            IAutomationEventActionRepository automationEventActionRepository,
            IAutomationEventAreaActionRepository automationEventAreaActionRepository,
            IAutomationEventSchedulerRunRepository automationEventSchedulerRunRepository,
            IAutomationEventConditionRepository automationEventConditionRepository,
            ICustomFormFieldDataAutomationEventActionRepository customFormFieldDataAutomationEventActionRepository,
            ICustomFormFieldItemDataRepository customFormFieldItemDataRepository,
            ICustomFormFieldRepository customFormFieldRepository,
            IUnitOfWork unitOfWork, ICustomFormService customFormService)
        {
            _automationEventRepository = automationEventRepository;
            _automationEventActionRepository = automationEventActionRepository;
            _automationEventAreaActionRepository = automationEventAreaActionRepository;
            _automationEventConditionRepository = automationEventConditionRepository;
            _automationEventSchedulerRunRepository = automationEventSchedulerRunRepository;
            _customFormFieldDataAutomationEventActionRepository = customFormFieldDataAutomationEventActionRepository;
            _customFormFieldItemDataRepository = customFormFieldItemDataRepository;
            _customFormFieldRepository = customFormFieldRepository;
            _unitOfWork = unitOfWork;
            _customFormService = customFormService;
        }

        /// <summary>
        /// Get all automationEvents
        /// </summary>
        /// <returns>Returns all automationEvents on database</returns>
        public List<AutomationEvent> GetAll()
        {
            return _automationEventRepository.GetAll();
        }

        /// <summary>
        /// Get one specific automationEvent
        /// </summary>
        /// <param name="id">
        /// ID of the automationEvent
        /// </param>
        /// <returns>Returns the queried automationEvent</returns>
        public AutomationEvent Get(int id)
        {
            return _automationEventRepository.Get(id);
        }

        /// <summary>
        /// Save automationEvent
        /// </summary>
        /// <param name="automationEvent">Automationevent to safe</param>
        /// <param name="newAutomationEvent">Determines wheter the automationEvent is new or not</param>
        /// <returns>
        /// Returns a message according to the result. 
        /// If it's a succes the automationEvent is saved correctly, 
        /// otherwise the error message is sent.
        /// </returns>
        public OperationMessage Save(AutomationEvent automationEvent, bool newAutomationEvent)
        {
            // Every SetForm action is validated before anything is changed. The first failing
            // result is returned as is, so nothing is inserted, deleted or saved.
            foreach (var action in automationEvent.Actions)
            {
                if (action.ActionType == AutomationEventActionEnum.SetForm)
                {
                    // A SetForm action must carry a CustomFormId, because Value throws when it
                    // is null. Only fields that are not disabled are checked against the submitted
                    // data.
                    var customFormsFields = _customFormFieldRepository.GetCustomFormsFieldsForCustomFormNotDisabled(
                        action.CustomFormId.Value, true);

                    // The action's field data entries are cast to their CustomFormFieldData base
                    // type, so the same check used for other custom form data can be applied here.
                    var validateRequireForm =
                    _customFormService.ValidateCustomForms(action.CustomFormFieldDataAutomationEventActions.Cast<CustomFormFieldData>().ToList(),
                        customFormsFields);

                    if (!validateRequireForm.Success)
                        return validateRequireForm;
                }
            }
            // A new event gets the next free index, so it is placed after all existing rules in
            // execution order.
            if (newAutomationEvent)
            {
                automationEvent.Index = GetNewIndex();
                _automationEventRepository.Insert(automationEvent);
            }
            else
            {
                // The stored event is loaded so its existing child rows can be removed and
                // replaced. Its Id must exist, because the result is used without a null check.
                var automationEventToUpdate = _automationEventRepository.Get(automationEvent.Id);

                // ToList takes a copy of each collection before deleting, so the loop does not
                // depend on the source collection staying unchanged while its items are deleted.
                foreach (var action in automationEventToUpdate.Actions.ToList())
                {
                    foreach (var automationEventAction in action.CustomFormFieldDataAutomationEventActions.ToList())
                    {
                        // Item data is deleted first, then the field data that holds it, then the
                        // action itself, so child rows go before the rows they belong to.
                        foreach (var value in automationEventAction.CustomFormFieldItemsData.ToList())
                        {
                            _customFormFieldItemDataRepository.Delete(value);
                        }

                        _customFormFieldDataAutomationEventActionRepository.Delete(automationEventAction);
                    }

                    _automationEventActionRepository.Delete(action);
                }

                foreach (var condition in automationEventToUpdate.Conditions.ToList())
                {
                    _automationEventConditionRepository.Delete(condition);
                }

                foreach (var source in automationEventToUpdate.Sources.ToList())
                {
                    _automationEventAreaActionRepository.Delete(source);
                }

                // Incoming children are tied to the existing event's Id before they replace the
                // deleted collections, so the new rows are stored under the same event.
                if (automationEvent.Actions != null)
                    foreach (var action in automationEvent.Actions)
                    {
                        action.AutomationEventId = automationEvent.Id;
                    }

                if (automationEvent.Sources != null)
                    foreach (var source in automationEvent.Sources)
                    {
                        source.AutomationEventId = automationEvent.Id;
                    }

                if (automationEvent.Conditions != null)
                    foreach (var source in automationEvent.Conditions)
                    {
                        source.AutomationEventId = automationEvent.Id;
                    }

                automationEventToUpdate.Actions = automationEvent.Actions;
                automationEventToUpdate.Sources = automationEvent.Sources;
                automationEventToUpdate.Conditions = automationEvent.Conditions;

                // Only Name, StopProcessingOtherRules, Area and the three collections are copied.
                // Index and Disabled keep their stored values, so an update never changes a rule's
                // position or enabled state.
                automationEventToUpdate.Name = automationEvent.Name;
                automationEventToUpdate.StopProcessingOtherRules = automationEvent.StopProcessingOtherRules;
                automationEventToUpdate.Area = automationEvent.Area;
            }
            // One save writes the insert or all deletes and replacements together. Nothing is
            // written before this point.
            _unitOfWork.SaveChanges();

            return new OperationMessage(MessageType.Success);
        }
        /// <summary>
        /// Returns one more than the highest stored Index, or 0 for an empty table.
        /// </summary>
        private int GetNewIndex()
        {
            // Casting to int? makes Max return null on an empty table instead of throwing; null +
            // 1 stays null and the ?? gives 0. With stored indices 0, 1 and 4 the result is 5, so
            // gaps are not filled.
            return (_automationEventRepository.Query().Max(mx => (int?)mx.Index) + 1) ?? 0;
        }

        /// <summary>
        /// Deletes automationEvent from database
        /// </summary>
        /// <param name="id">ID of the automationEvent</param>
        public void Delete(int id)
        {
            var automationEvent = Get(id);

            if (automationEvent != null)
            {
                // Dependent rows are removed before the event itself, and both deletes are written
                // by a single save. An unknown id does nothing.
                _automationEventRepository.DeleteDependencies(automationEvent);
                _automationEventRepository.Delete(automationEvent);
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Writes each event's list position as its Index. Example: [7, 3, 9] gives event 7 index
        /// 0, event 3 index 1 and event 9 index 2.
        /// </summary>
        public void SortAutomationEvent(List<int> sortedIds)
        {
            // Runs only when the list has exactly as many ids as there are stored events,
            // otherwise nothing changes. Only the counts are compared, so an id listed twice gets
            // its later position and any event left out keeps its old index.
            if (sortedIds != null && _automationEventRepository.Query().Count() == sortedIds.Count)
            {
                for (int i = 0; i < sortedIds.Count; i++)
                {
                    var automationEvent = _automationEventRepository.Get(sortedIds[i]);
                    // An id with no stored event is skipped, and its position is left unused.
                    if (automationEvent != null)
                    {
                        automationEvent.Index = i;
                        _automationEventRepository.Update(automationEvent);
                    }
                }

                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Stores the inverse of enable in Disabled. Unlike Delete there is no null check, so the
        /// event must exist.
        /// </summary>
        public void DisableOrEnable(int id, bool enable)
        {
            var automationEvent = _automationEventRepository.Get(id);
            automationEvent.Disabled = !enable;

            _automationEventRepository.Update(automationEvent);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Builds a deep copy of the event with new child objects and no ids copied, so inserting
        /// it creates new rows for the event, its actions, action values, form field data, item
        /// data, sources and conditions.
        /// </summary>
        public void Clone(int id)
        {
            var automationEvent = _automationEventRepository.Get(id);

            // The clone keeps Disabled, Area and StopProcessingOtherRules, gets the next free
            // Index so it runs after all existing rules, and gets its name with a suffix added.
            // Sources copy only Event.
            var clone = new AutomationEvent()
            {
                Actions = automationEvent.Actions.Select(sl => new AutomationEventAction()
                {
                    Color = sl.Color,
                    IsPublic = sl.IsPublic,
                    ActionType = sl.ActionType,
                    Index = sl.Index,
                    PriorityId = sl.PriorityId,
                    PriorityImpactId = sl.PriorityImpactId,
                    PriorityUrgencyId = sl.PriorityUrgencyId,
                    PriorityValueId = sl.PriorityValueId,
                    ServiceId = sl.ServiceId,
                    FormMethod = sl.FormMethod,
                    ContentType = sl.ContentType,
                    Url = sl.Url,
                    Set = sl.Set,
                    CategoryId = sl.CategoryId,
                    CategoryItemId = sl.CategoryItemId,
                    Subject = sl.Subject,
                    Text = sl.Text,
                    TicketType = sl.TicketType,
                    CustomFormId = sl.CustomFormId,
                    Authentication = sl.Authentication,
                    DenyIfApi = sl.DenyIfApi,
                    IsPlaintText = sl.IsPlaintText,
                    Password = sl.Password,
                    UserName = sl.UserName,
                    AutomationEventActionValues = sl.AutomationEventActionValues.Select(sl2 => new AutomationEventActionValue()
                    {
                        ValueInt = sl2.ValueInt,
                        ValueString = sl2.ValueString,
                        ValueEmail = sl2.ValueEmail,
                        ValueSpecial = sl2.ValueSpecial
                    }).ToList(),
                    CustomFormFieldDataAutomationEventActions = sl.CustomFormFieldDataAutomationEventActions.Select(sl3 =>
                    new CustomFormFieldDataAutomationEventAction()
                    {
                        CheckBoxValue = sl3.CheckBoxValue,
                        CustomFormFieldId = sl3.CustomFormFieldId,
                        CustomFormFieldItemsData = sl3.CustomFormFieldItemsData.Select(sl4 => new CustomFormFieldItemData()
                        {
                            CheckBoxValue = sl4.CheckBoxValue,
                            CustomFormFieldItemId = sl4.CustomFormFieldItemId,
                            CustomFormFieldId = sl4.CustomFormFieldId
                        }).ToList(),
                        DateValue = sl3.DateValue,
                        DecimalValue = sl3.DecimalValue,
                        IntegerValue = sl3.IntegerValue,
                        SelectedCustomFormFieldItemId = sl3.SelectedCustomFormFieldItemId,
                        TextBoxValue = sl3.TextBoxValue,
                    }).ToList()
                }).ToList(),
                Sources = automationEvent.Sources.Select(sl => new AutomationEventSource
                {
                    Event = sl.Event
                }).ToList(),
                Disabled = automationEvent.Disabled,
                Index = GetNewIndex(),
                Name = automationEvent.Name + " (Kopie)",
                StopProcessingOtherRules = automationEvent.StopProcessingOtherRules,
                Area = automationEvent.Area,
                Conditions = automationEvent.Conditions.Select(sl => CloneTheCondition(sl)).ToList(),
            };

            // The whole copied graph is inserted at once and written by one save.
            _automationEventRepository.Insert(clone);
            _unitOfWork.SaveChanges();
        }

        public List<AutomationEvent> GetAllAvailableAutomationEvents(AutomationEventAreaTypeEnum areaType, AutomationEventSourceEnum sourceType)
        {
            // Returns only enabled events of the given area that have at least one source for the
            // given event type, sorted by Index ascending, which is the order from GetNewIndex and
            // SortAutomationEvent.
            return _automationEventRepository.Query().Where(wh => wh.Disabled == false && wh.Area == areaType && wh.Sources.Any(an => an.Event == sourceType)).OrderBy(or => or.Index).ToList();
        }

        /// <summary>
        /// Delete the automation runs blocker for a ticket.
        /// </summary>
        /// <param name="ticketId"></param>
        public void DeleteAutomationEventRuns(int ticketId)
        {
            // Selects every run row recorded for the ticket for any automation event. Each one is
            // deleted and all deletes are written by one save, so no rows for the ticket are left.
            var values = _automationEventSchedulerRunRepository.Query().Where(x => x.TicketId == ticketId);
            foreach (var value in values)
            {
                _automationEventSchedulerRunRepository.Delete(value);
            }

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Insert an automation run blocker for a ticket.
        /// </summary>
        /// <param name="ticketId"></param>
        public void InsertAutomationEventRun(int ticketId, int automationEventId)
        {
            // The run time is stored in UTC, and the row links the ticket to the automation event
            // that ran on it.
            _automationEventSchedulerRunRepository.Insert(new AutomationEventSchedulerRun()
            {
                TicketId = ticketId,
                AutomationEventId = automationEventId,
                RunUtc = DateTime.UtcNow
            });

            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Get all the customFormFields for the specified customForm and the values for the specified automationEventAction 
        /// </summary>
        /// <param name="customFormId">
        /// customFormID  
        /// </param>
        /// <returns>Returns a list with all specified customFormFields with its values.
        /// </returns>
        public List<CustomFormFieldsAndDataAutomationEvent> GetCustomFormFieldsWithData(int customFormId, int automationEventId)
        {
            // The lookup is passed straight to the repository, which joins the form's fields with
            // the values stored for the given event.
            return _automationEventRepository.GetCustomFormFieldsWithData(customFormId, automationEventId);
        }

        /// <summary>
        /// Copies a condition and its values without ids, then calls itself for each child, so the
        /// whole condition tree is copied down to its leaves.
        /// </summary>
        private AutomationEventCondition CloneTheCondition(AutomationEventCondition condition)
        {
            var clone = new AutomationEventCondition()
            {
                TicketConditionValues = condition.TicketConditionValues.Select(sl => new TicketConditionValue()
                {
                    ValueInt = sl.ValueInt,
                    ValueString = sl.ValueString,
                    ValueDateTime = sl.ValueDateTime,
                    ValueSpecialValue = sl.ValueSpecialValue
                }).ToList(),
                ConditionField = condition.ConditionField,
                ConditionOperator = condition.ConditionOperator,
                Index = condition.Index,
                IsAND = condition.IsAND,
                PriorityId = condition.PriorityId,
                CategoryId = condition.CategoryId,
                PortalId = condition.PortalId,
                CustomerFieldId = condition.CustomerFieldId,
                CustomFormFieldId = condition.CustomFormFieldId,
                Children = condition.Children.Select(sl => CloneTheCondition((AutomationEventCondition)sl)).OfType<TicketCondition>().ToList(),
            };

            return clone;
        }
    }
}
