using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Track-time records (the module the menu, the administration and the ticket page's time box
    /// reach): the records the user may see, newest first, through ITrackTimeRecordService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Operator")]
    [RequestorModuleAuthorize]
    public class TrackTimeRecordsController : Controller
    {
        private readonly ITrackTimeRecordService _trackTimeRecordService;

        public TrackTimeRecordsController(ITrackTimeRecordService trackTimeRecordService)
        {
            _trackTimeRecordService = trackTimeRecordService;
        }

        /// <summary>
        /// The records the user may see (of a ticket when ticketId is given), newest first.
        /// </summary>
        public ActionResult Index(int? ticketId)
        {
            var user = MembershipR.GetUser();
            var records = _trackTimeRecordService.TrackTimeRecordsWhereRight(user.UserProviderKey, null, null, ticketId, null, null, null, null, null, null, false)
                .OrderByDescending(x => x.CreatedUTC).Take(500).ToList();
            return View(records);
        }
    }
}
