/*
 * Extends MVC's SelectListItem with a group key, a group name and extra HTML attributes;
 * HtmlAttributes stays null unless set.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace Requestor.Application.Interfaces
{
    public class GroupedSelectListItem : SelectListItem
    {
        public string GroupKey { get; set; }
        public string GroupName { get; set; }
        public List<HtmlAttribute> HtmlAttributes { get; set; }
    }
}
