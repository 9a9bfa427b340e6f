/*
 * Serves the internal notifications pages: Index lists them with the latest start first,
 * AddOrUpdate checks a posted form and adds or replaces a notification, and Delete removes one.
 * AddOrUpdate parses the start and end as UTC. It rejects a blank title, an unreadable start, an
 * unreadable non-empty end or an end before the start, showing a message and redirecting.
 * Otherwise it builds a new InternalNotification, which goes to Update when the posted Id is
 * positive and to Add when it is not. Every outcome returns to Index, with the message passed
 * through SharedStuff.ShowMessage.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The internal notifications (the administration menu links Index): the list, a notification added or edited
    /// (the fields of 010's _DialogInternalNotificationNewAndEdit: title, text, start, end, shown on the sign-in
    /// page, shared with everyone) and deleted, over IInternalNotificationService.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class InternalNotificationsController : Controller
    {
        private readonly IInternalNotificationService _internalNotificationService;

        public InternalNotificationsController(IInternalNotificationService internalNotificationService)
        {
            _internalNotificationService = internalNotificationService;
        }

        public ActionResult Index()
        {
            return View(new InternalNotificationModel { Notifications = _internalNotificationService.GetAll().OrderByDescending(o => o.FromUTC).ToList() });
        }

        [HttpPost, ValidateInput(false)]
        public ActionResult AddOrUpdate(AddOrUpdateInternalNotificationModel model)
        {
            DateTime start, end;
            // Dates are read with the invariant culture. AssumeUniversal treats a value without an
            // offset as UTC, and AdjustToUniversal returns UTC; for example, a time with a +02:00
            // offset is moved two hours back.
            var hasStart = DateTime.TryParse(model.Start, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out start);
            var hasEnd = DateTime.TryParse(model.End, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out end);
            // Start is required and End is optional: an empty End passes, while text in End that
            // does not parse is rejected.
            if (string.IsNullOrWhiteSpace(model.Title) || !hasStart || (!string.IsNullOrEmpty(model.End) && !hasEnd))
            {
                SharedStuff.ShowMessage(this, LocalResources.InternalNotifications.Index.PleaseEnterValidDate, MessageType.Error);
                return RedirectToAction("Index");
            }
            // An end equal to the start is allowed; only an end earlier than the start fails.
            if (hasEnd && end < start)
            {
                SharedStuff.ShowMessage(this, LocalResources.InternalNotifications.Index.DateFromMustBeGreaterThanDateUntil, MessageType.Error);
                return RedirectToAction("Index");
            }
            // A share type of 0 counts as shared with everyone, and the group, customer and user
            // lists start empty.
            var notification = new InternalNotification
            {
                Title = model.Title,
                Text = model.Text,
                FromUTC = start,
                ToUTC = hasEnd ? end : (DateTime?)null,
                ShowOnLoginPage = model.ShowOnLoginPage,
                ShareType = model.ShareType == 0 ? ViewGroupShareTypeEnum.ForEveryone : (ViewGroupShareTypeEnum)model.ShareType,
                OperatorGroups = new System.Collections.Generic.List<OperatorGroup>(),
                InternalGroups = new System.Collections.Generic.List<InternalGroup>(),
                Customers = new System.Collections.Generic.List<Customer>(),
                Users = new System.Collections.Generic.List<InternalNotificationUser>()
            };
            // A positive Id replaces that notification's values with these; zero or less adds a
            // new notification.
            if (model.Id > 0)
            {
                _internalNotificationService.Update(model.Id, notification);
            }
            else
            {
                _internalNotificationService.Add(notification);
            }
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Delete(int id)
        {
            _internalNotificationService.Delete(id);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted);
            return RedirectToAction("Index");
        }
    }
}
