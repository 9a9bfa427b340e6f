/*
 * Chooses error pages: Index feeds an optional message to the shared "Error" view, NotFound serves
 * "404" to GET only, and the other actions each render the view named after their action, with no
 * model.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    public class ErrorController : Controller
    {
        //
        // GET: /Error/
        public ActionResult Index(string message)
        {
            // A message becomes an Exception inside HandleErrorInfo with "?" given as controller
            // and action names; without one, the Error view gets no model.
            if (message != null)
                return View("Error", new HandleErrorInfo(new Exception(message), "?", "?"));
            else
                return View("Error");
        }

        [AcceptVerbs(HttpVerbs.Get)]
        public ActionResult NotFound()
        {
            return View("404"); // We render a "404" -> no model is passed to it, so don't pass one, just its name
        }

        public ActionResult ModuleDenied()
        {
            return View();
        }

        public ActionResult IpAddressDenied()
        {
            return View();
        }

        public ActionResult UserLockedOut()
        {
            return View();
        }


        public ActionResult UserNotApproved()
        {
            return View();
        }
    }
}
