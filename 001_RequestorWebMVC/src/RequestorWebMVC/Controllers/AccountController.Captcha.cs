using System.Web.Mvc;
using Requestor.Application.Core.Utils;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Account/GetCaptcha: the image of the program's own captcha (as the anonymous ticket form names it); its text
    /// is kept in TempData["AccountCaptcha"], where LogOn and SendPasswordPost compare the answer with it.
    /// </summary>
    public partial class AccountController
    {
        [AllowAnonymous]
        public FileResult GetCaptcha()
        {
            var captcha = new Captcha();
            TempData["AccountCaptcha"] = captcha.Text;
            return File(captcha.GetPng(), "image/png");
        }
    }
}
