/*
 * Serves the e-mail black list admin page: its grid rows, a dialog partial for one item, and ajax
 * create, update and delete actions over IEmailBlackListService. The grid data is one query,
 * narrowed by the grid's filters JSON and by the Type and Action selects, ordered by a dynamic
 * LINQ string, counted, then paged. Create and update pass on the service's Success and Message.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The e-mail black list (the administration menu links Index): its grid's rows and an item created,
    /// edited in its dialog (_EmailBlackListItem) and deleted, each answering the service's message. Used by
    /// 010's EmailBlackList views, over IEmailBlackListService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class EmailBlackListController : Controller
    {
        private readonly IEmailBlackListService _emailBlackListService;

        public EmailBlackListController(IEmailBlackListService emailBlackListService)
        {
            _emailBlackListService = emailBlackListService;
        }

        public ActionResult Index()
        {
            return View(new EmailBlackListModel());
        }

        public JsonResult EmailBlackListData(int page, int rows, string sidx, string sord, string filters, EmailBlackListItemTypeEnum? Type, EmailBlackListActionEnum? Action)
        {
            var query = _emailBlackListService.EmailBlackListItemsQuery();
            if (!string.IsNullOrEmpty(filters))
            {
                // JqGridFiltersHelper turns the filters JSON into a where condition on
                // EmailBlackListItem, applied before the Type and Action filters.
                query = query.Where(new JqGridFiltersHelper(filters).GetWhereCondition<EmailBlackListItem>());
            }
            if (Type.HasValue)
            {
                query = query.Where(w => w.Type == Type.Value);
            }
            if (Action.HasValue)
            {
                query = query.Where(w => w.Action == Action.Value);
            }
            // Builds a System.Linq.Dynamic.Core ordering string. An empty sidx sorts by Value, and
            // sord "desc" appends " descending", e.g. sidx "Type" with sord "desc" gives "Type
            // descending".
            query = query.OrderBy((string.IsNullOrEmpty(sidx) ? "Value" : sidx) + (sord == "desc" ? " descending" : ""));
            // The count is taken after filtering and before Skip/Take, so records is the number of
            // all matches; 21 matches at 10 rows give total 3.
            var count = query.Count();
            var result = query.Skip((page - 1) * rows).Take(rows).Select(s => new { s.Id, s.Value, s.Type, s.Action }).ToList();
            return Json(new
            {
                page,
                total = Math.Ceiling(Convert.ToDouble(count) / rows),
                records = count,
                rows = result
            }, JsonRequestBehavior.AllowGet);
        }

        public PartialViewResult EmailBlackListItemPartial(int id)
        {
            var item = _emailBlackListService.GetEmailBlackListItem(id);
            // The dialog model carries only Id, Value and Action.
            return PartialView("_EmailBlackListItem", new EmailBlackListItemModel { Id = item.Id, Value = item.Value, Action = item.Action });
        }

        [HttpPost]
        public JsonResult CreateEmailBlackListItem(EmailBlackListItemModel model)
        {
            var result = _emailBlackListService.AddBlackListItem(model.Value, model.Action);
            return Json(new { result.Success, result.Message });
        }

        [HttpPost]
        public JsonResult UpdateEmailBlackListItem(EmailBlackListItemModel model)
        {
            var result = _emailBlackListService.UpdateBlackListItem(model.Id, model.Value, model.Action);
            return Json(new { result.Success, result.Message });
        }

        [HttpPost]
        public JsonResult DeleteEmailBlackListItem(int id)
        {
            _emailBlackListService.DeleteBlackListItem(id);
            // Answers success with the deleted text once the service call returns, without
            // checking any result.
            return Json(new { Success = true, Message = GlobalResources.Global.SuccessfullyDeleted });
        }
    }
}
