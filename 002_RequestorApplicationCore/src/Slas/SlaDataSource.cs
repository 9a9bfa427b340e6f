/*
 * Builds the dropdown contents for editing SLA goal conditions: the fields a condition can test,
 * the comparison operators allowed for a field, and the candidate values for a chosen field. Field
 * items carry the numeric SlaGoalConditionFieldEnum value. All priority items share the Priority
 * field value, and all category items share the Category value. They are told apart only by a
 * data-priorityid or data-categoryid HTML attribute, so the caller must read that attribute.
 * GetFieldValuesById then takes the resolved Priority or Category object to list its values, and
 * category items are flattened into an indented tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace Requestor.Application.Core.Slas
{
    public static class SlaDataSource
    {
        /// <summary>
        /// Fixed display order of the standard fields; a new list is built on every access.
        /// Priority and Category are not in it, because GetFieldValues lists them one item per
        /// entity instead.
        /// </summary>
        private static List<SlaGoalConditionFieldEnum> OrderedValues
        {
            get
            {
                return new List<SlaGoalConditionFieldEnum>() { SlaGoalConditionFieldEnum.TicketType, SlaGoalConditionFieldEnum.TicketSummaryState,
                SlaGoalConditionFieldEnum.Source,  SlaGoalConditionFieldEnum.TicketService,SlaGoalConditionFieldEnum.TicketClient, SlaGoalConditionFieldEnum.Customer,
                    SlaGoalConditionFieldEnum.CustomerGroup, SlaGoalConditionFieldEnum.TicketOperator};
            }
        }

        /// <summary>
        /// Returns three groups in this order: Standard, Priorities, Categories. selectedValue can
        /// mark only a standard field, while priority and category mark an entity item by Id.
        /// Example: selectedValue equal to the Priority enum value selects nothing in the Standard
        /// group, and a priority item is selected only when the priority argument has the same Id.
        /// </summary>
        public static List<GroupedSelectListItem> GetFieldValues(int? selectedValue, Priority priority, Category category, string userProviderKey)
        {
            IPriorityService priorityService = IoCWorker.Resolve<IPriorityService>();
            ICategoryService categoryService = IoCWorker.Resolve<ICategoryService>();
            List<GroupedSelectListItem> returnList = new List<GroupedSelectListItem>();
            foreach (SlaGoalConditionFieldEnum value in OrderedValues)
            {
                returnList.Add(new GroupedSelectListItem()
                {
                    Text = Languages.GetText(value),
                    Value = ((int)value).ToString(),
                    GroupName = LocalizationRes.ViewRuleGroupStandard,
                    GroupKey = "Standard",
                    Selected = (int)value == selectedValue
                });
            }
            // Only enabled priorities are offered, in the order GetAll returns them.
            foreach (Priority p in priorityService.GetAll().Where(x => !x.Disabled))
            {
                returnList.Add(new GroupedSelectListItem()
                {
                    Text = p.Name,
                    Value = ((int)SlaGoalConditionFieldEnum.Priority).ToString(),
                    GroupName = LocalizationRes.Priorities,
                    GroupKey = "Priorities",
                    HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute { Name = "data-priorityid", Value = p.Id.ToString() } },
                    Selected = priority != null && p.Id == priority.Id
                });
            }
            // Categories are read through the user's queryable and limited to enabled ticket
            // categories. They are ordered by Index and materialized before the loop.
            foreach (Category c in categoryService.GetAllCategoriesAsQueryable(userProviderKey).Where(x => !x.Disabled && x.ForTickets).OrderBy(x => x.Index).ToList())
            {
                returnList.Add(new GroupedSelectListItem()
                {
                    Text = c.Name,
                    Value = ((int)SlaGoalConditionFieldEnum.Category).ToString(),
                    GroupName = LocalizationRes.Categories,
                    GroupKey = "Categories",
                    HtmlAttributes = new List<HtmlAttribute>() { new HtmlAttribute { Name = "data-categoryid", Value = c.Id.ToString() } },
                    Selected = category != null && c.Id == category.Id
                });
            }
            return returnList;
        }


        /// <summary>
        /// RuleId is compared against SlaGoalConditionFieldEnum values, so it is a field id.
        /// Priority gets four operators: Is, IsNot, IsGreaterThan and IsLessThan. Every other id,
        /// including one that matches no field, gets only Is and IsNot.
        /// </summary>
        public static List<SelectListItem> GetFieldOperatorValues(int RuleId)
        {
            List<SelectListItem> returnList = new List<SelectListItem>();

            if (RuleId == (int)SlaGoalConditionFieldEnum.Priority)
            {
                returnList.Add(new SelectListItem()
                {
                    Text = Languages.GetText(SlaGoalConditionOperatorEnum.Is),
                    Value = ((int)SlaGoalConditionOperatorEnum.Is).ToString()
                });
                returnList.Add(new SelectListItem()
                {
                    Text = Languages.GetText(SlaGoalConditionOperatorEnum.IsNot),
                    Value = ((int)SlaGoalConditionOperatorEnum.IsNot).ToString()
                });
                returnList.Add(new SelectListItem()
                {
                    Text = Languages.GetText(SlaGoalConditionOperatorEnum.IsGreaterThan),
                    Value = ((int)SlaGoalConditionOperatorEnum.IsGreaterThan).ToString()
                });
                returnList.Add(new SelectListItem()
                {
                    Text = Languages.GetText(SlaGoalConditionOperatorEnum.IsLessThan),
                    Value = ((int)SlaGoalConditionOperatorEnum.IsLessThan).ToString()
                });
            }
            else
            {
                returnList.Add(new SelectListItem()
                {
                    Text = Languages.GetText(SlaGoalConditionOperatorEnum.Is),
                    Value = ((int)SlaGoalConditionOperatorEnum.Is).ToString()
                });
                returnList.Add(new SelectListItem()
                {
                    Text = Languages.GetText(SlaGoalConditionOperatorEnum.IsNot),
                    Value = ((int)SlaGoalConditionOperatorEnum.IsNot).ToString()
                });
            }
            return returnList;
        }
        /// <summary>
        /// Returns the selectable values for one field. Each item's Value is an enum number, an
        /// entity Id or a user provider key, depending on the field. A field not handled below
        /// yields an empty list.
        /// </summary>
        public static List<SelectListItem> GetFieldValuesById(SlaGoalConditionFieldEnum slaGoalConditionField, Priority priority, Category category)
        {
            List<SelectListItem> returnList = new List<SelectListItem>();
            switch (slaGoalConditionField)
            {
                case SlaGoalConditionFieldEnum.Source:
                    foreach (TicketSourceEnum s in Enum.GetValues(typeof(TicketSourceEnum)))
                    {
                        returnList.Add(new SelectListItem()
                        {
                            Text = Languages.GetText(s),
                            Value = ((int)s).ToString()
                        });
                    }
                    break;
                case SlaGoalConditionFieldEnum.TicketType:
                    foreach (TicketTypeEnum tt in Enum.GetValues(typeof(TicketTypeEnum)))
                    {
                        returnList.Add(new SelectListItem()
                        {
                            Text = Languages.GetText(tt),
                            Value = ((int)tt).ToString()
                        });
                    }
                    break;
                case SlaGoalConditionFieldEnum.TicketService:
                    IServiceService serviceService = IoC.IoCWorker.Resolve<IServiceService>();
                    // The EMPTY_VALUE entry lets a condition match tickets with no service. Its
                    // Value is the enum member's name from ToString(), not its number, unlike the
                    // other enum-based items here.
                    returnList.Add(new SelectListItem()
                    {
                        Text = LocalizationRes.withoutService,
                        Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString()
                    });
                    foreach (Domain.Model.Entities.Service s in serviceService.GetAllServicesNotDeleted())
                    {
                        returnList.Add(new SelectListItem()
                        {
                            Text = s.Name,
                            Value = s.Id.ToString()
                        });
                    }
                    break;
                case SlaGoalConditionFieldEnum.TicketOperator:
                    returnList.Add(new SelectListItem()
                    {
                        Text = LocalizationRes.withoutOperator,
                        Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString()
                    });
                    // Operators are keyed by UserProviderKey rather than a numeric id and appear
                    // in the order GetUsersInRole returns them.
                    returnList.AddRange(RolesR.GetUsersInRole(RolesEnum.Operator).Select(u => new SelectListItem { Text = u.FullName, Value = u.UserProviderKey }));
                    break;
                case SlaGoalConditionFieldEnum.TicketClient:
                    // Clients are users in the EndUser or Administrator role; this field has no
                    // empty entry.
                    returnList.AddRange(RolesR.GetUsersInRoles(new[] { RolesEnum.EndUser, RolesEnum.Administrator }).Select(u => new SelectListItem { Text = u.FullName, Value = u.UserProviderKey }));
                    break;
                case SlaGoalConditionFieldEnum.Customer:
                    ICustomerService customerService = IoCWorker.Resolve<ICustomerService>();
                    returnList.Add(new SelectListItem()
                    {
                        Text = LocalizationRes.withoutCustomer,
                        Value = TicketConditionSpecialValueEnum.EMPTY_VALUE.ToString()
                    });
                    returnList.AddRange(customerService.GetAll().Select(c => new SelectListItem() { Text = c.Name, Value = c.Id.ToString() }));
                    break;
                case SlaGoalConditionFieldEnum.CustomerGroup:
                    ICustomerGroupService customergroupService = IoCWorker.Resolve<ICustomerGroupService>();
                    // Customer groups are sorted by name inside the query, and there is no empty
                    // entry.
                    returnList.AddRange(customergroupService.CustomerGroupsQueryable().OrderBy(x => x.Name).Select(c => new SelectListItem() { Text = c.Name, Value = c.Id.ToString() }));
                    break;
                case SlaGoalConditionFieldEnum.TicketSummaryState:
                    foreach (TicketSummaryStateEnum s in Enum.GetValues(typeof(TicketSummaryStateEnum)))
                    {
                        returnList.Add(new SelectListItem()
                        {
                            Text = Languages.GetText(s),
                            Value = ((int)s).ToString()
                        });
                    }                    
                    break;
                case SlaGoalConditionFieldEnum.Priority:
                    // Without a priority there are no values to offer, so an empty list is
                    // returned; the same holds for a null category below.
                    if (priority == null)
                        break;
                    // Lists the given priority's values in Index order, with the PriorityValue Id
                    // as the item value.
                    foreach (PriorityValue pv in priority.PriorityValues.OrderBy(x => x.Index))
                    {
                        returnList.Add(new SelectListItem()
                        {
                            Text = pv.Name,
                            Value = pv.Id.ToString()
                        });
                    }
                    break;
                case SlaGoalConditionFieldEnum.Category:
                    if (category == null)
                        break;
                    // Only root items (no ParentId) start here, and each root's subtree is
                    // appended right after it by the recursion. The result is a depth-first
                    // listing in Index order. Folders are shown but disabled, so only non-folder
                    // items can be chosen.
                    foreach (CategoryItem ci in category.CategoryItems.Where(x => !x.ParentId.HasValue).OrderBy(x => x.Index).ToList())
                    {
                        returnList.Add(new SelectListItem() { Text = ci.Name, Value = ci.Id.ToString(), Disabled = ci.IsFolder });
                        FillCategoryItemsRecursion(ref returnList, ci, 1);
                    }
                    break;
                default:
                    break;
            }
            return returnList;
        }
        /// <summary>
        /// Appends each child in Index order, followed at once by its own subtree. Text is prefixed
        /// with three non-breaking spaces per depth level, for example six at depth 2, so the
        /// indent is not collapsed as ordinary whitespace in HTML. Recursion goes as deep as the
        /// category tree.
        /// </summary>
        private static void FillCategoryItemsRecursion(ref List<SelectListItem> items, CategoryItem categoryItem, int depth)
        {
            foreach (CategoryItem ci in categoryItem.Children.OrderBy(x => x.Index).ToList())
            {
                items.Add(new SelectListItem() { Text = string.Format("{0}{1}", string.Join("", Enumerable.Repeat("\u00A0\u00A0\u00A0", depth)), ci.Name), Value = ci.Id.ToString(), Disabled = ci.IsFolder });
                FillCategoryItemsRecursion(ref items, ci, depth + 1);
            }
        }

    }
}
