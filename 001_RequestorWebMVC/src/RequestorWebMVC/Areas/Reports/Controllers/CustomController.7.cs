using RequestorWebMVC.Models.Attributes;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]

    public partial class CustomController : Controller
    {
    }
}
