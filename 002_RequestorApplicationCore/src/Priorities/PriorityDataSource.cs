/*
 * Builds the dropdown item lists for priority conditions: the fields a condition can test, the
 * operators it can use, and the values offered for a chosen field. Each item pairs display text,
 * from Languages.GetText or an entity's name, with a string value that is usually an enum's
 * integer. GetFieldValuesById switches on the chosen field and draws its values from enums, from
 * services resolved through IoCWorker, or from role membership.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Priorities;
using Requestor.Application.Core.Roles;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Requestor.Application.Core.Priorities
{
    public static class PriorityDataSource
    {
        /// <summary>
        /// Sets the order in which fields are offered; GetFieldValues lists only the fields in this
        /// list, in this order.
        /// </summary>
        static List<PriorityConditionFieldEnum> OrderedValues = new List<PriorityConditionFieldEnum>()
        {
            PriorityConditionFieldEnum.TicketType,
            PriorityConditionFieldEnum.Source,
            PriorityConditionFieldEnum.TicketService,
			PriorityConditionFieldEnum.TicketClient,
			PriorityConditionFieldEnum.Customer,
		};

        public static List<GroupedSelectListItem> GetFieldValues()
        {
            List<GroupedSelectListItem> items = new List<GroupedSelectListItem>();

            foreach (PriorityConditionFieldEnum t in OrderedValues)
            {
                // Value is the enum's underlying integer as text; for example, a member with value
                // 3 gives "3".
                items.Add(new GroupedSelectListItem() { Text = Languages.GetText(t), Value = ((int)t).ToString() });
            }

            return items;
        }

        public static List<SelectListItem> GetFieldOperatorValues(int RuleId)
        {
            
            // Always returns the same two operators, Is and IsNot, each valued by its enum
            // integer.
            return new List<SelectListItem>
            {
                new SelectListItem() { Text = Languages.GetText(PriorityConditionOperatorEnum.Is), Value = ((int)PriorityConditionOperatorEnum.Is).ToString() },
                new SelectListItem() { Text = Languages.GetText(PriorityConditionOperatorEnum.IsNot), Value = ((int)PriorityConditionOperatorEnum.IsNot).ToString() }
            };
            
        }

		public static List<SelectListItem> GetFieldValuesById(PriorityConditionFieldEnum slaGoalConditionField)
        {
            List<SelectListItem> items = new List<SelectListItem>();

            // A field value that no case matches returns an empty list.
            switch (slaGoalConditionField)
            {
                case PriorityConditionFieldEnum.TicketType:
                    // Enum.GetValues yields every enum member, ordered by underlying value.
                    foreach (TicketTypeEnum t in Enum.GetValues(typeof(TicketTypeEnum)))
                    {
                        items.Add(new SelectListItem() { Text = Languages.GetText(t), Value = ((int)t).ToString() });
                    }
                    break;
                case PriorityConditionFieldEnum.Source:
                    foreach (TicketSourceEnum t in Enum.GetValues(typeof(TicketSourceEnum)))
                    {
                        items.Add(new SelectListItem() { Text = Languages.GetText(t), Value = ((int)t).ToString()});
                    }
                    break;
                case PriorityConditionFieldEnum.TicketService:
                    IServiceService oService = IoCWorker.Resolve<IServiceService>();
                    // A leading entry with an empty Value lets the user leave the service
                    // unselected.
                    items.Add(new SelectListItem() { Text = "-- Nevybrána --", Value = "" });
                    foreach (var billingItem in oService.GetAllServicesNotDeleted())
                    {
                        items.Add(new SelectListItem() { Text = billingItem.Name, Value = billingItem.Id.ToString() });
                    }
                    break;
                case PriorityConditionFieldEnum.TicketClient:
                    // Lists only users in the Administrator or Operator roles; Value is the
                    // provider key string, not a numeric id.
                    foreach (var user in RolesR.GetUsersInRoles(new RolesEnum[] { RolesEnum.Administrator, RolesEnum.Operator }).ToList())
                    {
                        items.Add(new SelectListItem() { Text = user.FullName, Value = user.UserProviderKey });
                    }
                    break;
				case PriorityConditionFieldEnum.Customer:
					ICustomerService oBaseCustomerService = IoCWorker.Resolve<ICustomerService>();
					// As with services, a leading entry with an empty Value comes before the
					// customers.
					items.Add(new SelectListItem() { Text = "-- without Customer --", Value = "" });
					foreach (var customer in oBaseCustomerService.GetAll())
					{
						items.Add(new SelectListItem() { Text = customer.Name, Value = customer.Id.ToString() });
					}
					break;
			}

            return items;
        }
    }
}
