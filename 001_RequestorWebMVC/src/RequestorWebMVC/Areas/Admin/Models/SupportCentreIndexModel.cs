/*
 * Carries a single Enable flag for the support centre admin index page.
 */
using ModelResources;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SupportCentreIndexModel
    {
        #region props

        public bool Enable { get; set; }

        #endregion
    }
}
