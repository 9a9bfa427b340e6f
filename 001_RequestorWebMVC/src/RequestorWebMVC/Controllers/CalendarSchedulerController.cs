using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The scheduler's calendars (the administration menu and the layout link Index): the calendars the user sees
    /// (010's _CalendarSchedulersTable), one added by name and one deleted. Written from those callers over
    /// ICalendarSchedulerService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator")]
    public class CalendarSchedulerController : Controller
    {
        private readonly ICalendarSchedulerService _calendarSchedulerService;

        public CalendarSchedulerController(ICalendarSchedulerService calendarSchedulerService)
        {
            _calendarSchedulerService = calendarSchedulerService;
        }

        public ActionResult Index()
        {
            var user = MembershipR.GetUser();
            var model = _calendarSchedulerService.GetCalendarSchedulers(user.UserProviderKey).ToList()
                .Select(s => new CalendarSchedulerViewModel { Id = s.Id, Name = s.Name, Color = s.Color, OthersCanAddNewEvent = s.OthersCanAddNewEvent, IsMine = s.UserProviderKey == user.UserProviderKey || user.IsAdministrator })
                .OrderBy(o => o.Name).ToList();
            return View(model);
        }

        [HttpPost]
        public ActionResult Add(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || _calendarSchedulerService.ExistCalendarScheduler(name))
            {
                SharedStuff.ShowMessage(this, GlobalResources.Global.Error, MessageType.Error);
                return RedirectToAction("Index");
            }
            _calendarSchedulerService.AddCalendarScheduler(name);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            var user = MembershipR.GetUser();
            _calendarSchedulerService.DeleteCalendarScheduler(id, user.UserProviderKey, user.IsAdministrator);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted);
            return RedirectToAction("Index");
        }
    }
}
