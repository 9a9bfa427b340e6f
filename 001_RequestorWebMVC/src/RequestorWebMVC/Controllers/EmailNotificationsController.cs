/*
 * Serves the administrator pages for notification templates. Index lists every value of
 * NotificationResourceEnum with the UnbreakableByUser flag of its stored record. Edit shows or
 * saves one template's subject and body for a language and, optionally, a service or mailbox. Both
 * Edit actions pass their model through Fill, which adds the service tree, the mailbox list and
 * the services and mailboxes that already have their own templates. The POST saves through
 * InsertOrUpdateEmailNotification, commits through the unit of work and redirects back to Edit.
 * Two JSON actions feed the page's script: one returns a stored template, the other the default
 * text from the resources.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The notification templates (the administration menu and Administration/Emails link Index): the list of
    /// notifications, and a notification's subject and body edited per language, service or mailbox (010's
    /// EmailNotifications/Edit, which also loads a stored template or the default one by script), over
    /// IEmailNotificationService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class EmailNotificationsController : Controller
    {
        private readonly IEmailNotificationService _emailNotificationService;
        private readonly IServiceService _serviceService;
        private readonly IServiceMailboxRepository _serviceMailboxRepository;
        private readonly IUnitOfWork _unitOfWork;

        public EmailNotificationsController(IEmailNotificationService emailNotificationService, IServiceService serviceService, IServiceMailboxRepository serviceMailboxRepository, IUnitOfWork unitOfWork)
        {
            _emailNotificationService = emailNotificationService;
            _serviceService = serviceService;
            _serviceMailboxRepository = serviceMailboxRepository;
            _unitOfWork = unitOfWork;
        }

        public ActionResult Index(EmailNotificationTabEnum? tab)
        {
            // Maps each stored notification to its UnbreakableByUser flag; ToDictionary throws if
            // two stored records share one NotificationResource.
            var stored = _emailNotificationService.GetAll().ToDictionary(k => k.NotificationResource, v => v.UnbreakableByUser);
            // Every enum value gets an entry, so a notification with no stored record still
            // appears, with false.
            return View(new EmailNotificationsModel
            {
                Tab = tab,
                CanNotChange = new NotificationResourceEnum[0],
                Notifications = Enum.GetValues(typeof(NotificationResourceEnum)).Cast<NotificationResourceEnum>()
                    .ToDictionary(k => k, v => stored.ContainsKey(v) && stored[v])
            });
        }

        public ActionResult Edit(NotificationResourceEnum type, EmailNotificationTabEnum tab = EmailNotificationTabEnum.Ticket, LanguageEnum? language = null)
        {
            var notification = _emailNotificationService.GetOrGetNew(type);
            // DependsOn is carried into the model so the page knows whether templates are kept per
            // service, per mailbox or not at all.
            var model = new EmailNotificationEditModel { Type = type, Tab = tab, DependsOn = notification.DependsOn };
            // Without a language in the query, model.Language keeps the default the model type
            // gives it.
            if (language.HasValue)
            {
                model.Language = language.Value;
            }
            // This language may have no template; the null-conditional reads then leave Subject
            // and Body null.
            var template = NotificationCore.GetLanguageResource(notification, model.Language);
            model.Subject = template?.Subject;
            model.Body = template?.Body;
            return View(Fill(model, notification));
        }

        /// <summary>
        /// ValidateInput(false) lets the posted body contain HTML markup, which request validation
        /// would otherwise reject.
        /// </summary>
        [HttpPost, ValidateInput(false)]
        public ActionResult Edit(EmailNotificationEditModel model, EmailNotificationTabEnum tab = EmailNotificationTabEnum.Ticket)
        {
            model.Tab = tab;
            // Fill rebuilds the lists and the changed-template sets, so the form can be drawn
            // again with the posted values.
            if (!ModelState.IsValid)
            {
                return View(Fill(model, _emailNotificationService.GetOrGetNew(model.Type)));
            }
            // A zero or negative id from the form becomes null, meaning no service or mailbox; for
            // example, ServiceId 0 stores a template that is not tied to any service.
            _emailNotificationService.InsertOrUpdateEmailNotification(model.Type, model.Language, model.DependsOn,
                model.MailboxId > 0 ? model.MailboxId : null, model.ServiceId > 0 ? model.ServiceId : null, model.Subject, model.Body);
            // Commits the work of the service call through the shared unit of work.
            _unitOfWork.SaveChanges();
            SharedStuff.ShowMessage(this, LocalResources.EmailNotifications.Index.EmailNotificationSaved, MessageType.Success);
            // Redirecting after the post keeps a page refresh from resubmitting the form, and it
            // reopens the same type, tab and language.
            return RedirectToAction("Edit", new { type = model.Type, tab, language = model.Language });
        }

        /// <summary>
        /// The stored template of a notification for a language and, when it depends on one, a service or mailbox
        /// (the names the Edit page's script posts).
        /// </summary>
        public JsonResult LoadEmailNotification(NotificationResourceEnum name, LanguageEnum lang, int? serviceId, int? serviceMailboxId, EmailNotificationDependsOnEnum? dependsOn)
        {
            // The second Where picks the scope. ServiceMailbox matches that mailbox id and Service
            // matches that service id. Anything else, a null dependsOn included, matches the
            // general template, which has neither id set.
            var template = _emailNotificationService.EmailNotificationLanguagesQueryable()
                .Where(w => w.NotificationResource == name && w.Language == lang)
                .Where(w => dependsOn == EmailNotificationDependsOnEnum.ServiceMailbox ? w.ServiceMailboxId == serviceMailboxId
                    : dependsOn == EmailNotificationDependsOnEnum.Service ? w.ServiceId == serviceId : w.ServiceId == null && w.ServiceMailboxId == null)
                .FirstOrDefault();
            // A missing template comes back as an empty subject and body, and AllowGet lets the
            // script fetch this with a GET request.
            return Json(new { Subject = template?.Subject ?? "", Body = template?.Body ?? "" }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// A notification's default subject and body for a language, as the installation seeds them.
        /// </summary>
        [HttpPost]
        public JsonResult LoadDefaultEmailNotification(NotificationResourceEnum name, LanguageEnum lang)
        {
            // The enum name is used as a culture name, so each LanguageEnum value must spell a
            // name that CreateSpecificCulture accepts.
            var culture = CultureInfo.CreateSpecificCulture(lang.ToString());
            // Each resource key is the notification name followed by Body or Subject.
            var body = Languages.GetText("EmailNotificationsResource", name + "Body", culture);
            // When the configuration sends notifications as HTML, the plain-text default is
            // converted so the editor receives HTML.
            if (RequestorConfig.loadedConfig.EmailNotificationsInHtml)
            {
                body = EmailStringUtils.PlainText2Html(body);
            }
            return Json(new { Subject = Languages.GetText("EmailNotificationsResource", name + "Subject", culture), Body = body });
        }

        /// <summary>
        /// Sets the parts of the edit model that come from the database rather than from the
        /// request, and returns the same model instance.
        /// </summary>
        private EmailNotificationEditModel Fill(EmailNotificationEditModel model, Requestor.Domain.Model.Entities.EmailNotification notification)
        {
            model.Title = model.Type.ToString();
            model.Services = _serviceService.GetServiceTreeForDDL();
            model.Mailboxes = _serviceMailboxRepository.Query().ToList()
                .Select(s => new ExtendedSelectListItem { Value = s.Id.ToString(), Text = s.EmailAddressFrom ?? s.Login }).ToList();
            // A notification with no loaded language records is treated as having none.
            var templates = notification.EmailNotificationLanguages ?? new List<Requestor.Domain.Model.Entities.EmailNotificationLanguage>();
            // Distinct lists each service once, even when it has templates in several languages.
            model.ChangedServices = templates.Where(w => w.Service != null).Select(s => s.Service).Distinct().ToList();
            model.ChangedServiceMailboxes = templates.Where(w => w.ServiceMailbox != null).Select(s => s.ServiceMailbox).Distinct().ToList();
            model.ShowService = model.ShowServiceMailbox = true;
            model.ShowTicketConstants = true;
            return model;
        }
    }
}
