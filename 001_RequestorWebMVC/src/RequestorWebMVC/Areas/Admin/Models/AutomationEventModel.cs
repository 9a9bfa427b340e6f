/*
 * Binds the admin form for an automation rule and converts it both ways with the domain
 * AutomationEvent entity. ConvertToAutomationEvent builds a new entity from the posted fields. It
 * runs each action and condition through the private converters and stamps each one with its list
 * position as Index. ConvertToAutomationEventModel goes the other way: it fills this instance,
 * keeps only root conditions, and sorts conditions and actions by Index so the form shows them in
 * saved order. Turning an action back into a model asks the membership service for the logged user
 * and calls data-source helpers for the select lists, so it needs a request context and the
 * action's AutomationEvent loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Linq.Expressions;
using LinqKit;
using Requestor.Application.Core.Users;
using System.Web.Mvc;
using Newtonsoft.Json;
using Requestor.Application.Core.AutomationEvent;
using Requestor.Application.Core.Localization;
using System.Globalization;
using System.Data.Entity;
using Requestor.Application.Core.Utils;
using System.DirectoryServices.ActiveDirectory;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class AutomationEventModel
    {
        public int Id { get; set; }
        
        [System.ComponentModel.DataAnnotations.Display(Name = "Name", ResourceType = typeof(ModelResources.AutomationEventModels))]
        public string Name { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Area", ResourceType = typeof(ModelResources.AutomationEventModels))]
        public AutomationEventAreaTypeEnum AreaType { get; set; }

        public List<SelectListItem> AreaTypes
        {
            get
            {
                // Rebuilt on every read, with one item per enum value. Value is the enum name, so
                // the posted choice binds back to AreaType by name, while Text is the localized
                // label from Languages.GetText.
                return Enum.GetValues(typeof(AutomationEventAreaTypeEnum)).Cast<AutomationEventAreaTypeEnum>().Select(x => new SelectListItem { Value = x.ToString(), Text = Languages.GetText(x) }).ToList();
            }
        }
        
        /// <summary>
        /// A post with no event selected fails validation. Each selected value becomes one
        /// AutomationEventSource when the entity is built.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public AutomationEventSourceEnum[] SelectedEvents { get; set; }
        /// <summary>
        /// Option list for the event multi-select; neither converter fills it, so the controller
        /// must set it before the view renders.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Events", ResourceType = typeof(ModelResources.AutomationEventModels))]
        public List<SelectListItem> Events { get; set; }

        /// <summary>
        /// Holds only top-level conditions; nested ones sit in each model's Children and are
        /// converted recursively.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Condition", ResourceType = typeof(ModelResources.AutomationEventModels))]
        public List<TicketConditionModel> Conditions { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Action", ResourceType = typeof(ModelResources.AutomationEventModels))]
        public List<AutomationEventActionModel> Actions { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "StopProcessingOtherRules", ResourceType = typeof(ModelResources.AutomationEventModels))]
        public bool StopProcessingOtherRules { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "Calendar", ResourceType = typeof(ModelResources.AutomationEventModels))]
        public int CalendarId { get; set; }
        public List<SelectListItem> Calendars { get; set; }

        /// <summary>
        /// Maps to the entity's Disabled flag in both directions; new rules default to enabled.
        /// </summary>
        public bool Disable { get; set; } = false;

        public AutomationEventModel()
        {
            // New rules start in the ticket area with no calendars to choose from; the
            // caller fills Calendars. A form that posts no condition leaves an empty list, which
            // New and Edit iterate when the form comes back with errors.
            AreaType = AutomationEventAreaTypeEnum.Ticket;
            Calendars = new List<SelectListItem>();
            Conditions = new List<TicketConditionModel>();
        }

        /// <summary>
        /// Action and condition positions become their Index. For example, actions posted as
        /// [AddNote, SendEmail] get Index 0 and 1. The null-conditional calls leave an entity
        /// collection null, not empty, when the form posted none. Conditions receive the current
        /// Id, which is 0 for a rule that has not been saved yet.
        /// </summary>
        public AutomationEvent ConvertToAutomationEvent()
        {
            var automationEvent = new AutomationEvent
            {
                Disabled = Disable,
                Id = Id,
                Name = Name,
                Area = AreaType,
                StopProcessingOtherRules = StopProcessingOtherRules,
                Actions = Actions?.Select((sl, index) => ConvertToAutomationEventAction(sl, index)).ToList(),
                Sources = SelectedEvents?.Select(sl => new AutomationEventSource { Event = sl }).ToList(),
                Conditions = Conditions?.Select((sl, index) => ConvertToAutomationEventCondition(sl, index, Id)).ToList(),
            };
            return automationEvent;
        }

        public void ConvertToAutomationEventModel(AutomationEvent automationEvent)
        {
            Name = automationEvent.Name;
            Disable = automationEvent.Disabled;
            Id = automationEvent.Id;
            StopProcessingOtherRules = automationEvent.StopProcessingOtherRules;
            AreaType = automationEvent.Area;
            // Conditions that have a ParentTicketConditionId are dropped, so only roots enter the
            // list. Sorting by Index means a condition stored with Index 2 is listed after one
            // with Index 0, whatever order the store returned.
            Conditions = automationEvent.Conditions?.Where(wh => !wh.ParentTicketConditionId.HasValue).OrderBy(or => or.Index).Select(sl => TicketConditionModel.ConvertToTicketConditionModel(sl)).ToList();

            // Sorted by Index so that re-saving keeps positions: the form order becomes the new
            // Index values in ConvertToAutomationEvent.
            Actions = automationEvent.Actions?.OrderBy(or => or.Index).Select(sl => ConvertToAutomationEventActionModel(sl)).ToList();
            // The stored source events become the selected values of the event multi-select.
            SelectedEvents = automationEvent.Sources.Select(sl => sl.Event).ToArray();
        }

        /// <summary>
        /// Static, and called once per action, so the logged user is fetched for each action. It
        /// reads automationEventAction.AutomationEvent.Area twice, so that navigation must be
        /// loaded or reachable.
        /// </summary>
        private static AutomationEventActionModel ConvertToAutomationEventActionModel(AutomationEventAction automationEventAction)
        {
            var loggedUser = MembershipR.GetUser();

            var model = new AutomationEventActionModel
            {
                ColorValue = automationEventAction.Color,
                TextValue = automationEventAction.IsPlaintText ? StringUtils.PlainText2Html(automationEventAction.Text) : automationEventAction.Text,
                EverybodyCanSee = automationEventAction.IsPublic,
                AutomationEventAction = automationEventAction.ActionType,
                category = automationEventAction.Category,
                CategoryId = automationEventAction.CategoryId,
                Index = automationEventAction.Index,
                Id = automationEventAction.Id,
                PriorityId = automationEventAction.PriorityId,
                priority = automationEventAction.Priority,
                PriorityImpactValue = automationEventAction.PriorityImpactId,
                PriorityUrgencyValue = automationEventAction.PriorityUrgencyId,
                RequestContentType = (int?)automationEventAction.ContentType,
                RequestFormatMethod = (int?)automationEventAction.FormMethod,
                UrlValue = automationEventAction.Url,
                UserName = automationEventAction.UserName,
                Password = automationEventAction.Password,
                Authentication = automationEventAction.Authentication,
                SelectedValue = automationEventAction.Set != null ? Convert.ToInt32(automationEventAction.Set) : automationEventAction.CategoryItemId ?? automationEventAction.PriorityValueId ?? automationEventAction.ServiceId ?? (int?)automationEventAction.TicketType,
                UserProviderKey = automationEventAction.AutomationEventActionValues.FirstOrDefault()?.ValueString,
                SelectedMultipleValues = automationEventAction.AutomationEventActionValues?.Where(wh => wh.ValueInt != null).Select(sl => (int)sl.ValueInt).ToList(),
                SubjectValue = automationEventAction.Subject,
                Emails = automationEventAction.AutomationEventActionValues?.Select(sl => sl.ValueString ?? sl.ValueEmail ?? sl.ValueSpecial.ToString()).ToList(),
                ActionList = AutomationEventActionDataSource.GetActionListForSelect2((AutomationEventAreaTypeEnum)automationEventAction.AutomationEvent.Area, (AutomationEventActionEnum)automationEventAction.ActionType, automationEventAction.PriorityId, automationEventAction.CategoryId, loggedUser.UserProviderKey),
                ActionValueType = AutomationEventActionDataSource.GetActionFieldTypeAndValues((AutomationEventActionEnum)automationEventAction.ActionType, automationEventAction.Priority),
                Area = automationEventAction.AutomationEvent.Area,
                DenyIfApi =automationEventAction.DenyIfApi
            };
            return model;
        }

        /// <summary>
        /// Picks the entity fields by action type. Each case copies only the fields that type uses,
        /// so values the form posted for other types are dropped. Enum.ToObject turns the posted
        /// int into the enum. An int that matches no case falls to default and keeps only type and
        /// index.
        /// </summary>
        private AutomationEventAction ConvertToAutomationEventAction(AutomationEventActionModel automationEventActionModel, int index)
        {
            switch ((AutomationEventActionEnum)Enum.ToObject(typeof(AutomationEventActionEnum), automationEventActionModel.AutomationEventAction))
            {
                // Subject actions need only the text to set or prepend.
                case AutomationEventActionEnum.SetSubject:
                case AutomationEventActionEnum.AddPrefixToSubject:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        Text = automationEventActionModel.TextValue
                    };
                // Each selected tag id becomes an integer value. SelectedMultipleValues must be
                // non-null here, because Select is called on it directly.
                case AutomationEventActionEnum.AddTicketTag:
                case AutomationEventActionEnum.DeleteTicketTag:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        AutomationEventActionValues = automationEventActionModel.SelectedMultipleValues.Select(sl => new AutomationEventActionValue
                        {
                            ValueInt = sl
                        }).ToList()
                    };
                // The user key is optional: an empty key leaves the value list null, not empty.
                case AutomationEventActionEnum.AddNote:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        Text = automationEventActionModel.TextValue,
                        Color = automationEventActionModel.ColorValue,
                        IsPublic = automationEventActionModel.EverybodyCanSee,
                        AutomationEventActionValues = !string.IsNullOrEmpty(automationEventActionModel.UserProviderKey) ? new List<AutomationEventActionValue>() { new AutomationEventActionValue() { ValueString = automationEventActionModel.UserProviderKey } } : null
                    };
                // Each recipient string becomes one action value. Strings that are neither a
                // special token, a valid address nor a known user key are left out.
                case AutomationEventActionEnum.SendEmail:
                    var automationEventAction = new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        Text = automationEventActionModel.TextValue,
                        IsPlaintText = false,
                        Subject = automationEventActionModel.SubjectValue,
                        AutomationEventActionValues = new List<AutomationEventActionValue>()
                    };
                    // Emails must be non-null here, since foreach reads it directly.
                    foreach (string email in automationEventActionModel.Emails)
                    {
                        switch (email)
                        {
                            // Special token names are checked before address validation. For
                            // example, "ASSIGNED_TEAM" is stored as ValueSpecial, not as an
                            // address.
                            case var _ when email == TicketActionSpecialValueEnum.SERVICE_OPERATORS.ToString():
                                automationEventAction.AutomationEventActionValues.Add(new AutomationEventActionValue() { ValueSpecial = TicketActionSpecialValueEnum.SERVICE_OPERATORS });
                                break;
                            case var _ when email == TicketActionSpecialValueEnum.ASSIGNED_TEAM.ToString():
                                automationEventAction.AutomationEventActionValues.Add(new AutomationEventActionValue() { ValueSpecial = TicketActionSpecialValueEnum.ASSIGNED_TEAM });
                                break;
                            case var _ when email == TicketActionSpecialValueEnum.TICKET_SOLVER.ToString():
                                automationEventAction.AutomationEventActionValues.Add(new AutomationEventActionValue() { ValueSpecial = TicketActionSpecialValueEnum.TICKET_SOLVER });
                                break;
                            default:
                                // A string that passes address validation is stored as ValueEmail
                                // only.
                                if (StringUtils.IsValidEmail(email))
                                {
                                    automationEventAction.AutomationEventActionValues.Add(new AutomationEventActionValue() { ValueEmail = email });
                                }
                                else
                                {
                                    // Other strings are treated as user provider keys. A match
                                    // stores both the key and the user's email, and the read side
                                    // then shows the key because ValueString wins.
                                    var user = MembershipR.GetUserByUserProviderKey(email, false);//Search users if possible
                                    if (user != null)
                                    {
                                        automationEventAction.AutomationEventActionValues.Add(new AutomationEventActionValue() { ValueString = email, ValueEmail = user.User.Email });
                                    }
                                }
                                break;
                        }
                    }
                    return automationEventAction;

                // SelectedValue carries the priority value id here, stored next to the impact and
                // urgency ids.
                case AutomationEventActionEnum.SetPriority:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        PriorityId = automationEventActionModel.PriorityId,
                        Index = index,
                        PriorityImpactId = automationEventActionModel.PriorityImpactValue,
                        PriorityUrgencyId = automationEventActionModel.PriorityUrgencyValue,
                        PriorityValueId = automationEventActionModel.SelectedValue,
                    };
                // SelectedValue carries the chosen category item within CategoryId.
                case AutomationEventActionEnum.SetCategory:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        CategoryId = automationEventActionModel.CategoryId,
                        Index = index,
                        CategoryItemId = automationEventActionModel.SelectedValue
                    };
                // SelectedValue carries the service id.
                case AutomationEventActionEnum.SetService:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        ServiceId = automationEventActionModel.SelectedValue
                    };
                // SelectedValue is cast to the ticket type enum, so the posted int must be one of
                // its values.
                case AutomationEventActionEnum.SetTicketType:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        TicketType = (TicketTypeEnum)automationEventActionModel.SelectedValue
                    };
                // Always stores exactly one value holding the user key, even when the key is
                // empty.
                case AutomationEventActionEnum.SetSolver:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        AutomationEventActionValues = new List<AutomationEventActionValue> { new AutomationEventActionValue() { ValueString = automationEventActionModel.UserProviderKey } }
                    };
                // Convert.ToBoolean maps 0 or null to false and any other number to true. Reading
                // it back through Convert.ToInt32 gives 1 or 0, so a stored true shows as
                // SelectedValue 1.
                case AutomationEventActionEnum.SetSpam:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        Set = Convert.ToBoolean(automationEventActionModel.SelectedValue)
                    };
                // The body and content type are kept only for POST. For example, a GET webhook is
                // saved with Text "" and a null ContentType, whatever the form posted.
                case AutomationEventActionEnum.SendWebhook:
                    var ticketAction =  new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index,
                        UserName = automationEventActionModel.UserName,
                        Password = automationEventActionModel.Password,
                        Authentication = automationEventActionModel.Authentication,
                        Url = automationEventActionModel.UrlValue,
                        Text = (FormMethodEnum?)automationEventActionModel.RequestFormatMethod == FormMethodEnum.Post ? automationEventActionModel.TextValue : "",
                        FormMethod = (FormMethodEnum?)automationEventActionModel.RequestFormatMethod,
                        ContentType = (FormMethodEnum?)automationEventActionModel.RequestFormatMethod == FormMethodEnum.Post ? (ContentTypeEnum?)automationEventActionModel.RequestContentType : null,
                        DenyIfApi = automationEventActionModel.DenyIfApi
                    };

                    return ticketAction;

                // The remaining action types carry no settings beyond their type and position.
                default:
                    return new AutomationEventAction
                    {
                        ActionType = automationEventActionModel.AutomationEventAction,
                        Index = index
                    };
            }
        }

        /// <summary>
        /// Recursive: each child is indexed by its position under its parent, starting at 0, and
        /// every level carries the same rule id. AndOrOr equal to 1 means AND; any other value
        /// gives IsAND false. Values are converted with this condition's field ids and field, so
        /// Values must be non-null. Children are typed as TicketCondition, so the recursive results
        /// pass through OfType before being listed.
        /// </summary>
        private AutomationEventCondition ConvertToAutomationEventCondition(TicketConditionModel ticketConditionModel, int index, int automationEventId)
        {
            var automationEventCondition = new AutomationEventCondition()
            {
                ConditionField = (TicketConditionFieldEnum)ticketConditionModel.ConditionField,
                ConditionOperator = (TicketConditionOperatorEnum)ticketConditionModel.Operator,
                IsAND = ticketConditionModel.AndOrOr == 1,
                PriorityId = ticketConditionModel.PriorityId,
                CustomFormFieldId = ticketConditionModel.CustomFormFieldId,
                CustomerFieldId = ticketConditionModel.CustomerFieldId,
                CategoryId = ticketConditionModel.CategoryId,
                PortalId = ticketConditionModel.PortalId,
                Index = index,
                AutomationEventId = automationEventId,
                TicketConditionValues = ticketConditionModel.Values.Select(sl => TicketConditionModel.ConvertToTicketConditionValue(sl, ticketConditionModel.CustomFormFieldId, ticketConditionModel.CustomerFieldId, (TicketConditionFieldEnum)ticketConditionModel.ConditionField)).ToList(),
                Children = ticketConditionModel.Children?.Select((sl, childrenIndex) => ConvertToAutomationEventCondition(sl, childrenIndex, automationEventId)).OfType<TicketCondition>().ToList(),
            };
            return automationEventCondition;
        }
    }
}
