/*
 * Builds the choices for the automation rule editor: which actions a rule may take in each area,
 * and which values each action accepts. GetActionListForSelect2 turns an area into grouped select
 * items. For tickets, it adds one SetPriority item per enabled priority and one SetCategory item
 * per enabled ticket category, told apart by data attributes. GetActionFieldTypeAndValues maps a
 * chosen action to the kind of value field it needs, and GetOptionValuesByAction fills that
 * field's choices from services resolved through IoCWorker. Priority and category actions depend
 * on the caller passing the chosen Priority or Category; without one they yield Nothing and empty
 * option lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.AutomationEvent
{
    /// <summary>
    /// Stateless helper: every call rebuilds its lists and resolves services afresh, so nothing is
    /// cached between calls.
    /// </summary>
    public static class AutomationEventActionDataSource
    {
        /// <summary>
        /// Return a list of actions for ticket ordered by group [Standard / Values].
        /// </summary>
        /// <returns></returns>
        private static List<AutomationEventActionEnum> OrderedTicketActionList
        {
            get
            {
                // Each read builds a new list, so this order is fixed here and a caller that
                // changes the result cannot affect later reads. SetPriority and SetCategory are
                // absent on purpose: GetActionListForSelect2 adds them once per priority or
                // category record in their own groups.
                return new List<AutomationEventActionEnum>
                {
                    AutomationEventActionEnum.AddTicketTag,
                    AutomationEventActionEnum.DeleteTicketTag,
                    AutomationEventActionEnum.SetService,
                    AutomationEventActionEnum.SetSolver,
                    AutomationEventActionEnum.SetTicketType,
                    AutomationEventActionEnum.SetSpam,
                    AutomationEventActionEnum.SendEmail,
                    AutomationEventActionEnum.SetForm
                };
            }
        }

        /// <summary>
        /// Users can only be sent email; the same single-action list is repeated for customers and
        /// time records below.
        /// </summary>
        private static List<AutomationEventActionEnum> OrderedUserActionList
        {
            get
            {
                return new List<AutomationEventActionEnum>
                {
                    AutomationEventActionEnum.SendEmail
                };
            }
        }

        private static List<AutomationEventActionEnum> OrderedCustomerActionList
        {
            get
            {
                return new List<AutomationEventActionEnum>
                {
                    AutomationEventActionEnum.SendEmail
                };
            }
        }

        private static List<AutomationEventActionEnum> OrderedTrackTimeRecordActionList
        {
            get
            {
                return new List<AutomationEventActionEnum>
                {
                    AutomationEventActionEnum.SendEmail
                };
            }
        }

        /// <summary>
        /// Returns a flat list whose GroupKey and GroupName let the view group the entries. Value
        /// is the action's integer as a string, and Selected marks the entry matching
        /// selectedAction. The priority and category ids matter only for the ticket area, and
        /// userProviderKey is only passed on to the category lookup. Any area other than the four
        /// handled here throws.
        /// </summary>
        public static List<GroupedSelectListItem> GetActionListForSelect2(AutomationEventAreaTypeEnum areaType, AutomationEventActionEnum? selectedAction,
            int? selectedPriorityId, int? selectedCategoryId, string userProviderKey)
        {
            var items = new List<GroupedSelectListItem>();

            // Ticket rules get the standard actions first, then a Priority group, then a Category
            // group, in that order in the returned list.
            if (areaType == AutomationEventAreaTypeEnum.Ticket)
            {
                foreach (var action in OrderedTicketActionList)
                {
                    items.Add(new GroupedSelectListItem
                    {
                        Text = Languages.GetText(action),
                        Value = ((int)action).ToString(),
                        GroupName = LocalizationRes.ViewRuleGroupStandard,
                        GroupKey = "Standard",
                        Selected = action == selectedAction
                    });
                }

                // Disabled priorities are left out. Every item in this group shares the
                // SetPriority value, so the data-priorityid attribute is what tells them apart.
                var priorities = IoCWorker.Resolve<IPriorityService>().GetAll().Where(x => !x.Disabled);
                foreach (var priority in priorities)
                {
                    items.Add(new GroupedSelectListItem
                    {
                        Text = priority.Name,
                        Value = ((int)AutomationEventActionEnum.SetPriority).ToString(),
                        GroupName = "Priority",
                        GroupKey = "Priority",
                        HtmlAttributes = new List<HtmlAttribute>()
                        {
                            new HtmlAttribute
                            {
                                Name = "data-priorityid",
                                Value = priority.Id.ToString()
                            }
                        },
                        Selected = selectedAction == AutomationEventActionEnum.SetPriority && selectedPriorityId == priority.Id
                    });
                }

                // Categories are fetched for the given userProviderKey and kept only if they are
                // enabled and flagged for tickets.
                var categories = IoCWorker.Resolve<ICategoryService>().GetAllCategoriesAsQueryable(userProviderKey).Where(x => !x.Disabled && x.ForTickets);
                foreach (var category in categories)
                {
                    items.Add(new GroupedSelectListItem
                    {
                        Text = category.Name,
                        Value = ((int)AutomationEventActionEnum.SetCategory).ToString(),
                        GroupName = "Category",
                        GroupKey = "Category",
                        HtmlAttributes = new List<HtmlAttribute>()
                        {
                            new HtmlAttribute
                            {
                                Name = "data-categoryid",
                                Value = category.Id.ToString()
                            }
                        },
                        Selected = selectedAction == AutomationEventActionEnum.SetCategory && selectedCategoryId == category.Id
                    });
                }
            }
            else if (areaType == AutomationEventAreaTypeEnum.User)
            {
                foreach (var action in OrderedUserActionList)
                {
                    items.Add(new GroupedSelectListItem
                    {
                        Text = Languages.GetText(action),
                        Value = ((int)action).ToString(),
                        GroupName = LocalizationRes.ViewRuleGroupStandard,
                        GroupKey = "Standard",
                        Selected = action == selectedAction
                    });
                }
            }
            else if (areaType == AutomationEventAreaTypeEnum.Customer)
            {
                foreach (var action in OrderedCustomerActionList)
                {
                    items.Add(new GroupedSelectListItem
                    {
                        Text = Languages.GetText(action),
                        Value = ((int)action).ToString(),
                        GroupName = LocalizationRes.ViewRuleGroupStandard,
                        GroupKey = "Standard",
                        Selected = action == selectedAction
                    });
                }
            }
            else if (areaType == AutomationEventAreaTypeEnum.TrackTimeRecord)
            {
                foreach (var action in OrderedTrackTimeRecordActionList)
                {
                    items.Add(new GroupedSelectListItem
                    {
                        Text = Languages.GetText(action),
                        Value = ((int)action).ToString(),
                        GroupName = LocalizationRes.ViewRuleGroupStandard,
                        GroupKey = "Standard",
                        Selected = action == selectedAction
                    });
                }
            }
            else
            {
                // Reached for any area value not handled above, so adding a new area requires a
                // branch here.
                throw new NotImplementedException("GetActionListForSelect2");
            }

            return items;
        }

        /// <summary>
        /// Tells the editor which input to render for an action. The priority argument is consulted
        /// only for SetPriority.
        /// </summary>
        public static AutomationEventActionValueTypeEnum GetActionFieldTypeAndValues(AutomationEventActionEnum automationEventAction, Priority priority)
        {
            switch (automationEventAction)
            {
                case AutomationEventActionEnum.AddTicketTag:
                    // Tags allow several values at once, unlike the single-choice actions below.
                    return AutomationEventActionValueTypeEnum.DropDownListMultiple;

                case AutomationEventActionEnum.SetService:
                case AutomationEventActionEnum.SetTicketType:
                case AutomationEventActionEnum.SetCategory:
                case AutomationEventActionEnum.SetSpam:
                    return AutomationEventActionValueTypeEnum.DropDownList;

                // A simple priority is one list of values, so a plain drop-down is enough. Any
                // other priority type gets the Priority field, which GetOptionValuesByAction fills
                // with impacts and urgencies.
                case AutomationEventActionEnum.SetPriority:
                    if (priority != null)
                    {
                        if (priority.PriorityType == PriorityTypeEnum.SimplePriority)
                        {
                            return AutomationEventActionValueTypeEnum.DropDownList;
                        }

                        return AutomationEventActionValueTypeEnum.Priority;
                    }

                    // With no priority given this falls through to Nothing rather than guessing a
                    // field kind.
                    break;

                case AutomationEventActionEnum.SetSolver:
                    return AutomationEventActionValueTypeEnum.DropDownListUserOperator;
                case AutomationEventActionEnum.SendEmail:
                    return AutomationEventActionValueTypeEnum.Email;
                case AutomationEventActionEnum.SetForm:
                    return AutomationEventActionValueTypeEnum.Form;
            }


            // Actions not listed above, including the delete actions, get Nothing.
            return AutomationEventActionValueTypeEnum.Nothing;
        }

        /// <summary>
        /// Supplies the choices for the field chosen by GetActionFieldTypeAndValues. Each branch
        /// returns a new GetActionValues, so both lists are non-null even when nothing applies.
        /// </summary>
        public static GetActionValues GetOptionValuesByAction(AutomationEventActionEnum actionId, Priority priority, Category category)
        {
            switch (actionId)
            {
                case AutomationEventActionEnum.AddTicketTag:
                    ITagService tagService = IoCWorker.Resolve<ITagService>();
                    var getActionValues = new GetActionValues();
                    // Only tags of the Ticket tag type are offered, valued by tag id.
                    getActionValues.Options = tagService.AllTagsQueryable(TagTypeEnum.Ticket).Select(sl => new SelectListItem
                    {
                        Text = sl.Name,
                        Value = sl.Id.ToString()
                    }).ToList();

                    return getActionValues;

                // A null priority breaks out to the empty result at the end of the method.
                case AutomationEventActionEnum.SetPriority:

                    if (priority != null)
                    {
                        if (priority.PriorityType == PriorityTypeEnum.SimplePriority)
                        {
                            return new GetActionValues
                            {
                                Options = priority.PriorityValues.Select(sl => new SelectListItem
                                {
                                    Text = sl.Name,
                                    Value = sl.Id.ToString()
                                }).ToList()
                            };
                        }

                        // A priority that is not simple is chosen as two parts: impacts go in
                        // Options and urgencies in Urgency, each valued by its own id.
                        return new GetActionValues
                        {
                            Options = priority.PriorityImpacts.Select(sl => new SelectListItem
                            {
                                Text = sl.Name,
                                Value = sl.Id.ToString()
                            }).ToList(),
                            Urgency = priority.PriorityUrgencies.Select(sl => new SelectListItem
                            {
                                Text = sl.Name,
                                Value = sl.Id.ToString()
                            }).ToList()
                        };
                    }

                    break;
                case AutomationEventActionEnum.SetTicketType:
                    GetActionValues actionValueModel = new GetActionValues();
                    // One option per defined TicketTypeEnum value, with localized text and the
                    // enum's integer as the value.
                    foreach (TicketTypeEnum ticketType in Enum.GetValues(typeof(TicketTypeEnum)))
                    {
                        actionValueModel.Options.Add(new SelectListItem
                        {
                            Text = Languages.GetText(ticketType),
                            Value = ((int)ticketType).ToString()
                        });
                    }

                    return actionValueModel;

                case AutomationEventActionEnum.SetService:
                    var serviceModel = new GetActionValues();
                    // Only services that are not deleted are offered, valued by service id.
                    foreach (var service in IoCWorker.Resolve<IServiceService>().GetAllServicesNotDeleted())
                    {
                        serviceModel.Options.Add(new SelectListItem
                        {
                            Text = service.Name,
                            Value = service.Id.ToString()
                        });
                    }

                    return serviceModel;

                case AutomationEventActionEnum.SetCategory:
                    // A null category breaks out to the empty result, just as for priority.
                    if (category != null)
                    {
                        var items = new List<SelectListItem>();
                        // Starts from the root items, those without a ParentId, at depth 0, and
                        // lets the recursion add their descendants beneath each one.
                        CreateOptionForCategory(category.CategoryItems.Where(wh => !wh.ParentId.HasValue).ToList(), 0, ref items);
                        return new GetActionValues {Options = items};
                    }

                    break;
                case AutomationEventActionEnum.SetSpam:
                    var spamModel = new GetActionValues();
                    // Spam offers two fixed choices, true (set as spam) and false; the false
                    // choice is labelled with the Cancel text.
                    spamModel.Options.Add(new SelectListItem
                    {
                        Text = LocalizationRes.SetSpam,
                        Value = bool.TrueString
                    });
                    // The values are bool.TrueString and bool.FalseString, so whatever reads the
                    // chosen value receives "True" or "False".
                    spamModel.Options.Add(new SelectListItem
                    {
                        Text = LocalizationRes.Cancel,
                        Value = bool.FalseString
                    });
                    return spamModel;

                case AutomationEventActionEnum.SetForm:
                    // Every custom form returned by the service is offered, valued by form id.
                    ICustomFormService customFormService = IoCWorker.Resolve<ICustomFormService>();
                    return new GetActionValues
                    {
                        Options = customFormService.GetCustomForms().Select(s => new SelectListItem
                        {
                            Text = s.Name,
                            Value = s.Id.ToString()
                        }).ToList()
                    };
            }

            // Actions with no choices, such as SetSolver, SendEmail or DeleteTicketTag, and the
            // null priority or category cases, all end here with empty Options and Urgency lists.
            return new GetActionValues();
        }

        /// <summary>
        /// Flattens a category tree depth-first, so each item is directly followed by its children,
        /// and appends the results to items. Each level indents the text with three &amp;nbsp;
        /// entities; at depth 2, for example, six come before the name. Folder items are added but
        /// disabled, so they show the structure and cannot be picked.
        /// </summary>
        private static void CreateOptionForCategory(List<CategoryItem> categoryItems, int depth, ref List<SelectListItem> items)
        {
            foreach (var categoryItem in categoryItems)
            {
                items.Add(new SelectListItem
                {
                    Disabled = categoryItem.IsFolder,
                    Text = string.Join("", Enumerable.Repeat("&nbsp;&nbsp;&nbsp;", depth)) + categoryItem.Name,
                    Value = categoryItem.Id.ToString()
                });
                // The recursion goes one level deeper only when the item has children, and a null
                // Children collection is treated the same as an empty one.
                if (categoryItem.Children != null && categoryItem.Children.Any())
                {
                    CreateOptionForCategory(categoryItem.Children.ToList(), depth + 1, ref items);
                }
            }
        }
    }

    /// <summary>
    /// Holds the choices for one action. Urgency is filled only for priorities that are not simple.
    /// </summary>
    public class GetActionValues
    {
        /// <summary>
        /// Both lists are created here, so callers can add options or read the lists without
        /// checking for null.
        /// </summary>
        public GetActionValues()
        {
            Options = new List<SelectListItem>();
            Urgency = new List<SelectListItem>();
        }

        public List<SelectListItem> Options { get; set; }
        public List<SelectListItem> Urgency { get; set; }
    }
}
