/*
 * Serves the reports landing page, filling its model with the count returned by the report
 * service; access goes through both the ExtendedAuthorize and RequestorModuleAuthorize attributes
 * on the class.
 */
using Newtonsoft.Json;
using Requestor.Application.Core;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;

namespace RequestorWebMVC.Controllers
{
    [ExtendedAuthorize]
    [RequestorModuleAuthorize]
    public class ReportsController : Controller
    {
        IReportService _reportService;
        public ReportsController(IReportService reportService)
        {
            _reportService = reportService;
        }

        public ActionResult Index()
        {
            // The model carries only the report count; the view receives it without any further
            // lookup.
            var model = new ReportIndexModel()
            {
                MyReportsCount = _reportService.GetReportsCount()
            };
            return View(model);
        }
    }
}
