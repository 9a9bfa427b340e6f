/*
 * Keeps a list of IP address ranges and an on/off switch for that list, both edited by an
 * administrator. The form adds a range, the grid endpoint filters, sorts and pages the stored
 * ranges, and two actions delete one range or several. After any change to the ranges, SaveConfig
 * saves the static IpBlackListConfig.loadedConfig, loading it first when none is loaded.
 * SaveCheckbox sets the switch on that same shared object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The IP black list (the administration menu links Index): the list switched on and off, a range added from
    /// the page's form, the grid's rows, a range deleted from its row and several from the grid. The loaded
    /// IpBlackListConfig is saved after each change, which rebuilds its tree from the stored ranges. Used by
    /// 010's IpBlackList/Index, over IIpBlackListService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class IpBlackListController : Controller
    {
        private readonly IIpBlackListService _ipBlackListService;

        public IpBlackListController(IIpBlackListService ipBlackListService)
        {
            _ipBlackListService = ipBlackListService;
        }

        public ActionResult Index()
        {
            // When no configuration is loaded, the switch shows as off. The caller's own address
            // from Request.UserHostAddress is passed to the view with it.
            return View(new IpBlackListModel { TurnOn = IpBlackListConfig.loadedConfig?.TurnOn ?? false, CurrentIpAddress = Request.UserHostAddress });
        }

        [HttpPost]
        public ActionResult Index(IpBlackListModel model)
        {
            if (string.IsNullOrWhiteSpace(model.AddressRangeFrom))
            {
                SharedStuff.ShowMessage(this, "The IP address is required.", MessageType.Error);
                return RedirectToAction("Index");
            }
            _ipBlackListService.InsertAddressRange(new IpBlackList
            {
                AddressRangeFrom = model.AddressRangeFrom.Trim(),
                AddressRangeTo = string.IsNullOrWhiteSpace(model.AddressRangeTo) ? model.AddressRangeFrom.Trim() : model.AddressRangeTo.Trim()
            });
            // Runs after the insert, so the configuration is saved with the new range already
            // stored.
            SaveConfig();
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
            return RedirectToAction("Index");
        }

        /// <summary>
        /// Pages are 1-based. Both filters are substring matches on the stored text, and the count
        /// is taken after filtering but before paging. For example, 23 matches with rows 10 gives
        /// total 3, and page 3 skips 20 rows and returns 3.
        /// </summary>
        public JsonResult IpBlackListData(int page, int rows, string sidx, string sord, string AddressRangeFrom, string AddressRangeTo)
        {
            var query = _ipBlackListService.GetBlackList();
            if (!string.IsNullOrEmpty(AddressRangeFrom))
            {
                query = query.Where(w => w.AddressRangeFrom.Contains(AddressRangeFrom));
            }
            if (!string.IsNullOrEmpty(AddressRangeTo))
            {
                query = query.Where(w => w.AddressRangeTo.Contains(AddressRangeTo));
            }
            // With no sort column given, rows are sorted by AddressRangeFrom. Only sord "desc"
            // sorts descending; any other value sorts ascending.
            query = query.OrderBy((string.IsNullOrEmpty(sidx) ? "AddressRangeFrom" : sidx) + (sord == "desc" ? " descending" : ""));
            var count = query.Count();
            var result = query.Skip((page - 1) * rows).Take(rows).Select(s => new { s.Id, s.AddressRangeFrom, s.AddressRangeTo }).ToList();
            return Json(new
            {
                page,
                total = Math.Ceiling(Convert.ToDouble(count) / rows),
                records = count,
                rows = result
            }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult DeleteRange(int id)
        {
            // Deletes the range first and then saves the configuration, in the same order as the
            // insert.
            _ipBlackListService.DeleteAddressRange(id);
            SaveConfig();
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public JsonResult DeleteRanges(List<int> selectedIds)
        {
            // A null list, as when nothing is selected, deletes nothing. The configuration is
            // still saved and true is returned.
            foreach (var id in selectedIds ?? new List<int>())
            {
                _ipBlackListService.DeleteAddressRange(id);
            }
            SaveConfig();
            return Json(true);
        }

        [HttpPost]
        public JsonResult SaveCheckbox(bool value)
        {
            // Loads the configuration if needed, then sets the switch and answers the result of
            // Save, so the page learns whether storing it succeeded.
            if (IpBlackListConfig.loadedConfig == null)
            {
                IpBlackListConfig.Load();
            }
            IpBlackListConfig.loadedConfig.TurnOn = value;
            return Json(IpBlackListConfig.loadedConfig.Save());
        }

        /// <summary>
        /// Relies on Load to fill loadedConfig before Save is called on it.
        /// </summary>
        private static void SaveConfig()
        {
            if (IpBlackListConfig.loadedConfig == null)
            {
                IpBlackListConfig.Load();
            }
            IpBlackListConfig.loadedConfig.Save();
        }
    }
}
