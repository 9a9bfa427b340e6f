using Requestor.Application.Security;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;
using System.Web.Mvc;
using Requestor.Application.Core;
using Requestor.Domain.Repository;
using Requestor.Domain.Model.Enumerations;
using System.Data.SqlClient;

namespace RequestorWebMVC.Areas.Reports.Controllers
{
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public partial class CustomController : Controller
    {
    }
}
