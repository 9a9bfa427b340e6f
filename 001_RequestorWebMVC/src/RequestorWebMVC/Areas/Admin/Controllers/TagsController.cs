/*
 * Administrators list, create, rename, recolor and remove tags of one type through JSON actions
 * that call ITagService directly, while operators may also check names, assign tags and search
 * them. The grid and Select2 actions both page a query from AllTagsQueryable with 1-based page
 * numbers, so page 2 with 10 rows skips 10 and takes 10.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Linq.Dynamic.Core;


namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// Operators pass this class-level check, but most actions narrow it to administrators;
    /// CheckTag, ManageTags and TagsForSelect2Ajax stay open to both roles.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator,Administrator")]
    public class TagsController : Controller
    {
        private readonly ITagService _ticketTagService;

        public TagsController(ITagService ticketTagService)
        {
            _ticketTagService = ticketTagService;
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public ActionResult Index()
        {
            return View();
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult TagData(int page, int rows, string sidx, string sord, TagTypeEnum? type)
        {
            // A request without a type lists Ticket tags.
            if (!type.HasValue)
            {
                type = TagTypeEnum.Ticket;
            }
            // The sort is a Dynamic LINQ string, so sidx must name a TagModelData property; any
            // sord other than "asc", including null, sorts descending.
            var ticketTags = _ticketTagService.AllTagsQueryable(type)
                .Select(sl => new TagModelData()
                {
                    Id = sl.Id,
                    Name = sl.Name,
                    Static = sl.Static,
                    TicketCount = sl.Tickets.Count,
                    CustomerCount = sl.Customers.Count,
                    UserCount = sl.Users.Count,
                    BackgroundColor = sl.BackgroundColor,
                    Type = sl.Type
                })
                .OrderBy(sidx + (sord != "asc" ? " descending" : ""))
                .Skip((page - 1) * rows)
                .Take(rows);
            // Total pages is the tag count divided by rows, rounded up: 25 tags at 10 rows gives
            // 3. The count is queried separately from the paged rows.
            return Json(new
            {
                page,
                total = Math.Ceiling(_ticketTagService.AllTagsQueryable(type).Count() / Convert.ToSingle(rows)),
                records = _ticketTagService.AllTagsQueryable(type).Count(),
                rows = ticketTags
            }, JsonRequestBehavior.AllowGet);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult NewTag(string name, string color, TagTypeEnum type)
        {
            // An existing name of the same type makes the action return false without creating
            // anything.
            if (_ticketTagService.TagNameExists(name, type))
            {
                return Json(false);
            }
            _ticketTagService.CreateTag(name, color, type, true);
            return Json(true);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult Delete(int id)
        {
            _ticketTagService.DeleteTag(id);
            return Json(true, JsonRequestBehavior.AllowGet);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult ChangeStatic(int id, bool value)
        {
            // The acting user's provider key goes with the change; ChangeColor uses the overload
            // taking a string instead of a bool.
            _ticketTagService.UpdateTag(id, value, MembershipR.GetUser().UserProviderKey);
            return Json(true);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult ChangeName(int id, string value)
        {
            _ticketTagService.ChangeName(id, value);
            return Json(true);
        }

        [ExtendedAuthorize(Roles = "Administrator")]
        public JsonResult ChangeColor(int id, string value)
        {
            _ticketTagService.UpdateTag(id, value, MembershipR.GetUser().UserProviderKey);
            return Json(true);
        }

        public JsonResult CheckTag(string text, TagTypeEnum type)
        {
            // The text is lowercased before the lookup, so a null text throws here.
            return Json(_ticketTagService.TagNameExists(text.ToLower(), type));
        }

        public JsonResult ManageTags(List<string> tags, int? id, string userProviderKey, TagTypeEnum type)
        {
            // Either the entity id or the user provider key identifies the target, together with
            // the tag names and the acting user's key.
            _ticketTagService.SetTagsTo(id, userProviderKey, tags, MembershipR.GetUser().UserProviderKey, type);
            return Json(true);
        }

        [ValidateInput(false)]
        public JsonResult TagsForSelect2Ajax(string term, int pageSize, int pageNum, TagTypeEnum type)
        {
            var query = _ticketTagService.AllTagsQueryable(type);

            if (!string.IsNullOrEmpty(term))
            {
                // The term is matched as a substring of the stored lowercased name.
                query = query.Where(tg => tg.NameLower.Contains(term));
            }

            var total = query.Count();

            // Ordering by Name before Skip keeps the pages consistent between requests.
            var dbEntityCollection = query.OrderBy(or => or.Name)
                .Skip(pageSize * (pageNum - 1))
                .Take(pageSize);

            // The page is loaded into memory before projecting, and each result's id is the
            // lowercased name, so selections refer to tags by that name.
            var selectCollection = dbEntityCollection.AsEnumerable().Select(x => new Select2Result
            {
                id = x.NameLower,
                text = x.Name,
                color = x.BackgroundColor,
                textcolor = x.TextColor,
                bordercolor = x.BorderColor
            });

            var selectPagedResult = new Select2PagedResult
            {
                PageNum = pageNum,
                PageSize = pageSize,
                Total = total,
                Results = selectCollection.ToList()
            };

            return Json(selectPagedResult);
        }
    }
}
