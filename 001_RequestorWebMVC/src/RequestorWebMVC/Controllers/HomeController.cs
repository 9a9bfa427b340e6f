using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The site's root (the default route's controller), where Account/LogOff sends the browser: a signed-in
    /// user's desktop, otherwise the sign-in page.
    /// </summary>
    public class HomeController : Controller
    {
        [AllowAnonymous]
        public ActionResult Index()
        {
            if (Request.IsAuthenticated)
            {
                return RedirectToAction("Index", "Desktop");
            }
            return RedirectToAction("LogOnDefault", "SupportCentre");
        }
    }
}
