using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Dialog model for creating (Id null) or editing a view: its name, colour and the group it
    /// belongs to, picked from Groups.
    /// </summary>
    public class NewOrUpdateViewModel
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public int GroupId { get; set; }
        public List<SelectListItem> Groups { get; set; }
    }
}
