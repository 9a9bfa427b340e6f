using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// Filter of the survey evaluation: a date range ("from-to" in the user's time zone) and the
    /// services; an empty service value stands for tickets without a service.
    /// </summary>
    public class SurveyEvalutaionBaseModel
    {
        public int Id { get; set; }

        public string Timespan { get; set; }

        public List<int?> SelectedServices { get; set; }

        public List<SelectListItem> Services { get; set; } = new List<SelectListItem>();
    }
}
