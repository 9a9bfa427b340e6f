/*
 * Holds the state of a report editing form and builds the grouped choices for its column
 * dropdowns. The constructor makes the column and filter lists non-null and starts a new report as
 * a list report. GetColumnFieldTypes resolves its services from IoCWorker on every call and builds
 * a fresh option list whose groups depend on the report kind. It marks as selected each option
 * that matches the given column. Option values are either the integer of a ColumnFieldEnum member
 * or a "Prefix:Id" string for choices tied to one record, so a posted value names both the field
 * kind and the record. GetImageName maps a posted report type value to an icon file name.
 */
using Requestor.Application.Core;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using DataAnnotationsExtensions;
using Requestor.Application.Core.Localization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
	/// <summary>
	/// Each int choice (ReportType, GraphType, LineGraphType, SelectedReportGroup) sits next to a
	/// SelectListItem list holding its options, and the int holds the chosen value.
	/// </summary>
	public class ReportModel
	{
	    public int Id { get; set; }

		/// <summary>
		/// Name must be present and at most 256 characters long. AllowHtml lets MVC request
		/// validation accept markup in this one property instead of rejecting the whole posted
		/// request.
		/// </summary>
		[Display(Name = "Name", ResourceType = typeof(ModelResources.ReportModels))]
		[Required(ErrorMessageResourceName = "NameRequired", ErrorMessageResourceType = typeof(ModelResources.ReportModels))]
		[StringLength(256)]
		[AllowHtmlAttribute]
		public string Name { get; set; }

		/// <summary>
		/// Holds a ReportTypeEnum value as an int. The constructor sets it to ListReport, so a
		/// model that is never posted to still has a valid kind for GetColumnFieldTypes and
		/// GetImageName.
		/// </summary>
		[Display(Name = "ReportType", ResourceType = typeof(ModelResources.ReportModels))]
		public int ReportType { get; set; }
		/// <summary>
		/// The constructor leaves this list, GraphTypes and LineGraphTypes unset, so each is null
		/// until something assigns it.
		/// </summary>
		public List<SelectListItem> ReportTypes { get; set; }

		[Display(Name = "GraphType", ResourceType = typeof(ModelResources.ReportModels))]
		public int GraphType { get; set; }
		public List<SelectListItem> GraphTypes { get; set; }

		[Display(Name = "LineGraphType", ResourceType = typeof(ModelResources.ReportModels))]
		public int LineGraphType { get; set; }
		public List<SelectListItem> LineGraphTypes { get; set; }

		/// <summary>
		/// Each column carries a ColumnFieldType and, for per-record fields, the matching id
		/// (SlaId, PriorityId, CustomFieldId, CustomFormFieldId, CategoryId). GetColumnFieldTypes
		/// compares against both to mark its selected option.
		/// </summary>
		public List<ReportColumn> ReportColumns { get; set; }
		/// <summary>
		/// Starts as an empty list from the constructor, like Disjunction and ReportColumns. Code
		/// that iterates them needs no null check unless a binder or caller replaces them with
		/// null.
		/// </summary>
		public List<ViewFilterRow> Conjunction { get; set; }
		public List<ViewFilterRow> Disjunction { get; set; }
		/// <summary>
		/// A free string, not validated here. The constructor does not fill SortByList, so it stays
		/// null until assigned. SortDesc defaults to false.
		/// </summary>
		public string SortBy { get; set; }
		public bool SortDesc { get; set; }
		public List<SelectListItem> SortByList { get; set; }
        

		/// <summary>
		/// Only the lists that views and callers iterate are created here. The SelectListItem
		/// option lists are left for the code that fills them.
		/// </summary>
		public ReportModel()
		{
			ReportColumns = new List<ReportColumn>();
			Conjunction = new List<ViewFilterRow>();
			Disjunction = new List<ViewFilterRow>();
			// The enum is cast to int because ReportType is bound as a plain integer from the
			// form.
			ReportType = (int) ReportTypeEnum.ListReport;
		}

		/// <summary>
		/// Takes the report type as its string form, as found in a SelectListItem Value, and
		/// returns the icon file name for it.
		/// </summary>
		public static string GetImageName(string value)
		{
			// Convert.ToInt32 turns null into 0, throws FormatException for non-numeric text such
			// as "pie", and throws OverflowException for numbers outside the int range.
			switch ((ReportTypeEnum) Convert.ToInt32(value))
			{
				case ReportTypeEnum.GroupBy:
					return "pie.png";
				case ReportTypeEnum.ListReport:
					return "list.png";
				case ReportTypeEnum.Time:
					return "time.png";
				// Any number that is not one of the three cased members, for example "99", falls
				// through to an empty file name rather than an error.
				default:
					return "";
			}
		}
				
		/// <summary>
		/// Builds the dropdown options for one column of a report of the given kind. The list order
		/// is the order items are appended: first the kind-specific block, then SLA aggregates for
		/// grouped and timeline reports, then the per-record groups for list reports. Selected is
		/// computed per item from the column, so the result reflects that column's current choice.
		/// </summary>
		public List<GroupedSelectListItem> GetColumnFieldTypes(ReportColumn column, ReportTypeEnum type)
		{
			// All four services are resolved before the branch is chosen, on every call, whatever
			// the report kind.
			var slaService = IoCWorker.Resolve<ISlaService>();
			var priorityService = IoCWorker.Resolve<IPriorityService>();
			var customFormService = IoCWorker.Resolve<ICustomFormService>();
		    var categoryService = IoCWorker.Resolve<ICategoryService>();

		    var standardTitle = LocalizationRes.ViewRuleGroupStandard;
            var approvalTitle = LocalizationRes.Approval;
            var aggregateFunctionTitle = LocalizationRes.AggregateFunction;

            // Starts empty. If type is none of ListReport, GroupBy or Time, no branch or later
            // block adds anything, and the method returns this empty list.
            var cft = new List<GroupedSelectListItem>();
            
            if (type == ReportTypeEnum.ListReport)
            {
                // The list kind offers row-level fields: standard ticket fields, then per-record
                // groups appended further down. GroupKey drives the
                // grouping in the dropdown, and GroupName is only the localized heading.
                cft = new List<GroupedSelectListItem>
                {
                    new GroupedSelectListItem
                    {
                        // Standard items use the enum's integer as Value, so a posted value such
                        // as the Subject member's number maps straight back to ColumnFieldEnum.
                        // Only ColumnFieldType is compared for Selected.
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.Subject).ToString(),
                        Text = ColumnFieldEnum.Subject.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.Subject
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.ID).ToString(),
                        Text = ColumnFieldEnum.ID.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.ID,
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.Closed).ToString(),
                        Text = ColumnFieldEnum.Closed.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.Closed
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
						Value = ((int) ColumnFieldEnum.LastActivityDate).ToString(),
                        Text = ColumnFieldEnum.LastActivityDate.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.LastActivityDate,
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.TicketState).ToString(),
                        Text = ColumnFieldEnum.TicketState.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.TicketState
                    },
                    new GroupedSelectListItem
                    {   
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.ID).ToString(),
                        Text = ColumnFieldEnum.ID.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.ID,

                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.Operator).ToString(),
                        Text = ColumnFieldEnum.Operator.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.Operator
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.Created).ToString(),
                        Text = ColumnFieldEnum.Created.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.Created
                    },
					new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.MarkedAsSolved).ToString(),
                        Text = ColumnFieldEnum.MarkedAsSolved.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.MarkedAsSolved
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.Deadline).ToString(),
                        Text = ColumnFieldEnum.Deadline.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.Deadline,
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.TimeToMarkedAsSolved).ToString(),
                        Text = ColumnFieldEnum.TimeToMarkedAsSolved.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.TimeToMarkedAsSolved
                    },
					new GroupedSelectListItem
					{
						GroupKey = "Standard",
						GroupName = standardTitle,
						Value = ((int) ColumnFieldEnum.ReportedBy).ToString(),
						Text = ColumnFieldEnum.ReportedBy.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.ReportedBy,

					},
					new GroupedSelectListItem
					{
						GroupKey = "Standard",
						GroupName = standardTitle,
						Value = ((int) ColumnFieldEnum.Satisfaction).ToString(),
						Text = ColumnFieldEnum.Satisfaction.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.Satisfaction,

					},
					new GroupedSelectListItem
					{
						GroupKey = "Standard",
						GroupName = standardTitle,
						Value = ((int) ColumnFieldEnum.TrackTimeSum).ToString(),
						Text = ColumnFieldEnum.TrackTimeSum.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.TrackTimeSum,

					},
				};
            }
            else if (type == ReportTypeEnum.GroupBy)
            {
                // The grouped kind offers only the fields that can act as a grouping key (state,
                // operator, created), followed by custom form dropdowns and aggregate functions.
                cft = new List<GroupedSelectListItem>
                {
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.TicketState).ToString(),
                        Text = ColumnFieldEnum.TicketState.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.TicketState,

                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.Operator).ToString(),
                        Text = ColumnFieldEnum.Operator.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.Operator,

                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.Created).ToString(),
                        Text = ColumnFieldEnum.Created.GetText(),
                        Selected = column.ColumnFieldType == ColumnFieldEnum.Created,

                    },
                };

                #region CustomFormField
                // Forms are read again here and in the list branch, because each branch is entered
                // on its own call.
                var customForms = customFormService.GetCustomForms();

                foreach (var customForm in customForms)
                {
                    // Only DropDown fields are offered for grouping, ordered by their Index within
                    // the form. Forms with no dropdown fields add no group at all.
                    foreach (var customFormField in customForm.CustomFormFields.Where(cffw => cffw.Type == CustomFieldTypeEnum.DropDown).OrderBy(x => x.Index))
                    {
                        // GroupKey includes the form id, so each form forms its own dropdown
                        // group. For form 3 and field 12 the Value is "CustomFormField:12" and the
                        // group key is "CustomForm:3". Selection needs both the CustomFormField
                        // type and the matching field id.
                        cft.Add(
                            new GroupedSelectListItem
                            {
                                GroupKey = "CustomForm:" + customForm.Id,
                                GroupName = string.Format("{0} - {1}", LocalizationRes.ViewRuleGroupCustomForm, customForm.Name),
                                Value = string.Format("CustomFormField:{0}", customFormField.Id),
                                Text = customFormField.Title,
                                Selected = column.ColumnFieldType == ColumnFieldEnum.CustomFormField && column.CustomFormFieldId == customFormField.Id
                            });
                    }
                }
                #endregion

                // The three aggregate items are appended after the custom form groups, so they
                // come after them in the list. Each is selected by ColumnFieldType alone.
                cft.Add(
					new GroupedSelectListItem
	                {
	                    GroupKey = "AggregateFunction",
	                    GroupName = aggregateFunctionTitle,
	                    Value = ((int) ColumnFieldEnum.GroupByCount).ToString(),
	                    Text = ColumnFieldEnum.GroupByCount.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.GroupByCount,
	                }
                    );
                // GroupByMax follows GroupByCount in the same AggregateFunction group.
                cft.Add(
					new GroupedSelectListItem
	                {
	                    GroupKey = "AggregateFunction",
	                    GroupName = aggregateFunctionTitle,
	                    Value = ((int) ColumnFieldEnum.GroupByMax).ToString(),
	                    Text = ColumnFieldEnum.GroupByMax.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.GroupByMax,
	                }
                    );
                // GroupByMin closes the AggregateFunction group for this kind.
                cft.Add(
					new GroupedSelectListItem
	                {
	                    GroupKey = "AggregateFunction",
	                    GroupName = aggregateFunctionTitle,
	                    Value = ((int) ColumnFieldEnum.GroupByMin).ToString(),
	                    Text = ColumnFieldEnum.GroupByMin.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.GroupByMin,
	                }
                    );
            }
            else if (type == ReportTypeEnum.Time)
            {
                // The timeline kind offers state and counts of
                // created, closed and resolved requests. Its SLA counts are added in the shared
                // block below.
                cft = new List<GroupedSelectListItem>
                {
                    new GroupedSelectListItem
                    {
                        // TicketState stays in the Standard group, while the three counts below
                        // share the AggregateFunction group key with the grouped kind's
                        // aggregates.
                        GroupKey = "Standard",
                        GroupName = standardTitle,
                        Value = ((int) ColumnFieldEnum.TicketState).ToString(),
                        Text = ColumnFieldEnum.TicketState.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.TicketState,
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "AggregateFunction",
                        GroupName = aggregateFunctionTitle,
                        Value = ((int) ColumnFieldEnum.TicketCountAdd).ToString(),
                        Text = ColumnFieldEnum.TicketCountAdd.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.TicketCountAdd,
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "AggregateFunction",
                        GroupName = aggregateFunctionTitle,
                        Value = ((int) ColumnFieldEnum.TicketCountClosed).ToString(),
                        Text = ColumnFieldEnum.TicketCountClosed.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.TicketCountClosed,
                    },
                    new GroupedSelectListItem
                    {
                        GroupKey = "AggregateFunction",
                        GroupName = aggregateFunctionTitle,
                        Value = ((int) ColumnFieldEnum.TicketCountSolved).ToString(),
                        Text = ColumnFieldEnum.TicketCountSolved.GetText(),
						Selected = column.ColumnFieldType == ColumnFieldEnum.TicketCountSolved,
                    }
                };
            }

            #region AggregateFunctionSla            
            // Runs after the kind-specific block, so for grouped and timeline reports the SLA
            // aggregates always come last. List reports get their SLA items later, in a different
            // form.
            if (type == ReportTypeEnum.GroupBy || type == ReportTypeEnum.Time)
			{
				// Disabled SLAs are skipped. Each remaining SLA adds two items, so three active
				// SLAs add six.
				foreach (var sla in slaService.GetAll().Where(x => !x.Disabled))
				{
					// For an SLA with Id 7 the Value is "SlaInTimeCount:7". It is selected only
					// when the column is of type SlaInTimeCount and its SlaId is 7.
					cft.Add(
						new GroupedSelectListItem
						{
							GroupKey = "AggregateFunctionSla",
							GroupName = ModelResources.ReportModels.AgregationSlaFunction,
							Value = string.Format("SlaInTimeCount:{0}", sla.Id),
							Text = string.Format("{0} - " + ModelResources.ReportModels.NumberOfFulFilledRequirements, sla.Name),
							Selected = column.ColumnFieldType == ColumnFieldEnum.SlaInTimeCount && column.SlaId == sla.Id
						}
					);

					// The breached count uses the same SLA id with its own prefix,
					// "SlaBreachedCount:7", so the two items for one SLA stay distinct.
					cft.Add(
						new GroupedSelectListItem
						{
							GroupKey = "AggregateFunctionSla",
							GroupName = ModelResources.ReportModels.AgregationSlaFunction,
							Value = string.Format("SlaBreachedCount:{0}", sla.Id),
							Text = string.Format("{0} - " + ModelResources.ReportModels.NumberOfFaildedRequirements, sla.Name),
							Selected = column.ColumnFieldType == ColumnFieldEnum.SlaBreachedCount && column.SlaId == sla.Id
						}
					);
				}
			}            
            #endregion

            // The per-record groups below are added only for list reports, after the Standard
            // block. The appended order is priorities, custom fields, custom form fields, SLAs,
            // then categories.
            if (type == ReportTypeEnum.ListReport)
            {
            #region Priority            
            // Disabled priorities are left out.
            foreach (var priority in priorityService.GetAll().Where(x => !x.Disabled))
			{
				// Every priority shares the GroupKey "Priority", while GroupName includes the
				// priority's own name. A priority with Id 2 yields the Value "Priority:2", which
				// is selected when the column is a Priority column with PriorityId 2.
				cft.Add(
					new GroupedSelectListItem
					{
						GroupKey = "Priority",
						GroupName = string.Format("{0} - {1}", LocalizationRes.Priorities, priority.Name),
						Value = string.Format("Priority:{0}", priority.Id),
						Text = priority.Name,
                        Selected = (column.ColumnFieldType == ColumnFieldEnum.Priority && column.PriorityId == priority.Id)
                    });
			}
			#endregion

			#region CustomField
			// System custom fields are excluded. The remaining fields keep the order GetAllByOrder
			// returns. ToList runs the query once before the loop.
			var customFields = IoCWorker.Resolve<ICustomFieldService>().GetAllByOrder().Where(x => !x.System).ToList();

			foreach (var customField in customFields)
			{
				// The label prefers OperatorTitle and falls back to EndUserTitle when
				// OperatorTitle is null or empty.
				cft.Add(
					new GroupedSelectListItem
					{
						GroupKey = "CustomField",
						GroupName = LocalizationRes.ViewRuleGroupCustomFields,
						Value = string.Format("CustomField:{0}", customField.Id),
						Text =
							(!string.IsNullOrEmpty(customField.OperatorTitle) ? customField.OperatorTitle : customField.EndUserTitle),
                        Selected = (column.ColumnFieldType == ColumnFieldEnum.CustomField && column.CustomFieldId == customField.Id)
					});
			}

			#endregion

			#region CustomFormField
			// Unlike the grouped kind, list reports offer every custom form field regardless of
			// its type, again ordered by Index within each form.
			var customForms = customFormService.GetCustomForms();

			foreach (var customForm in customForms)
			{
				foreach (var customFormField in customForm.CustomFormFields.OrderBy(x => x.Index))
				{
					cft.Add(
						new GroupedSelectListItem
						{
							GroupKey = "CustomForm:" + customForm.Id,
							GroupName = string.Format("{0} - {1}", LocalizationRes.ViewRuleGroupCustomForm, customForm.Name),
							Value = string.Format("CustomFormField:{0}", customFormField.Id),
							Text = customFormField.Title,
                            Selected = (column.ColumnFieldType == ColumnFieldEnum.CustomFormField && column.CustomFormFieldId == customFormField.Id)
                        });
				}
			}
			#endregion
			
			#region Slas
			// Each active SLA adds three items: the counter value, the time target and the time
			// over target. Their Values are distinguished by the prefixes "Sla:",
			// "SlaGoalTimeOut:" and "SlaOverTime:" followed by the same SLA id.
			foreach (var sla in slaService.GetAll().Where(x => !x.Disabled))
			{
				cft.Add(
					new GroupedSelectListItem
					{
						GroupKey = "SLA",
						GroupName = ModelResources.ReportModels.SLA,
						Value = string.Format("Sla:{0}", sla.Id),
						Text = string.Format("{0} - " + ModelResources.ReportModels.CounterValue, sla.Name),
						Selected = (column.ColumnFieldType == ColumnFieldEnum.Sla && column.SlaId == sla.Id)
					});

				// Selected only when the column is of type SlaGoalTimeOut and its SlaId matches
				// this SLA.
				cft.Add(
					new GroupedSelectListItem
					{
						GroupKey = "SLA",
						GroupName = ModelResources.ReportModels.SLA,
						Value = string.Format("SlaGoalTimeOut:{0}", sla.Id),
						Text = string.Format("{0} - " + ModelResources.ReportModels.TimeTargets, sla.Name),
						Selected = (column.ColumnFieldType == ColumnFieldEnum.SlaGoalTimeOut && column.SlaId == sla.Id)
					});

				// Selected only when the column is of type SlaOverTime and its SlaId matches this
				// SLA.
				cft.Add(
					new GroupedSelectListItem
					{
						GroupKey = "SLA",
						GroupName = ModelResources.ReportModels.SLA,
						Value = string.Format("SlaOverTime:{0}", sla.Id),
						Text = string.Format("{0} - " + ModelResources.ReportModels.TimeExceededTargets, sla.Name),
						Selected = (column.ColumnFieldType == ColumnFieldEnum.SlaOverTime && column.SlaId == sla.Id)
					});

			}
			#endregion

			#region Category
		    // Disabled categories are filtered out in the query, and ToList materializes the
		    // result before the loop.
		    var categories = categoryService.GetAllCategoriesAsQueryable().Where(x => !x.Disabled).ToList();

            foreach (var category in categories)
			{
				// For a category with Id 5 the Value is "Category:5". It is selected when
				// ColumnFieldType is Categories and CategoryId is 5.
				cft.Add(
					new GroupedSelectListItem
					{
						GroupKey = "Category",
						GroupName = LocalizationRes.Categories,
						Value = string.Format("Category:{0}", category.Id),
						Text = category.Name,
                        Selected = (column.ColumnFieldType == ColumnFieldEnum.Categories && column.CategoryId == category.Id)
					});
			}
			#endregion
            }
			
			// Returns a new list on each call, so callers may change it without affecting later
			// calls.
			return cft;
		}

        /// <summary>
        /// The options for SelectedReportGroup. Nothing in this class fills them, so the list stays
        /// null until assigned.
        /// </summary>
        public List<SelectListItem> ReportGroups { get; set; }
        /// <summary>
        /// A plain int, so it is 0 when nothing is chosen or bound.
        /// </summary>
        [Display(Name = "SelectedReportGroup", ResourceType = typeof(ModelResources.ReportModels))]
        public int SelectedReportGroup { get; set; }
    }
}
