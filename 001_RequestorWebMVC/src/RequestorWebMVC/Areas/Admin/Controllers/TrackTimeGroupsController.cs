/*
 * Serves the admin screens for track-time groups, with every read and write going through the
 * injected ITrackTimeGroupService. A grid page is rendered empty by Index and filled through the
 * TrackTimeGroupsData JSON endpoint, which sorts, filters, counts and pages the service's
 * queryable. New and Edit follow the same pattern: a GET renders NewOrEditTrackTimeGroupModel, and
 * the POST copies it into a fresh TrackTimeGroup entity, then redirects on success or re-renders
 * the submitted model when validation fails. Archived and Delete act on a single id.
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// ExtendedAuthorize with Roles "Administrator" is applied at class level, so it covers every
    /// action below.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class TrackTimeGroupsController : Controller
    {
        private readonly ITrackTimeGroupService _trackTimeGroupService;

        public TrackTimeGroupsController(ITrackTimeGroupService trackTimeGroupService)
        {
            _trackTimeGroupService = trackTimeGroupService;
        }

        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// page is 1-based and rows is the page size. sidx names the sort property, and sord
        /// selects the direction. Name and IsArchived are optional filters that are skipped when
        /// empty or null.
        /// </summary>
        public JsonResult TrackTimeGroupsData(int page, int rows, string sidx, string sord, string Name, bool? IsArchived)
        {
            var trackTimeGroupsQueryable = _trackTimeGroupService.TrackTimeGroupsQueryable();
            // The sort is built as a Dynamic LINQ string. For example, sidx "Name" with sord
            // "desc" gives "Name descending". Any sord other than exactly "asc" sorts descending.
            trackTimeGroupsQueryable = trackTimeGroupsQueryable.OrderBy(sidx + (sord == "asc" ? "" : " descending"));
            if (!string.IsNullOrEmpty(Name))
            {
                // A substring match, so Name "dev" keeps both "Dev team" and "Webdev" wherever the
                // query provider compares case-insensitively.
                trackTimeGroupsQueryable = trackTimeGroupsQueryable.Where(wh => wh.Name.Contains(Name));
            }
            if (IsArchived.HasValue)
            {
                trackTimeGroupsQueryable = trackTimeGroupsQueryable.Where(wh => wh.IsArchived == IsArchived);
            }
            // Counted after filtering but before paging, so records and total describe all matches
            // and not just this page.
            var count = trackTimeGroupsQueryable.Count();
            // With page 3 and rows 10, this skips 20 rows and takes 10.
            var result = trackTimeGroupsQueryable.Skip((page - 1) * rows).Take(rows);
            // The first projection runs in the query, including the per-group TrackTimeRecords
            // count. ToList then materialises it, and the second Select only reshapes the rows in
            // memory.
            var sel = result.Select(s => new
            {
                s.Id,
                s.Name,
                s.IsArchived,
                s.Color,
                NumberOfTrackTimes = s.TrackTimeRecords.Count
            }).ToList().Select(c => new
            {
                c.Id,
                c.Name,
                c.Color,
                c.IsArchived,
                c.NumberOfTrackTimes
            });
            // total is the page count: 25 records with rows 10 gives ceiling(2.5) = 3. AllowGet
            // lets this JSON be returned to GET requests.
            return Json(new
            {
                page,
                total = Math.Ceiling(Convert.ToDouble(count) / rows),
                records = count,
                rows = sel
            }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult New()
        {
            return View(new NewOrEditTrackTimeGroupModel());
        }

        [HttpPost]
        public ActionResult New(NewOrEditTrackTimeGroupModel model)
        {
            // When validation fails, nothing is created and the form is shown again with the
            // user's input.
            if (ModelState.IsValid)
            {
                _trackTimeGroupService.Create(new TrackTimeGroup
                {
                    Name = model.Name,
                    Color = model.Color,
                    Code = model.Code,
                    Description = model.Description,
                    IsArchived = model.IsArchived,
                });

                return RedirectToAction("Index");
            }
            return View(model);
        }

        public ActionResult Edit(int id)
        {
            var project = _trackTimeGroupService.Get(id);
            // An unknown id shows an error message and sends the user back to the list instead of
            // opening an empty form.
            if (project == null)
            {
                SharedStuff.ShowMessage(this, ControllerResources.Administration.TrackTimeGroupsController.ProjectDoesNotExist, MessageType.Error);
                return RedirectToAction("Index");
            }
            return View(new NewOrEditTrackTimeGroupModel
            {
                Id = id,
                Name = project.Name,
                Color = project.Color,
                Code = project.Code,
                Description = project.Description,
                IsArchived = project.IsArchived,
            });
        }

        [HttpPost]
        public ActionResult Edit(NewOrEditTrackTimeGroupModel model)
        {
            if (ModelState.IsValid)
            {
                // A new entity carrying the posted Id is handed to the service. The service
                // decides how it is matched to and applied over the stored record.
                _trackTimeGroupService.Edit(new TrackTimeGroup
                {
                    Id = model.Id,
                    Code = model.Code,
                    Color = model.Color,
                    Name = model.Name,
                    Description = model.Description,
                    IsArchived = model.IsArchived,
                });

                return RedirectToAction("Index");
            }
            return View(model);
        }

        /// <summary>
        /// The JSON result is always true; only the service call changes anything. Json without
        /// AllowGet answers non-GET requests only.
        /// </summary>
        public JsonResult Archived(int id, bool archived)
        {
            _trackTimeGroupService.SetArchived(id, archived);
            return Json(true);
        }

        public ActionResult Delete(int id)
        {
            // The confirmation message is shown after the service call returns.
            _trackTimeGroupService.Delete(id);
            SharedStuff.ShowMessage(this, ControllerResources.Administration.TrackTimeGroupsController.ProjectWasDeleted);
            return RedirectToAction("Index");
        }
    }
}
