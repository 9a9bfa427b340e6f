/*
 * Holds the admin-area view data for one automation event action, and for the templates its
 * settings are grouped into. AutomationEventActionModel is the broad form model. It carries the
 * chosen action, its text, subject, colour, URL, priority, category and selected values, the
 * webhook credentials and request options, and the dropdown of available actions. The three
 * template classes each hold one subset of those settings: a webhook call, an email, or a note.
 * AutomationLogModel only carries a list of automations as select items.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class AutomationEventActionModel
    {
        /// <summary>
        /// ActionList, Area, priority, ActionValueType and category are public fields rather than
        /// properties. The default MVC model binder only sets properties, so it does not fill these
        /// from posted form values, and code has to assign them.
        /// </summary>
        public List<GroupedSelectListItem> ActionList;
        public AutomationEventAreaTypeEnum Area;


        public AutomationEventActionEnum AutomationEventAction { get; set; }
        public string TextValue { get; set; }
        public string SubjectValue { get; set; }
        public string ColorValue { get; set; }
        public string UrlValue { get; set; }
        public int? PriorityId { get; set; }
        public int? CategoryId { get; set; }
        public int? RequestContentType { get; set; }
        public int? RequestFormatMethod { get; set; }

        public bool EverybodyCanSee { get; set; }
        public Priority priority;
        public AutomationEventActionValueTypeEnum ActionValueType;
        public int? PriorityImpactValue { get; set; }
        public int? PriorityUrgencyValue { get; set; }

        public Category category;
        public List<int> SelectedMultipleValues { get; set; }
        public int? SelectedValue { get; set; }
        public string UserProviderKey { get; set; }

        public List<string> Emails { get; set; }
        public int Id { get; set; }
        public int Index { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Authentication { get; set; }
        /// <summary>
        /// The user is not cached. Each read calls MembershipR.GetUser() again, so the value is
        /// whatever that call returns at the time of reading.
        /// </summary>
        public MembershipUserR LoggedUser { get { return MembershipR.GetUser(); } }
        public bool DenyIfApi { get; set; }
    }

    public class AutomationEventWebhookTemplate
    {
        public string NamePostfix { get; set; }
        public string Content { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Authentication { get; set; }
        public string Url { get; set; }
        public int? FormMethod { get; set; }
        public int? ContentType { get; set; }
        public AutomationEventAreaTypeEnum Area { get; set; }
        public bool DenyIfApi { get; set; }
    }

    public class AutomationEventEmailTemplate
    {
        public string Text { get; set; }
        public string Subject { get; set; }
        public List<string> Emails { get; set; }
    }

    public class AutomationEventAddNoteTemplate
    {
        public string UserProviderKey { get; set; }
        public bool EverybodyCanSee { get; set; }
        public string Text { get; set; }
        public string Color { get; set; }
    }
	
	public class AutomationLogModel {
        public List<System.Web.Mvc.SelectListItem> Automations { get; set; }
    }
}
