/*
 * Serves the administration page for queued webhook items. Index fills the automation and state
 * drop-downs. DataForGrid filters the service's queryable by those values and by a URL fragment,
 * then sorts, pages and returns the rows as JSON, with times shown in the current user's time
 * zone. Delete removes one item and returns to Index with a message.
 * SetWebHookQueueItemsHistoryDays writes the number of days sent items are kept to the shared
 * loaded configuration and saves it.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The queue of webhooks the automations send (010's WebHookQueueItems/Index): its grid's rows, a queued item
    /// deleted from its row's link, and the days the sent items are kept, over
    /// IWebHookQueueItemService, as AutomationEvents keeps its log's days.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class WebHookQueueItemsController : Controller
    {
        private readonly IWebHookQueueItemService _webHookQueueItemService;
        private readonly IAutomationEventService _automationEventService;

        public WebHookQueueItemsController(IWebHookQueueItemService webHookQueueItemService, IAutomationEventService automationEventService)
        {
            _webHookQueueItemService = webHookQueueItemService;
            _automationEventService = automationEventService;
        }

        public ActionResult Index()
        {
            // Each state option's value is the enum's number, not its name, so posting it back
            // binds to the State parameter of DataForGrid.
            return View(new WebHookQueueItemIndexModel
            {
                Automations = _automationEventService.GetAll().Select(s => new SelectListItem { Value = s.Id.ToString(), Text = s.Name }).ToList(),
                States = Enum.GetValues(typeof(WebHookQueueItemStateEnum)).Cast<WebHookQueueItemStateEnum>().Select(s => new SelectListItem { Value = ((int)s).ToString(), Text = s.ToString() }).ToList()
            });
        }

        /// <summary>
        /// Every filter given is combined with the others as AND; a null or empty filter adds no
        /// condition. Page is 1-based.
        /// </summary>
        public JsonResult DataForGrid(int page, int rows, string sidx, string sord, int? AutomationEvent, string Url, WebHookQueueItemStateEnum? State)
        {
            var query = _webHookQueueItemService.WebHookQueueItemQueryable();
            if (AutomationEvent.HasValue)
            {
                query = query.Where(w => w.AutomationEventId == AutomationEvent.Value);
            }
            if (!string.IsNullOrEmpty(Url))
            {
                query = query.Where(w => w.Url.Contains(Url));
            }
            if (State.HasValue)
            {
                query = query.Where(w => w.State == State.Value);
            }
            // A column of the page that the item has no field for sorts as the default.
            query = query.OrderBy((sidx == "AutomationEvent" || typeof(WebHookQueueItem).GetProperty(sidx ?? "") == null ? "CreatedUtc" : sidx) + (sord == "asc" ? "" : " descending"));
            // The count is taken after filtering but before paging, so records and total describe
            // all matches. For example, 45 matches at 20 rows per page give a total of ceil(2.25)
            // = 3 pages, and page 3 skips 40 rows and takes 5.
            var count = query.Count();
            // The first projection runs in the query. ToList then loads the rows, and the time
            // zone conversion and ToString run in memory on the loaded rows.
            var timeZone = MembershipR.GetUser().TimeZone;
            // The scheduler sends an item once, so an item with LastSentUtc was sent one time.
            var result = query.Skip((page - 1) * rows).Take(rows)
                .Select(s => new { s.Id, s.CreatedUtc, s.AutomationEventId, AutomationEvent = s.AutomationEvent.Name, s.Url, s.State, s.LastSentUtc }).ToList()
                .Select(s => new
                {
                    s.Id, s.CreatedUtc, CreateDate = TimeZoneInfo.ConvertTimeFromUtc(s.CreatedUtc, timeZone).ToString(), s.AutomationEventId, s.AutomationEvent, s.Url,
                    s.State, StateAsString = s.State.ToString(), s.LastSentUtc, SendAttemptsCount = s.LastSentUtc.HasValue ? 1 : 0,
                    LastSent = s.LastSentUtc.HasValue ? TimeZoneInfo.ConvertTimeFromUtc(s.LastSentUtc.Value, timeZone).ToString() : null
                }).ToList();
            return Json(new
            {
                page,
                total = Math.Ceiling(Convert.ToDouble(count) / rows),
                records = count,
                rows = result
            }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult Delete(int id)
        {
            _webHookQueueItemService.Delete(id);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Always answers true. The value goes into the configuration object shared by the whole
        /// application, so it takes effect for every user once saved.
        /// </summary>
        [HttpPost]
        public JsonResult SetWebHookQueueItemsHistoryDays(int days)
        {
            RequestorConfig.loadedConfig.ClearLogsSettings.WebHookQueueItemsHistoryDays = days;
            RequestorConfig.loadedConfig.Save(false);
            return Json(true);
        }
    }
}
