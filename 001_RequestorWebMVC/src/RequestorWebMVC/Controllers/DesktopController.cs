using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The signed-in user's desktop, where Account/LogOn sends the user, and the licence page the
    /// site layout sends a signed-in user to when the licence cannot be loaded or has run out.
    /// </summary>
    [ExtendedAuthorize]
    public class DesktopController : Controller
    {
        private readonly IDesktopService _desktopService;

        public DesktopController(IDesktopService desktopService)
        {
            _desktopService = desktopService;
        }

        public ActionResult Index()
        {
            var groups = _desktopService.GetDesktopGroups(MembershipR.GetUser().UserProviderKey);
            return View(new DesktopIndexModel
            {
                Groups = groups.Select((group, index) => new DesktopGroupModel
                {
                    DesktopGroup = group,
                    ShowUp = index > 0,
                    ShowDown = index < groups.Count - 1,
                    DesktopItems = group.Items.OrderBy(item => item.Index).Select(item => new DesktopItemModel { DesktopItem = item }).ToList()
                }).ToList()
            });
        }

        public ActionResult License()
        {
            // The licence as the layout loads it; the page shows why it can't be used.
            RequestorLicense.License license = null;
            try
            {
                license = RequestorLicense.License.LoadLicense();
            }
            catch (Exception ex)
            {
                ViewBag.LicenseError = ex.Message;
            }
            return View(license);
        }
    }
}
