/*
 * Manages predefined replies and their categories for administrators. Each reply can be limited to
 * chosen operator groups or offered to all operators. Index and the partial actions render lists
 * from IPredefinedReplyService. The JSON actions add, update, delete and reorder replies and
 * categories. The value -1 is a sentinel in several places: a new reply, no category, and all
 * operators.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers
{    
    [ExtendedAuthorize(Roles = "Administrator")]
    public class PredefinedReplyController : Controller
    {
        private readonly IPredefinedReplyService _predefinedReplyService;
        private readonly IOperatorGroupService _operatorGroupService;
        public PredefinedReplyController(IPredefinedReplyService predefinedReplyService , IOperatorGroupService operatorGroupService)
        {
            _predefinedReplyService = predefinedReplyService;
            _operatorGroupService = operatorGroupService;
        }
        public ActionResult Index()
        {
            MembershipR.GetUsersInRoles(new[] { RolesEnum.Operator, RolesEnum.Administrator });
            
            var predefinedReplyModel = new PredefinedReplyModels
            {
                PredefinedReplies = _predefinedReplyService.GetAll(),
                OperatorGroups = OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(_predefinedReplyService.GetPredefinedRepliesOperatorGroups())
            };
            return View(predefinedReplyModel);
        }

        public PartialViewResult PartialCategories()
        {
            return PartialView("_DialogTableCategory", _predefinedReplyService.GetAllCategories());
        }

        public PartialViewResult PartialTableOfCategories()
        {
            return PartialView("_TableCategory", _predefinedReplyService.GetAllCategories());
        }

        public PartialViewResult PartialCategoriesDialog()
        {
            var predefinedReplyCategories = _predefinedReplyService.GetAllCategories();
            // A "None" pseudo-category is added with Id -1 and Index -1, so after sorting by Index
            // it comes first. AddReplyOrUpdate reads Id -1 as no category.
            predefinedReplyCategories.Insert(0 , new PredefinedReplyCategory
            {
                Id = -1 , Name = ControllerResources.PredefinedReplyController.None , Index = -1
            });
            return PartialView("_TableCategoriesSelect", predefinedReplyCategories.OrderBy(or=> or.Index).ToList());
        }

        public PartialViewResult PartialReloadReplies()
        {
            return PartialView("_Table", _predefinedReplyService.GetAll());
        }


        [HttpPost]
        public JsonResult DeleteReply(int id)
        {            
            _predefinedReplyService.DeleteReply(id);
            return Json("Ok");
        }


        [HttpGet]
        public JsonResult GetReply(int id)
        {
            var reply = _predefinedReplyService.GetReply(id);            
            return Json(new
            {
                id = reply.Id ,
                all = reply.AllOperators,
                name = reply.Name,
                text = reply.Answer,
                category = reply.CategoryId,
                operatorGroups = reply.OperatorGroups.Select(sl=> sl.Id).ToList()
            } , JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public JsonResult AddReplyOrUpdate(AddPredefinedReplyModel values)
        {         
            var reply = new PredefinedReply();

            // Id -1 means a new reply. Any other id loads the stored reply so that it is changed
            // in place.
            if (values.Id != -1)
            {
                reply = _predefinedReplyService.GetReply(values.Id);
            }
            // A missing selection becomes an empty list, so the Select below yields no groups
            // instead of failing on null.
            if (values.SelectedOperatorGroups == null)
                values.SelectedOperatorGroups = new List<int>();

            reply.Name = values.Name;
            reply.Answer = values.Text;            
            // The "None" entry (-1) is stored as a null CategoryId.
            if (values.CategoryId == -1)
                reply.CategoryId = null;
            else
                reply.CategoryId = values.CategoryId;
            // All == -1 makes the reply available to all operators and removes any group
            // restrictions.
            if (values.All == -1)
            {
                reply.AllOperators = true;
                if (reply.OperatorGroups != null)
                {
                    reply.OperatorGroups.Clear();
                }
            }
            else
            {
                reply.AllOperators = false;
                if (reply.OperatorGroups != null)
                {
                    // Existing links are cleared before the list is replaced with the groups
                    // fetched by the posted ids.
                    reply.OperatorGroups.Clear();
                }
                reply.OperatorGroups = values.SelectedOperatorGroups.Select(x=> _operatorGroupService.Get(x)).ToList();
            }

            // The same -1 test picks between inserting a new reply and updating the loaded one.
            if(values.Id == -1) _predefinedReplyService.SaveReply(reply);
            else _predefinedReplyService.UpdateReply(reply);

            return Json("Ok");
        }
        [HttpPost]
        public JsonResult DeleteCategory(int id)
        {
            _predefinedReplyService.DeleteCategory(id);
            return Json(new
            {
                success = true
            });
        }


        [HttpPost]
        [ValidateInput(false)]
        public JsonResult SaveCategory(int id, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return Json(new
                {
                    success = false,
                    msg = "The Name is required."
                });
            }
            _predefinedReplyService.SaveCategory(id, name);
            return Json(new
            {
                success = true
            });
        }

        [HttpPost]        
        public JsonResult SortCategories(List<int> sortedIds)
        {
            // The posted ids arrive in their new display order, and the service applies that
            // order.
            _predefinedReplyService.SortCategories(sortedIds);
            return Json(new
            {
                success = true
            });
        }


        [HttpPost]
        [ValidateInput(false)]
        public JsonResult AddCategory(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
               return Json(new
                {
                    success = false,
                    msg = "The Name is required."
                });
            }
            _predefinedReplyService.AddCategory(name);
            return Json(new
            {
                success = true
            });
        }
    }
}
