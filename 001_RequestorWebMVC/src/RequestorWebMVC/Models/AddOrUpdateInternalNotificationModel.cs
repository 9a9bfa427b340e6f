/*
 * Carries the form data for adding or editing an internal notification. Option lists fill the
 * group, user and customer pickers, and the Selected lists carry back what was picked. The
 * schedule is held as separate date strings and time values, plus Start and End strings.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models
{
    public class AddOrUpdateInternalNotificationModel
    {
        /// <summary>
        /// The option lists are what the pickers offer. The matching Selected lists hold the picked
        /// ids: ints for groups and customers, strings for users.
        /// </summary>
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> InternalGroups { get; set; }
        public List<SelectListItem> Users { get; set; }
        public List<ExtendedSelectListItem> Customers { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public bool ShowOnLoginPage { get; set; }
        public string Text { get; set; }
        public int ShareType { get; set; }
        public List<int> SelectedInternalGroups { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }
        public List<int> SelectedCustomers { get; set; }
        public List<string> SelectedUsers { get; set; }
        /// <summary>
        /// Each date is a string and its time a separate DateTime, so any combining into one moment
        /// is left to the code that reads the model.
        /// </summary>
        public string StartDate { get; set; }
        public DateTime StartTime { get; set; }
        public string EndDate { get; set; }
        public DateTime EndTime { get; set; }
        public string Start { get; set; }
        public string End { get; set; }
    }
}
