/*
 * Carries the category select-list items a product index view shows.
 */
using System.Collections.Generic;
using System.Web;

namespace RequestorWebMVC.Models {
    public class IndexProductModel {
        public List<System.Web.Mvc.SelectListItem> Categories { get; set; }
    }
}
