using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Views;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One condition row of a report filter, over the ticket view rule fields; its fields, operators
    /// and values come from ViewRuleDataSource.
    /// </summary>
    public class ViewFilterRow : FilterRow
    {
        public override IEnumerable<SelectListItem> GetFilterFieldEnumValues()
        {
            // FilterColumn is read as a ViewRuleFieldEnum value. The values offered also depend on
            // the row's custom field, custom form field, SLA, priority, category and portal.
            return ViewRuleDataSource.GetRuleValuesByField((ViewRuleFieldEnum)FilterColumn, CustomField, CustomFormField, Sla, Priority, Category, Portal);
        }

        public override IEnumerable<GroupedSelectListItem> GetFilterFields()
        {
            // With no signed-in user, a null provider key is passed on instead of failing.
            var user = MembershipR.GetUser();
            return ViewRuleDataSource.GetRuleFieldValues(FilterColumn, CustomField, CustomFormField, Sla, Priority, Category, Portal, user != null ? user.UserProviderKey : null);
        }

        public override IEnumerable<SelectListItem> GetFilterOperations()
        {
            return ViewRuleDataSource.GetRuleOperatorValues((ViewRuleFieldEnum)FilterColumn, CustomField, CustomFormField);
        }
    }
}
