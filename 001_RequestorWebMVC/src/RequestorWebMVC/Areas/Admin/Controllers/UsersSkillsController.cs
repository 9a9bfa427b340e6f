/*
 * Manages skills and which operators hold them. The two grid endpoints load skills or operators
 * into memory, then sort and page them there. The skill dialog creates a skill or edits one along
 * with its whole set of users. The per-user dialog adds, removes and reorders one user's skills.
 * User names and keys come from MembershipR, and skills and assignments come from IUserService.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Roles;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The skills page (Index.cshtml), its skill dialog (_SkillDialog) and the user's skills dialog
    /// (_UsersSkills, as Account/PartialUserSkills builds it).
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class UsersSkillsController : Controller
    {
        private readonly IUserService _userService;

        public UsersSkillsController(IUserService userService)
        {
            _userService = userService;
        }

        public ActionResult Index()
        {
            return View(new SkillsModel() { AnySkill = _userService.GetAllSkillsAsQueryable().Any() });
        }

        public JsonResult SkillData(int page, int rows, string sidx, string sord)
        {
            // The sort column is ignored and rows are always sorted by name. Any sord other than
            // "asc", including null, sorts descending. For example, 11 skills with rows 5 gives
            // ceil(2.2) = 3 pages.
            var skills = _userService.GetAllSkillsAsQueryable().OrderBy(or => or.Index).ToList();
            var ordered = sord != "asc" ? skills.OrderByDescending(or => or.Name) : skills.OrderBy(or => or.Name);
            var data = ordered
                .Skip((page - 1) * rows)
                .Take(rows)
                .Select(sl => new
                {
                    sl.Id,
                    sl.Name,
                    Operators = string.Join(", ", MembershipR.GetUsersByUserProviderKeys(sl.UserSkills.Select(us => us.UserId).ToList()).Select(us => us.FullName))
                })
                .ToList();

            return Json(new
            {
                page,
                total = Math.Ceiling(skills.Count / Convert.ToSingle(rows)),
                records = skills.Count,
                rows = data
            });
        }

        public JsonResult OperatorData(int page, int rows, string sidx, string sord)
        {
            // Only users in the Operator role are listed, sorted by full name with the same
            // asc/descending rule as the skill grid.
            var operators = MembershipR.GetUsersInRole(RolesEnum.Operator);
            var ordered = sord != "asc" ? operators.OrderByDescending(or => or.FullName) : operators.OrderBy(or => or.FullName);
            // Every assignment is loaded once and ordered by its Index, so each operator's Skills
            // list comes out in that user's own order.
            var userSkills = _userService.GetAllSkillsAsQueryable().SelectMany(sl => sl.UserSkills).OrderBy(or => or.Index).ToList();
            var data = ordered
                .Skip((page - 1) * rows)
                .Take(rows)
                .Select(sl => new
                {
                    Id = sl.UserProviderKey,
                    sl.FullName,
                    Skills = userSkills.Where(wh => wh.UserId == sl.UserProviderKey).Select(us => new { Id = us.SkillId, us.Skill.Name }).ToList()
                })
                .ToList();

            return Json(new
            {
                page,
                total = Math.Ceiling(operators.Count / Convert.ToSingle(rows)),
                records = operators.Count,
                rows = data
            });
        }

        public PartialViewResult NewSkill()
        {
            // A new skill starts with an empty user list, and AddOrEditSkill treats it as a create
            // because it has no id.
            return PartialView("_SkillDialog", new SkillModel() { UserProviderKeys = new List<string>() });
        }

        public PartialViewResult EditSkill(int id)
        {
            var skill = _userService.GetSkill(id);

            return PartialView("_SkillDialog", new SkillModel()
            {
                Id = skill.Id,
                Name = skill.Name,
                Description = skill.Description,
                UserProviderKeys = skill.UserSkills.Select(sl => sl.UserId).ToList()
            });
        }

        [HttpPost]
        public JsonResult AddOrEditSkill(int? id, string name, string description, List<string> userProviderKeys)
        {
            // An id means an edit that sets the skill's users to the posted set. Without an id, a
            // new skill is created. A null list, as when no user is ticked, is passed as empty.
            if (id.HasValue)
            {
                _userService.UpdateSkillAndSetUsersToSkill(id.Value, name, description, userProviderKeys ?? new List<string>());
            }
            else
            {
                _userService.CreateSkillAndAddUsersToSkill(name, description, userProviderKeys ?? new List<string>());
            }

            return Json(true);
        }

        public ActionResult DeleteSkill(int id)
        {
            // Deletes the skill and reloads the Index page.
            _userService.DeleteSkill(id);

            return RedirectToAction("Index");
        }

        public PartialViewResult EditUsersSkill(string id)
        {
            var allSkills = _userService.GetAllSkillsAsQueryable()
                .OrderBy(or => or.Index)
                .ToList();

            // Skills holds every skill, and those the user already has are disabled, so the same
            // skill cannot be offered twice. MySkills holds the user's own skills in their Index
            // order.
            var model = new UsersSkillModel()
            {
                LoggedUser = MembershipR.GetUser(),
                User = MembershipR.GetUserByUserProviderKey(id, false),
                UserProviderKey = id,
                Skills = allSkills
                    .Select(sl => new SelectListItem() { Disabled = sl.UserSkills.Any(an => an.UserId == id), Value = sl.Id.ToString(), Text = sl.Name })
                    .ToList(),
                MySkills = allSkills
                    .SelectMany(sl => sl.UserSkills)
                    .Where(wh => wh.UserId == id)
                    .OrderBy(or => or.Index)
                    .Select(sl => new SelectListItem() { Value = sl.SkillId.ToString(), Text = sl.Skill.Name })
                    .ToList()
            };

            return PartialView("_UsersSkills", model);
        }

        [HttpPost]
        public PartialViewResult AddSkillToUser(string userProviderKey, int id)
        {
            // The row partial is built from the skill the service returns, so the dialog can
            // append it without reloading.
            var skill = _userService.AddUserToSkill(userProviderKey, id);

            return PartialView("_UsersSkill", new SelectListItem() { Value = skill.Id.ToString(), Text = skill.Name });
        }

        [HttpPost]
        public JsonResult DeleteUserSkill(string userProviderKey, int id)
        {
            _userService.DeleteUserSkill(userProviderKey, id);

            return Json(true);
        }

        [HttpPost]
        public JsonResult SetUsersSkillsPosition(string userProviderKey, List<int> ids)
        {
            // The ids arrive in their new order, and that order is handed to the service as the
            // user's skill positions.
            _userService.ChangeUsersSkillsPosition(userProviderKey, ids);

            return Json(true);
        }
    }
}
