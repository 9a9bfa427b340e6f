/*
 * Serves a user's dashboards: the partial view that lays out a dashboard's widgets, the public
 * page reached by a dashboard's unique id, and the JSON calls that create that id, set its flag,
 * and add, move and remove widgets. Most actions look the caller up through MembershipR and pass
 * the caller's provider key to the dashboard service with each read or write. Show gives widgets
 * only their name, type and position. ReloadGraph and Public build widget data through FillModel.
 * GetUniqueId hands out the URL whose id Public reads back.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using RequestorWebMVC.Models;
using RequestorAppUser = Requestor.Application.Core.Users;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    public partial class DashboardController : Controller
    {
        /// <summary>
        /// Answers the dashboard's public link as JSON {id, url}. The url is BaseUrl +
        /// "/Dashboard/Public/" + id, the route of Public, so an id "abc" gives BaseUrl +
        /// "/Dashboard/Public/abc".
        /// </summary>
        public JsonResult GetUniqueId(int? id)
        {
            if(id.HasValue)
            {
                var user = RequestorAppUser.MembershipR.GetUser();
                var dashb = _dashboardService.Get(user.UserProviderKey, id.Value);
                if(dashb != null)
                {
                    // An id already stored is reused, so a link handed out before stays the same.
                    if(!string.IsNullOrEmpty(dashb.UniqueId))
                    {
                        return Json(
                            new
                            {
                                id = dashb.UniqueId,
                                url = RequestorConfig.loadedConfig.BaseUrl + "/Dashboard/Public/" + dashb.UniqueId
                            },
                            JsonRequestBehavior.AllowGet);
                    }
                    
                    // When no id is stored yet, SaveUniqueId stores one for this dashboard and
                    // returns it.
                    var uniqueId = _dashboardService.SaveUniqueId(id.Value, user.UserProviderKey);
                    return Json(
                        new
                        {
                            id = uniqueId,
                            url = RequestorConfig.loadedConfig.BaseUrl + "/Dashboard/Public/" + uniqueId
                        },
                        JsonRequestBehavior.AllowGet);
                }
            }

            // Without an id, or when the user's dashboard is not found, a string from
            // StringUtils.RandomString(DefaultTop) is answered in the same shape, and nothing is
            // stored for it.
            var response = StringUtils.RandomString(DefaultTop);
            return Json(
                new
                {
                    id = response,
                    url = RequestorConfig.loadedConfig.BaseUrl + "/Dashboard/Public/" + response
                },
                JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult SetDashboardUnique(int id, bool value)
        {
            var user = RequestorAppUser.MembershipR.GetUser();
            // The answer is true whatever the service did, unless it throws.
            _dashboardService.SetUnique(id, user.UserProviderKey, value);
            return Json(true);
        }

        public PartialViewResult Show(int id)
        {
            var user = RequestorAppUser.MembershipR.GetUser();

            var dashboard = _dashboardService.GetIncludeSharedDashboard(user.UserProviderKey, id);
            
            // IsMine is true only when the caller's provider key equals the dashboard's OwnerKey,
            // and the same value is copied to every item.
            var dashboardModel = new DashboardModel
            {
                Id = dashboard.Id,
                Name = dashboard.Name,
                Layout = dashboard.LayoutType,
                IsMine = dashboard.OwnerKey == user.UserProviderKey,
                Items = new List<DashboardItemModel>()
            };

            foreach (var item in dashboard.DashboardItems)
            {
                
                // Items get only identity and position with an empty NewTickets list; chart data
                // is built by FillModel, which ReloadGraph and Public call.
                var itemModel = new DashboardItemModel
                {
                    Id = item.Id,
                    Type = item.Type,
                    Name = item.Name,
                    IsMine = dashboard.OwnerKey == user.UserProviderKey,
                    PositionInCell = item.PositionInCell,
                    PositionInLayout = item.PositionInLayout,
                    NewTickets = new List<GraphRow>()
                };
                
                dashboardModel.Items.Add(itemModel);
            }
            
            return PartialView("~/Views/Dashboard/_Layout.cshtml", dashboardModel);
        }

        /// <summary>
        /// Open without signing in: the dashboard is found by its unique id alone, and each item is
        /// filled with its data at once with isPublic true, which makes IsMine false.
        /// </summary>
        [AllowAnonymous]
        public ActionResult Public(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                var dashboard = _dashboardService.Get(id);
                if (dashboard!=null)
                {
                    var dashboardModel = new DashboardModel
                    {
                        Id = dashboard.Id,
                        Name = dashboard.Name,
                        Layout = dashboard.LayoutType,
                        IsMine = false,
                        IsPublic = true,
                        Items = new List<DashboardItemModel>()
                    };

                    foreach (var item in dashboard.DashboardItems)
                    {
                        var itemModel = FillModel(item, true);
                        dashboardModel.Items.Add(itemModel);
                    }

                    return View(dashboardModel);
                }
            }

            // An empty or unknown id renders the same view with no model.
            return View();
        }

        [HttpPost]
        public JsonResult ChangePositions(List<int> ids,int positionInLayout)
        {
            var user = RequestorAppUser.MembershipR.GetUser();
            // The key is null when no user is signed in, and the service receives it as is.
            _dashboardService.SetPositions(ids, positionInLayout, user?.UserProviderKey);
            return Json(true);
        }

        [HttpPost]
        public JsonResult RemoveItem(int id)
        {
            var user = RequestorAppUser.MembershipR.GetUser();
            _dashboardService.DeleteItem(id, user?.UserProviderKey);
            return Json(true);
        }

        /// <summary>
        /// Open to anonymous callers, so access is checked here rather than by an attribute.
        /// </summary>
        [AllowAnonymous]
        public PartialViewResult ReloadGraph(int id)
        {
            var dashboardItem = _dashboardService.GetItem(id);
            var user = RequestorAppUser.MembershipR.GetUser();

            // As the dashboard's own pages: shared by its unique id, or seen by the signed-in user.
            if (dashboardItem == null
                || ((string.IsNullOrEmpty(dashboardItem.Dashboard.UniqueId) || _dashboardService.Get(dashboardItem.Dashboard.UniqueId) == null)
                    && (user == null || _dashboardService.GetIncludeSharedDashboard(user.UserProviderKey, dashboardItem.DashboardId) == null)))
            {
                // A missing item and one the caller may not see both give 404, so the two cases
                // look the same.
                throw new HttpException(404, "Not found");
            }
            
            var itemModel = FillModel(dashboardItem, false);
            
            return PartialView("_Graph", itemModel);
        }

        [HttpPost]
        public PartialViewResult GetGraph(int dashboardId, int type, int positionInLayout, int positionInCell)
        {
            // The new widget is named by the localized text of its type number cast to
            // DashboardItemEnum.
            var name = Languages.GetText((DashboardItemEnum) type);

            var user = RequestorAppUser.MembershipR.GetUser();
            
            var dashboardItem = _dashboardService.AddItem(dashboardId, type, positionInLayout, positionInCell, name, user?.UserProviderKey);
            
            // The partial gets no chart data, and IsMine is set to true without an owner check, as
            // the caller has just added the item.
            var itemModel = new DashboardItemModel
            {
                Name = dashboardItem.Name,
                Id = dashboardItem.Id,
                Type = dashboardItem.Type,
                PositionInCell = dashboardItem.PositionInCell,
                PositionInLayout = dashboardItem.PositionInLayout,
                IsMine = true
            };
            
            return PartialView("_DashboardItem", itemModel);
        }
    }
}
