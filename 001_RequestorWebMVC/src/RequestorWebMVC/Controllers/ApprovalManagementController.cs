/*
 * Lists the approvals sorted by name and deletes one on POST. The delete goes through the approval
 * service, is committed with the unit of work's SaveChanges, and then the list is shown again.
 */
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Approval management (the administration menu's entry): the approvals, each deleted from the
    /// list, through IApprovalService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class ApprovalManagementController : Controller
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IApprovalService _approvalService;

        public ApprovalManagementController(IUnitOfWork unitOfWork, IApprovalService approvalService)
        {
            _unitOfWork = unitOfWork;
            _approvalService = approvalService;
        }

        public ActionResult Index()
        {
            return View(_approvalService.GetAll().OrderBy(x => x.Name).ToList());
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            // SaveChanges on the injected unit of work follows the delete, before the redirect
            // reloads the list.
            _approvalService.DeleteApproval(id);
            _unitOfWork.SaveChanges();
            return RedirectToAction("Index");
        }
    }
}
