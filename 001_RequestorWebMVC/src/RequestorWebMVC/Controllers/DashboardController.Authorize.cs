namespace RequestorWebMVC.Controllers
{
    using System.Web.Mvc;
    using RequestorWebMVC.Models;
    using Requestor.Domain.Repository;
    using Requestor.Application.Core.Users;
    using Requestor.Application.Interfaces;
    using Requestor.Domain.Model.Entities;
    using Requestor.Infrastructure.Repository.EF;
    using System.Data.Entity;
    using RequestorWebMVC.Models.Attributes;
    using Requestor.Domain.Model;
    using System.Linq.Expressions;
    using Newtonsoft.Json;

    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public partial class DashboardController : Controller
    {

    }
}
