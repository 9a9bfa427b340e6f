/*
 * Admin-only MVC controller for listing, creating, editing and deleting notification email
 * filters. Create and edit share one flow: CheckModel parses the free-text domain list and records
 * validation errors, and if ModelState is still valid a NotificationEmailFilter entity is built
 * from the posted selections and handed to the service together with the selected mailbox ids.
 * When validation fails, FillModel rebuilds the mailbox options before the form is shown again.
 * The edit GET maps a stored filter's mailboxes, emails, resources and domains back into the same
 * model shape the POST actions read.
 */
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    [ExtendedAuthorize(Roles = "Administrator")]
    public class NotificationEmailFilterController : Controller
    {
        readonly IServiceService _serviceService;
        readonly INotificationEmailFilterService _notificationEmailFilterService;

        public NotificationEmailFilterController(IServiceService serviceService, INotificationEmailFilterService notificationEmailFilterService)
        {
            _serviceService = serviceService;
            _notificationEmailFilterService = notificationEmailFilterService;
        }

        public ActionResult Index()
        {
            // The view receives the service's entities directly rather than a view model.
            return View(_notificationEmailFilterService.GetAll());
        }

        public ActionResult New()
        {
            NotificationEmailFilterModel model = new NotificationEmailFilterModel();
            // The mailbox list is not posted back with the form, so FillModel must repopulate it
            // wherever the view is rendered, including after a failed POST.
            FillModel(model);

            return View(model);
        }

        [HttpPost]
        public ActionResult New(NotificationEmailFilterModel model)
        {
            // Runs before ModelState.IsValid so its errors can block the insert; the parsed
            // domains it returns become the filter's domain rows.
            CheckModel(model, out List<string> emailDomains);

            if (ModelState.IsValid)
            {
                // Mailboxes are not set on the entity but passed separately as ids. With no
                // resources selected, SelectedNotificationResources is null and the ?. leaves the
                // resource list null. Each selected int is cast to NotificationResourceEnum.
                _notificationEmailFilterService.Insert(new NotificationEmailFilter()
                {
                    Name = model.Name,
                    NotificationEmailFilterNotificationResources = model.SelectedNotificationResources?.Select(sl => new NotificationEmailFilterNotificationResource() { Resource = (NotificationResourceEnum)sl }).ToList(),
                    NotificationEmailFilterEmails = model.SelectedEmails.Select(sl => new NotificationEmailFilterEmail() { Email = sl }).ToList(),
                    NotificationEmailFilterEmailDomains = emailDomains.Select(x => new NotificationEmailFilterEmailDomain() { Domain = x }).ToList(),
                }, model.SelectedMailboxes);

                SharedStuff.ShowMessage(this, ControllerResources.Admin.NotificationEmailFilterController.NotificationEmailFilterWasCreated, MessageType.Success);

                return RedirectToAction("Index");
            }

            FillModel(model);

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            NotificationEmailFilter notificationEmailFilter = _notificationEmailFilterService.Get(id);

            NotificationEmailFilterModel model = new NotificationEmailFilterModel();
            FillModel(model);
            
            model.Id = id;
            model.Name = notificationEmailFilter.Name;

            // Only mailbox ids are needed, since FillModel's select items use the id as their
            // value.
            model.SelectedMailboxes = notificationEmailFilter.Mailboxes.Select(sl => sl.Id).ToList();

            // The stored emails are both the offered options and the selected ones, so the form
            // starts with every saved address ticked.
            model.Emails = model.SelectedEmails = notificationEmailFilter.NotificationEmailFilterEmails.Select(sl => sl.Email).ToList();
            
            model.SelectedNotificationResources = notificationEmailFilter.NotificationEmailFilterNotificationResources.Select(sl => (int)sl.Resource).ToList();

            // Domains are rebuilt as one sorted, comma-separated string such as "a.com, b.org",
            // the text form CheckModel parses on the next POST.
            model.Domains = string.Join(", ", notificationEmailFilter.NotificationEmailFilterEmailDomains.OrderBy(x => x.Domain).Select(x => x.Domain));

            return View(model);
        }

        [HttpPost]
        public ActionResult Edit(NotificationEmailFilterModel model)
        {
            CheckModel(model, out List<string> emailDomains);
            if (ModelState.IsValid)
            {
                _notificationEmailFilterService.Edit(new NotificationEmailFilter()
                {
                    Id = model.Id,
                    Name = model.Name,
                    NotificationEmailFilterNotificationResources = model.SelectedNotificationResources?.Select(sl => new NotificationEmailFilterNotificationResource() { Resource = (NotificationResourceEnum)sl }).ToList(),
                    NotificationEmailFilterEmails = model.SelectedEmails.Select(sl => new NotificationEmailFilterEmail() { Email = sl }).ToList(),
                    NotificationEmailFilterEmailDomains = emailDomains.Select(x => new NotificationEmailFilterEmailDomain() { Domain = x }).ToList(),
                }, model.SelectedMailboxes);

                SharedStuff.ShowMessage(this, ControllerResources.Admin.NotificationEmailFilterController.NotificationEmailFilterWasUpdated, MessageType.Success);

                // After a successful edit the user returns to the same filter's edit page rather
                // than the list.
                return RedirectToAction("Edit", new { id = model.Id });
            }

            FillModel(model);

            return View(model);
        }

        /// <summary>
        /// A filter needs at least one email or one parsed domain: no selected emails and an empty
        /// domain field add an error on SelectedEmails. A parse failure adds a separate error on
        /// Domains, so both errors can appear together.
        /// </summary>
        void CheckModel(NotificationEmailFilterModel model, out List<string> emailDomains)
        {
            emailDomains = StringUtils.ParseEmailDomains(model.Domains, out bool err);

            if (!(model.SelectedEmails.Any() || emailDomains.Any()))
            {
                ModelState.AddModelError(nameof(model.SelectedEmails), ControllerResources.Admin.NotificationEmailFilterController.YouMustSelectAtLeastOneEmail);
            }

            if (err)
            {
                ModelState.AddModelError(nameof(model.Domains), ControllerResources.Admin.NotificationEmailFilterController.EmailDomainsError);
            }
        }

        /// <summary>
        /// Deletion is accepted only as a POST carrying an anti-forgery token.
        /// </summary>
        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            _notificationEmailFilterService.Delete(id);

            return RedirectToAction("Index");
        }

        void FillModel(NotificationEmailFilterModel model)
        {
            // Each option shows "server <login>" and carries the mailbox id as its value, which is
            // what binds into SelectedMailboxes.
            model.Mailboxes = _serviceService
                .GetServiceMailboxes()
                .Select(sl => new SelectListItem()
                {
                    Text = $"{sl.ServerAddress} <{sl.Login}>",
                    Value = sl.Id.ToString()
                })
                .ToList();
        }
    }
}
