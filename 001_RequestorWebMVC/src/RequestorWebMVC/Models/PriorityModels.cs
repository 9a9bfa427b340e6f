/*
 * View models for the priority screens: validated form models for priority values, urgencies and
 * impacts, a model of three integer indices, and filter-condition models. PriorityConditionsModel
 * holds two lists of PriorityFilterRow, one joined with the localized "And" word and one with
 * "Or", and renders them as a single HTML sentence. Both a row's dropdown options and its readable
 * text come from PriorityDataSource, keyed by the row's FilterColumn cast to
 * PriorityConditionFieldEnum.
 */
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Priorities;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class PriorityConditionsModel
    {
        /// <summary>
        /// Rows joined with the localized "And" word in the readable output.
        /// </summary>
        public List<PriorityFilterRow> Conjunction
        {
            get;
            set;
        }
        /// <summary>
        /// Rows joined with the localized "Or" word; when Conjunction is not empty and this list
        /// has two or more rows, they are shown in parentheses.
        /// </summary>
        public List<PriorityFilterRow> Disjunction
        {
            get;
            set;
        }
        /// <summary>
        /// Both lists start empty, so a fresh model renders as an empty string rather than failing
        /// on null.
        /// </summary>
        public PriorityConditionsModel()
        {
            Conjunction = new List<PriorityFilterRow>();
            Disjunction = new List<PriorityFilterRow>();
        }
        /// <summary>
        /// Picks a template holding %AND% and %OR% placeholders from the row counts, then fills
        /// each placeholder with its rows' text. For example, with 2 conjunction rows and 2
        /// disjunction rows the result reads "A and B and (C or D)". With 2 conjunction rows and 1
        /// disjunction row it reads "A and B and C", with no parentheses. With only disjunction
        /// rows, no parentheses are added either.
        /// </summary>
        public string ConditionsReadableHtml
        {
            get
            {
                var sb = new System.Text.StringBuilder();
                if (this != null)
                {
                    string format;

                    // The branches are checked in order, so the parenthesised form is chosen only
                    // when both lists have rows and Disjunction has more than one.
                    if (Conjunction != null && Conjunction.Count > 0 && Disjunction != null && Disjunction.Count > 1)
                    {
                        format = "%AND% <span class=\"and\">" + ModelResources.PriorityModels.And + "</span> <span class=\"or\">(</span>%OR%<span class=\"or\">)</span>";

                    }
                    else if (Conjunction != null && Conjunction.Count > 0 && Disjunction != null && Disjunction.Count == 1)
                    {
                        format = "%AND% <span class=\"and\">" + ModelResources.PriorityModels.And + "</span> %OR%";
                    }
                    else if (Conjunction != null && Conjunction.Count > 0)
                    {
                        format = "%AND%";
                    }
                    else if (Disjunction != null && Disjunction.Count > 0)
                    {
                        format = "%OR%";
                    }
                    else
                    {
                        // With no rows in either list the template is empty, and the replacements
                        // below find nothing to fill.
                        format = "";
                    }

                    sb.Append(format);

                    if (Conjunction != null)
                    {
                        var sbc = new List<String>();
                        foreach (var item in Conjunction)
                        {
                            sbc.Add(PriorityFilterRow2Text(item));
                        }

                        // Replace changes the text only when the chosen template has the
                        // placeholder, so a list left out of the template adds nothing.
                        sb = sb.Replace("%AND%", string.Join(" <span class=\"and\">" + ModelResources.PriorityModels.And + "</span> ", sbc));
                    }

                    if (Disjunction != null)
                    {
                        var sbc = new List<String>();
                        foreach (var item in Disjunction)
                        {
                            sbc.Add(PriorityFilterRow2Text(item));
                        }

                        sb = sb.Replace("%OR%", string.Join(" <span class=\"or\">" + ModelResources.PriorityModels.Or + "</span> ", sbc));
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Builds one condition as "column sign "value"" wrapped in spans for styling. The sign and
        /// the value are HTML-encoded, but the column label is inserted as returned by
        /// Languages.GetText.
        /// </summary>
        private string PriorityFilterRow2Text(PriorityFilterRow filter)
        {
            string column = Languages.GetText((PriorityConditionFieldEnum)filter.FilterColumn);
            string sign;
            switch ((PriorityConditionOperatorEnum)filter.FilterOperator)
            {
                case PriorityConditionOperatorEnum.Is:
                    sign = "=";
                    break;
                case PriorityConditionOperatorEnum.IsGreaterThan:
                    sign = ">";
                    break;
                case PriorityConditionOperatorEnum.IsLessThan:
                    sign = "<";
                    break;
                case PriorityConditionOperatorEnum.IsNot:
                    sign = "<>";
                    break;
                default:
                    // Any operator outside the four handled cases is shown with this literal text
                    // instead of throwing.
                    sign = "UNKNOWN";
                    break;
            }
            // A stored value that matches a dropdown item is shown by that item's display text;
            // otherwise the raw stored string is shown. SingleOrDefault throws if more than one
            // item shares the value.
            var selected = PriorityDataSource.GetFieldValuesById((PriorityConditionFieldEnum)filter.FilterColumn).SingleOrDefault(x => x.Value == filter.FilterStringValue);
            string value = selected != null ? selected.Text : filter.FilterStringValue;

            return String.Format("<span class=\"operand\">{0}</span> {1} \"<span class=\"value\">{2}</span>\"", column, HttpUtility.HtmlEncode(sign), HttpUtility.HtmlEncode(value));
        }
    }

    public class PriorityValueModel
    {
        public Int32? Id { get; set; }

        /// <summary>
        /// AllowHtml lets MVC request validation accept markup in this field. The name is required
        /// and limited to 256 characters.
        /// </summary>
        [Display(Name = "Name", ResourceType = typeof(ModelResources.PriorityModels))]
        [AllowHtml]
        [Required(ErrorMessageResourceName = "PleaseEnterPriorityName", ErrorMessageResourceType = typeof(ModelResources.PriorityModels))]
        [StringLength(256)]
        public String Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(ModelResources.PriorityModels))]
        [AllowHtml]
        public String Description { get; set; }

        /// <summary>
        /// The colour is required and may be at most 32 characters long.
        /// </summary>
        [Display(Name = "Color", ResourceType = typeof(ModelResources.PriorityModels))]
        [Required(ErrorMessageResourceName = "PleaseEnterTheColor", ErrorMessageResourceType = typeof(ModelResources.PriorityModels))]
        [StringLength(32)]
        public String Color { get; set; }
    }

    public class PriorityUrgencyModel
    {
        public Int32? Id { get; set; }

        [Display(Name = "Name", ResourceType = typeof(ModelResources.PriorityModels))]
        [AllowHtml]
        [Required(ErrorMessageResourceName = "PleaseEnterPriorityName", ErrorMessageResourceType = typeof(ModelResources.PriorityModels))]
        [StringLength(256)]
        public String Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(ModelResources.PriorityModels))]
        [AllowHtml]
        public String Description { get; set; }
    }

    public class PriorityImpactModel
    {
        public Int32? Id { get; set; }

        [Display(Name = "Name", ResourceType = typeof(ModelResources.PriorityModels))]
        [AllowHtml]
        [Required(ErrorMessageResourceName = "PleaseEnterPriorityName", ErrorMessageResourceType = typeof(ModelResources.PriorityModels))]
        [StringLength(256)]
        public String Name { get; set; }

        [Display(Name = "Description", ResourceType = typeof(ModelResources.PriorityModels))]
        [AllowHtml]
        public String Description { get; set; }
    }

    /// <summary>
    /// Holds three integer indices with no validation, so their ranges are not checked here.
    /// </summary>
    public class PriorityMatrixModel
    {
        public Int32 UrgencyIndex { get; set; }
        public Int32 ImpactIndex { get; set; }
        public Int32 PriorityValueIndex { get; set; }
    }

    /// <summary>
    /// Supplies filter-editor options from PriorityDataSource. The field values and the operator
    /// list both depend on FilterColumn, so it must be set before either is requested.
    /// </summary>
    public class PriorityFilterRow : FilterRow
    {
        public override IEnumerable<SelectListItem> GetFilterFieldEnumValues()
        {
            return PriorityDataSource.GetFieldValuesById((PriorityConditionFieldEnum)FilterColumn);
        }

        public override IEnumerable<GroupedSelectListItem> GetFilterFields()
        {
            return PriorityDataSource.GetFieldValues();
        }

        public override IEnumerable<SelectListItem> GetFilterOperations()
        {
            return PriorityDataSource.GetFieldOperatorValues(FilterColumn);
        }
    }
}
