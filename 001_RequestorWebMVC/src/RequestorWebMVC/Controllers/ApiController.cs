/*
 * Redirects the API index request to the Help controller's Index action, passing page "HelpPage".
 */
using RequestorWebMVC.Models.Attributes;
using System;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    public class ApiController : Controller
    {
        public ActionResult Index()
        {
            return RedirectToAction("Index", "Help", new { page = "HelpPage" });
        }
    }
}
