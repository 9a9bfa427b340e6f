/*
 * Deletes the data hanging off an automation event and loads a custom form's fields with one
 * event's saved field data. DeleteDependencies mixes two kinds of deletion. The log delete runs
 * immediately in the database. The item data and action field data removals are only marked on the
 * context and take effect when its changes are saved.
 */
using LinqKit;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Z.EntityFramework.Plus;

namespace Requestor.Infrastructure.Repository.EF
{
    public class AutomationEventRepository : GenericRepository<AutomationEvent>, IAutomationEventRepository
    {
        public void DeleteDependencies(AutomationEvent automationEvent)
        {
            //remove other dependencies
            context.AutomationEventLogs.Where(w => w.AutomationEventId == automationEvent.Id).Delete();

            // ToList copies each collection before looping, so no loop enumerates a collection
            // that the Remove calls below may change.
            foreach (var action in automationEvent.Actions.ToList())
            {
                foreach (var fieldDataAction in action.CustomFormFieldDataAutomationEventActions.ToList())
                {
                    foreach (var fieldItemData in fieldDataAction.CustomFormFieldItemsData.ToList())
                    {
                        // Item data rows are removed before the field data action that owns them,
                        // children first.
                        context.CustomFormFieldItemsData.Remove(fieldItemData);
                    }
                    context.CustomFormFieldDataAutomationEventActions.Remove(fieldDataAction);
                }
            }
        }

        /// <summary>
        /// Returns one entry per enabled field of the given form, in Index order, only while the
        /// form itself is enabled. An unknown or disabled form gives an empty list.
        /// </summary>
        public List<CustomFormFieldsAndDataAutomationEvent> GetCustomFormFieldsWithData(int customFormId, int automationEventId)
        {
            var customFormFieldsAndData = (from cff in context.CustomFormFields
                                           join cf in context.CustomForms
                                            on cff.CustomFormId equals cf.Id
                                           where cf.Id == customFormId
                                              && cff.Disabled == false
                                              && cf.Disabled == false
                                           orderby cff.Index
                                           select new CustomFormFieldsAndDataAutomationEvent
                                           {
                                               // Picks the field data row for this field whose
                                               // action belongs to the given event, or null if none
                                               // exists. With several matches and no ordering,
                                               // which one comes back is not fixed.
                                               customFormField = cff,
                                               customFormFieldDataAutomation = context.CustomFormFieldDataAutomationEventActions.Where(cffit => cffit.CustomFormFieldId == cff.Id && cffit.AutomationEventAction.AutomationEventId == automationEventId).FirstOrDefault()
                                           }).ToList();

            return customFormFieldsAndData;
        }
    }
}
