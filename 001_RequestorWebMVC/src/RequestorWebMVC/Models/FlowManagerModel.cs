/*
 * Models ticket conditions as a tree for editing in a view and converts them to and from the
 * stored condition entities. ConvertToTicketConditionModel copies an entity and its ordered
 * children into models and turns each stored value into text with ConvertToString.
 * ConvertToTicketConditionValue parses text back into a value whose slot depends on the condition
 * field. FillTicketConditionModel reloads the referenced entities by id through services resolved
 * from the IoC container, walking the children recursively.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using Category = Requestor.Domain.Model.Entities.Category;
using Portal = Requestor.Domain.Model.Entities.Portal;
using TicketConditionFieldEnum = Requestor.Domain.Model.Enumerations.TicketConditionFieldEnum;
using TicketConditionSpecialValueEnum = Requestor.Domain.Model.Enumerations.TicketConditionSpecialValueEnum;
using Requestor.Application.Core.Utils;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
	public class TicketConditionModel
	{
		public int Id { get; set; }
		public int AndOrOr { get; set; } // 1.AND 2.OR
		public int? PriorityId { get; set; }
		public int? CustomFormFieldId { get; set; }
		public int? CustomerFieldId { get; set; }
		public int? CategoryId { get; set; }
		public int? PortalId { get; set; }
		public int ConditionField { get; set; }
		public int Operator { get; set; }
		public List<string> Values { get; set; }
		public List<TicketConditionModel> Children { get; set; }

		/// <summary>
		/// Calls MembershipR.GetUser on every read; the model keeps no copy of the user.
		/// </summary>
		public MembershipUserR LoggedUser
		{
			get { return MembershipR.GetUser(); }
		}

		/// <summary>
		/// Public fields that hold the entities behind the nullable ids.
		/// ConvertToTicketConditionModel fills them from the entity's navigation properties, and
		/// FillTicketConditionModel fills them through the services.
		/// </summary>
		public Priority priority;
		public CustomFormField customFormField;
		public CustomerField customerField;
		public Category category;
		public Portal portal;

		/// <summary>
		/// A lookup runs only for an id that has a value, so a field whose id is null keeps
		/// whatever it already held. Children may be null or empty; each child is filled the same
		/// way, depth first.
		/// </summary>
		public static void FillTicketConditionModel(TicketConditionModel condition)
		{
			var categoryService = IoCWorker.Resolve<ICategoryService>();
			var customerFieldService = IoCWorker.Resolve<ICustomerFieldService>();
			var customFormsService = IoCWorker.Resolve<ICustomFormService>();
			var priorityService = IoCWorker.Resolve<IPriorityService>();
			var portalService = IoCWorker.Resolve<IPortalService>();

			if (condition.CategoryId.HasValue)
				condition.category = categoryService.GetCategory(condition.CategoryId.Value);

			if (condition.CustomerFieldId.HasValue)
				condition.customerField = customerFieldService.Get(condition.CustomerFieldId.Value);

			if (condition.CustomFormFieldId.HasValue)
				condition.customFormField =
					customFormsService.GetCustomFormField(condition.CustomFormFieldId.Value);

			if (condition.PriorityId.HasValue)
				condition.priority = priorityService.Get(condition.PriorityId.Value);

			if (condition.PortalId.HasValue)
				condition.portal = portalService.GetPortal(condition.PortalId.Value);


			if (condition.Children != null && condition.Children.Any())
			{
				foreach (var c in condition.Children)
				{
					FillTicketConditionModel(c);
				}
			}
		}

		public static TicketConditionModel ConvertToTicketConditionModel(TicketCondition ticketCondition)
		{
			var model = new TicketConditionModel
			{
				Id = ticketCondition.Id,
				AndOrOr = ticketCondition.IsAND ? 1 : 2,
				priority = ticketCondition.Priority,
				PriorityId = ticketCondition.PriorityId,
				CustomFormFieldId = ticketCondition.CustomFormFieldId,
				customFormField = ticketCondition.CustomFormField,
				CategoryId = ticketCondition.CategoryId,
				category = ticketCondition.Category,
				PortalId = ticketCondition.PortalId,
				portal = ticketCondition.Portal,
				CustomerFieldId = ticketCondition.CustomerFieldId,
				customerField = ticketCondition.CustomerField,
				ConditionField = (int)ticketCondition.ConditionField,
				Operator = (int)ticketCondition.ConditionOperator,
				Values = ticketCondition.TicketConditionValues.Select(sl =>
					ConvertToString(sl, ticketCondition.ConditionField)).ToList()
			};

			// If the entity's Children collection is null, the model's Children stays null rather
			// than empty. Siblings are ordered by Index, so the model keeps the saved order.
			model.Children = ticketCondition.Children?.OrderBy(or => or.Index)
				.Select(sl => ConvertToTicketConditionModel(sl)).ToList();

			return model;
		}

		public static string ConvertToString(TicketConditionValue value, TicketConditionFieldEnum type)
		{
			switch (type)
			{
				case TicketConditionFieldEnum.BreachTime:
				case TicketConditionFieldEnum.ReactionTime:
				case TicketConditionFieldEnum.ResolveTime:
				case TicketConditionFieldEnum.LogTime:
					// Durations are stored as whole minutes in ValueInt; for example, 90 becomes
					// TimeSpan.FromMinutes(90), an hour and a half, before formatting. If ValueInt
					// is missing, .Value throws.
					return StringUtils.TimeSpan2Text(TimeSpan.FromMinutes(value.ValueInt.Value), false);
				case TicketConditionFieldEnum.Created:
					// Only the date part is kept, formatted by the current culture, so a stored
					// time of day is not shown.
					return value.ValueDateTime.Value.ToShortDateString();
				case TicketConditionFieldEnum.Solver:
					if (value.ValueSpecialValue.HasValue)
						return value.ValueSpecialValue.Value.ToString();
					if (value.ValueInt.HasValue)
						return value.ValueInt.ToString();
					throw new NotImplementedException();
				case TicketConditionFieldEnum.Submitter:
				case TicketConditionFieldEnum.Customer:
				case TicketConditionFieldEnum.WatchList:
				case TicketConditionFieldEnum.Priority:
				case TicketConditionFieldEnum.CreatedBy:
				case TicketConditionFieldEnum.Category:
				case TicketConditionFieldEnum.ApprovalResponsibleUserOrRole:
				case TicketConditionFieldEnum.PortalItem:
				case TicketConditionFieldEnum.Source:
				case TicketConditionFieldEnum.FirstResponseBy:
				case TicketConditionFieldEnum.TicketState:
				case TicketConditionFieldEnum.ClosedBy:
				case TicketConditionFieldEnum.Flags:
				case TicketConditionFieldEnum.Product:
					// Special values come out as their enum name, so CURRENT_USER gives the same
					// text that ConvertToTicketConditionValue compares against. A null ValueInt
					// gives an empty string.
					if (value.ValueSpecialValue.HasValue)
						return value.ValueSpecialValue.ToString();
					return value.ValueInt.ToString();
				case TicketConditionFieldEnum.CustomFormField:
					// Reads the field type through the value's TicketCondition navigation, so that
					// relation and its CustomFormField must be loaded. Only drop-down fields are
					// handled.
					if (value.TicketCondition.CustomFormField.Type == CustomFieldTypeEnum.DropDown)
						return value.ValueInt.ToString();
					throw new NotImplementedException();
				case TicketConditionFieldEnum.SubmitterCustomerField:
					if (value.TicketCondition.CustomerField.CustomFieldType == CustomFieldTypeEnum.DropDown)
						return value.ValueInt.ToString();
					if (value.TicketCondition.CustomerField.CustomFieldType == CustomFieldTypeEnum.Textbox)
						return value.ValueString;
					throw new NotImplementedException();
				default:
					return value.ValueString;
			}
		}

		/// <summary>
		/// Turns one text value into a stored value: minutes, a date, an id, a special value or
		/// plain text, chosen by the field. Time and date fields return null when the text does not
		/// parse. The form-field and customer-field cases need the matching id and load that field
		/// to learn its type.
		/// </summary>
		public static TicketConditionValue ConvertToTicketConditionValue(string value, int? customFormFieldId, int? customerFieldId, TicketConditionFieldEnum type)
		{
			switch (type)
			{
				case TicketConditionFieldEnum.BreachTime:
				case TicketConditionFieldEnum.ReactionTime:
				case TicketConditionFieldEnum.ResolveTime:
				case TicketConditionFieldEnum.LogTime:
					TimeSpan ts;
					if (!string.IsNullOrEmpty(value) && DateTimeUtils.TryParseDuration(value, out ts))
						return new TicketConditionValue { ValueInt = (int)ts.TotalMinutes };
					return null;
				case TicketConditionFieldEnum.Created:
					DateTime dt;
					if (DateTime.TryParse(value, out dt))
						return new TicketConditionValue { ValueDateTime = dt };
					return null;
				case TicketConditionFieldEnum.Solver:
					// Only the exact enum name CURRENT_USER counts as special. Any other text must
					// be an integer id, because Convert.ToInt32 throws FormatException on
					// non-numeric text and returns 0 for null.
					if (value == TicketConditionSpecialValueEnum.CURRENT_USER.ToString())
						return new TicketConditionValue
						{
							ValueSpecialValue = TicketConditionSpecialValueEnum.CURRENT_USER
						};
					return new TicketConditionValue { ValueInt = Convert.ToInt32(value) };
				case TicketConditionFieldEnum.Submitter:
				case TicketConditionFieldEnum.Customer:
				case TicketConditionFieldEnum.WatchList:
				case TicketConditionFieldEnum.Priority:
				case TicketConditionFieldEnum.CreatedBy:
				case TicketConditionFieldEnum.Category:
				case TicketConditionFieldEnum.ApprovalResponsibleUserOrRole:
				case TicketConditionFieldEnum.PortalItem:
				case TicketConditionFieldEnum.Source:
				case TicketConditionFieldEnum.FirstResponseBy:
				case TicketConditionFieldEnum.TicketState:
				case TicketConditionFieldEnum.ClosedBy:
				case TicketConditionFieldEnum.Flags:
				case TicketConditionFieldEnum.Product:
					if (value == TicketConditionSpecialValueEnum.CURRENT_USER.ToString())
						return new TicketConditionValue
						{
							ValueSpecialValue = TicketConditionSpecialValueEnum.CURRENT_USER
						};
					return new TicketConditionValue { ValueInt = Convert.ToInt32(value) };
				case TicketConditionFieldEnum.CustomFormField:
					var customFormService = IoCWorker.Resolve<ICustomFormService>();
					// customFormFieldId.Value throws if no id was given. Only drop-down form
					// fields are supported; any other type throws.
					var customFormField = customFormService.GetCustomFormField(customFormFieldId.Value);
					if (customFormField.Type == CustomFieldTypeEnum.DropDown)
						return new TicketConditionValue { ValueInt = Convert.ToInt32(value) };
					throw new Exception("Not implemented");

				case TicketConditionFieldEnum.SubmitterCustomerField:
					var customerService = IoCWorker.Resolve<ICustomerFieldService>();
					var customerField = customerService.Get(customerFieldId.Value);
					if (customerField.CustomFieldType == CustomFieldTypeEnum.DropDown)
						return new TicketConditionValue { ValueInt = Convert.ToInt32(value) };
					// Textbox customer-field values are stored unchanged as strings, while
					// drop-down values are stored as integers.
					if (customerField.CustomFieldType == CustomFieldTypeEnum.Textbox)
						return new TicketConditionValue { ValueString = value };
					throw new Exception("Not implemented");
				default:
					// Any field not listed above keeps the raw text in ValueString, which matches
					// the default branch of ConvertToString.
					return new TicketConditionValue { ValueString = value };
			}
		}
	}

	/// <summary>
	/// Holds a condition type name and its value, together with the choices for it, either as flat
	/// select options or as tree items.
	/// </summary>
	public class ConditionTypeAndValuesModel
	{
		public string Type { get; set; }
		public string Value { get; set; }
		public List<SelectListItem> Options { get; set; }
		public List<ServiceTreeDropDownListItem> Tree { get; set; }
	}


}
