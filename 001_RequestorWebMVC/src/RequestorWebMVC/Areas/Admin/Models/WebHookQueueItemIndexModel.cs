/*
 * Supplies the webhook queue index page with two dropdown lists, automations and states, and
 * nothing else.
 */
using ModelResources;
using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class WebHookQueueItemIndexModel
    {
        #region props        

        public List<SelectListItem> Automations { get; set; }

        public List<SelectListItem> States { get; set; }

        #endregion props
    }    
}
