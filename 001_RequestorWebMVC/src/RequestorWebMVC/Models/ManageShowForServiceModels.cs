using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// The page that chooses the service or the category (and its item) whose form layout is
    /// edited, and the list of a category's items.
    /// </summary>
    public class ManageShowForServiceModels
    {
        public List<ServiceTreeDropDownListItem> Services { get; set; }
        public List<SelectListItem> Categories { get; set; }
        public List<CategoryItem> CategoryItems { get; set; }
        public int? SelectedService { get; set; }
        public int? SelectedCategory { get; set; }
    }
}
