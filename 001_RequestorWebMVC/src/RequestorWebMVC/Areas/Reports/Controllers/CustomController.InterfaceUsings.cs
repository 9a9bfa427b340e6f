using System.Web;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models;
using LinqKit;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    public partial class CustomController : Controller
    {
    }
}
