using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    /// <summary>
    /// The service editor: the tree of departments and services (Index, linked from the administration menu), a
    /// department or a service created under a department and its basics edited (Edit, linked from the user and
    /// operator group services pages), and the operator groups of the services (OperatorGroups, linked from the
    /// operator groups page, with the partials its filters post). Written from those callers over IServiceService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class ServicesController : Controller
    {
        private readonly IServiceService _serviceService;
        private readonly IServiceRepository _serviceRepository;
        private readonly IUnitOfWork _unitOfWork;

        public ServicesController(IServiceService serviceService, IServiceRepository serviceRepository, IUnitOfWork unitOfWork)
        {
            _serviceService = serviceService;
            _serviceRepository = serviceRepository;
            _unitOfWork = unitOfWork;
        }

        public ActionResult Index()
        {
            var services = _serviceService.ServiceQuery().Where(w => !w.Deleted).OrderBy(o => o.Name).ToList();
            ViewBag.RootDepartment = _serviceService.GetRootDepartment();
            return View(services);
        }

        public ActionResult New(int parentId, bool isDepartment = false)
        {
            return View("Edit", new ServiceModel { ParentId = parentId, IsDepartment = isDepartment, InheritsFromDepartment = !isDepartment, RootDepartment = _serviceService.GetRootDepartment() });
        }

        public ActionResult Edit(int id)
        {
            var service = _serviceService.Get(id);
            if (service == null || service.Deleted)
            {
                return HttpNotFound();
            }
            return View(new ServiceModel
            {
                Id = service.Id,
                ParentId = service.ParentId,
                IsDepartment = service.IsDepartment,
                InheritsFromDepartment = service.InheritsFromDepartment,
                Name = service.Name,
                Description = service.Description,
                Disabled = service.Disabled,
                RootDepartment = _serviceService.GetRootDepartment()
            });
        }

        /// <summary>
        /// A new one (Id 0) is created under its department by IServiceService.Create; an existing one gets its
        /// name, description, department, inheritance and state.
        /// </summary>
        [HttpPost]
        public ActionResult Edit(ServiceModel model)
        {
            if (string.IsNullOrWhiteSpace(model.Name))
            {
                ModelState.AddModelError("Name", "The name is required.");
            }
            var parent = model.ParentId.HasValue ? _serviceService.Get(model.ParentId) : null;
            if (model.ParentId.HasValue && (parent == null || !parent.IsDepartment))
            {
                ModelState.AddModelError("ParentId", "A department is required.");
            }
            if (!ModelState.IsValid)
            {
                model.RootDepartment = _serviceService.GetRootDepartment();
                return View(model);
            }
            if (model.Id == 0)
            {
                var created = _serviceService.Create(MembershipR.GetUser()?.UserProviderKey, model.ParentId, model.IsDepartment, model.InheritsFromDepartment, model.Disabled, model.Name, model.Description);
                SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
                return RedirectToAction("Edit", new { id = created.Id });
            }
            var service = _serviceRepository.Get(model.Id);
            if (service == null)
            {
                return HttpNotFound();
            }
            service.Name = model.Name;
            service.Description = model.Description;
            service.Disabled = model.Disabled;
            service.InheritsFromDepartment = model.InheritsFromDepartment;
            if (service.ParentId.HasValue)
            {
                service.ParentId = model.ParentId;
            }
            _serviceRepository.Update(service);
            _unitOfWork.SaveChanges();
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
            return RedirectToAction("Edit", new { id = service.Id });
        }

        public ActionResult OperatorGroups(string operatorType)
        {
            var model = new OperatorGroupsServicesModel();
            model.ComputeOperatorGroupsServicesRows();
            return View(model);
        }

        [HttpPost]
        public PartialViewResult OperatorGroupsServicesPartial(OperatorGroupsServicesModel model)
        {
            model.ComputeOperatorGroupsServicesRows();
            return PartialView("_OperatorGroupsServices", model);
        }

        [HttpPost]
        public PartialViewResult UsersServicesPartial(UsersServicesModel model)
        {
            model.ComputeUsersServicesRows();
            return PartialView("_UsersServices", model);
        }
    }
}
