using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Slas;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One goal of an SLA (see SlaModel.Goals): the time allowed, counted in a calendar, for the
    /// tickets its conditions select; the goal with AllRemainingIssues takes all other tickets.
    /// </summary>
    public class SlaGoalModel
    {
        public bool AllRemainingIssues { get; set; }
        public int CalendarId { get; set; }
        public string CalendarName { get; set; }

        /// <summary>
        /// Null when the goal sets no time.
        /// </summary>
        public TimeSpan? TimeOut { get; set; }
        public bool SendEmail { get; set; }
        public SlaGoalConditionsModel Conditions { get; set; }
    }

    /// <summary>
    /// One escalation of an SLA (see SlaModel.Escalations): when it fires, relative to the goal's
    /// deadline, and whom it goes to. EscalateToUsers holds user provider keys and the special
    /// values "%SOLVER%" and "%MANAGER%" (the ticket's solver and manager).
    /// </summary>
    public class SlaEscalationModel
    {
        private const string SolverValue = "%SOLVER%";
        private const string ManagerValue = "%MANAGER%";

        /// <summary>
        /// Null for an escalation not saved yet.
        /// </summary>
        public int? SlaEscalationId { get; set; }
        public ImmediatelyBeforeAfterEnum ImmediatelyBeforeAfter { get; set; }
        public TimeSpan TimeOut { get; set; }
        public List<string> EscalateToUsers { get; set; }

        /// <summary>
        /// The recipients that are users: every value that is not a special one.
        /// </summary>
        public IEnumerable<string> GetEscalationToNormalUserProviderKeys()
        {
            return (EscalateToUsers ?? new List<string>()).Where(x => x != SolverValue && x != ManagerValue).ToList();
        }

        /// <summary>
        /// Names of the special recipients, e.g. "(ticket solver)", as the escalation form lists them.
        /// </summary>
        public IEnumerable<string> GetEscalationToSpecialUserValues()
        {
            var users = EscalateToUsers ?? new List<string>();
            var ret = new List<string>();
            if (users.Contains(SolverValue))
            {
                ret.Add(string.Format("({0})", ModelResources.SlaModels.ticketSolver));
            }
            if (users.Contains(ManagerValue))
            {
                ret.Add(string.Format("({0})", ModelResources.SlaModels.ticketManager));
            }
            return ret;
        }
    }

    /// <summary>
    /// Conditions of an SLA goal: rows joined by AND (Conjunction) and rows joined by OR (Disjunction).
    /// </summary>
    public class SlaGoalConditionsModel
    {
        public List<SlaGoalFilterRow> Conjunction { get; set; }
        public List<SlaGoalFilterRow> Disjunction { get; set; }

        public SlaGoalConditionsModel()
        {
            Conjunction = new List<SlaGoalFilterRow>();
            Disjunction = new List<SlaGoalFilterRow>();
        }

        /// <summary>
        /// The conditions as HTML, e.g. "A and B and (C or D)"; empty when there are none.
        /// </summary>
        public string ConditionsReadableHtml
        {
            get
            {
                var and = " <span class=\"and\">" + ModelResources.PriorityModels.And + "</span> ";
                var or = " <span class=\"or\">" + ModelResources.PriorityModels.Or + "</span> ";
                var conjunction = (Conjunction ?? new List<SlaGoalFilterRow>()).Select(SlaGoalFilterRow2Text).ToList();
                var disjunction = (Disjunction ?? new List<SlaGoalFilterRow>()).Select(SlaGoalFilterRow2Text).ToList();

                var andPart = string.Join(and, conjunction);
                var orPart = string.Join(or, disjunction);
                if (conjunction.Count > 0 && disjunction.Count > 1)
                {
                    return andPart + and + "<span class=\"or\">(</span>" + orPart + "<span class=\"or\">)</span>";
                }
                if (conjunction.Count > 0 && disjunction.Count == 1)
                {
                    return andPart + and + orPart;
                }
                return conjunction.Count > 0 ? andPart : orPart;
            }
        }

        /// <summary>
        /// One condition as "column sign "value"" HTML; the value of a field with options shows the option's text.
        /// </summary>
        private static string SlaGoalFilterRow2Text(SlaGoalFilterRow filter)
        {
            var field = (SlaGoalConditionFieldEnum)filter.FilterColumn;
            string column = field == SlaGoalConditionFieldEnum.Priority && filter.Priority != null ? filter.Priority.Name
                : field == SlaGoalConditionFieldEnum.Category && filter.Category != null ? filter.Category.Name
                : Languages.GetText(field);
            string sign;
            switch ((SlaGoalConditionOperatorEnum)filter.FilterOperator)
            {
                case SlaGoalConditionOperatorEnum.Is:
                    sign = "=";
                    break;
                case SlaGoalConditionOperatorEnum.IsNot:
                    sign = "<>";
                    break;
                case SlaGoalConditionOperatorEnum.IsGreaterThan:
                case SlaGoalConditionOperatorEnum.IsAfter:
                    sign = ">";
                    break;
                case SlaGoalConditionOperatorEnum.IsLessThan:
                case SlaGoalConditionOperatorEnum.IsBefore:
                    sign = "<";
                    break;
                default:
                    sign = "UNKNOWN";
                    break;
            }
            var selected = filter.GetFilterFieldEnumValues().FirstOrDefault(x => x.Value == filter.FilterStringValue);
            string value = selected != null ? selected.Text : filter.FilterStringValue;

            return String.Format("<span class=\"operand\">{0}</span> {1} \"<span class=\"value\">{2}</span>\"", HttpUtility.HtmlEncode(column), HttpUtility.HtmlEncode(sign), HttpUtility.HtmlEncode(value));
        }
    }

    /// <summary>
    /// One condition row of an SLA goal; its fields, operators and values come from SlaDataSource.
    /// </summary>
    public class SlaGoalFilterRow : FilterRow
    {
        public override IEnumerable<SelectListItem> GetFilterFieldEnumValues()
        {
            return SlaDataSource.GetFieldValuesById((SlaGoalConditionFieldEnum)FilterColumn, Priority, Category);
        }

        public override IEnumerable<GroupedSelectListItem> GetFilterFields()
        {
            var user = MembershipR.GetUser();
            return SlaDataSource.GetFieldValues(FilterColumn, Priority, Category, user != null ? user.UserProviderKey : null);
        }

        public override IEnumerable<SelectListItem> GetFilterOperations()
        {
            return SlaDataSource.GetFieldOperatorValues(FilterColumn);
        }
    }
}
