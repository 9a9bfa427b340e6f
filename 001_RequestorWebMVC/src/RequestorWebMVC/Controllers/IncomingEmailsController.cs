/*
 * Manages the mailboxes that incoming mail is read from. Index and Diagnostics list them by sender
 * address. New and Edit create or change one, Delete removes one, SetDefaultMailbox marks one as
 * the default, and Events shows their event log. New and Edit bind only the fields named in
 * EditedFields; when binding fails they show the form again after SetLists refills the service and
 * SMTP server drop-downs. The diagnostics rows get their figures from GetMailboxDiagnosticsData,
 * which signs in to one mailbox over IMAP or POP3 and reports message counts, a state and the time
 * taken.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Web.Mvc;
using Rebex.Net;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The service mailboxes (IMAP, POP3, EWS) whose messages timer2 turns into tickets: list,
    /// create, edit, delete, the default mailbox, their event log and a diagnostics page that
    /// counts the messages waiting in each.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class IncomingEmailsController : Controller
    {
        // The fields of a mailbox that its form edits.
        private static readonly string[] EditedFields = { "ServiceId", "Active", "EmailServerType", "ServerAddress", "Port", "Ssl", "IntervalInMinutes", "Login", "Password",
            "EmailAddressFrom", "FriendlyNameFrom", "AddFooterText", "AddHistory", "NoNewTickets", "NoNewAccounts", "PreferPlainText", "ShieldTheRequestor",
            "PrepareReplyAllRecipients", "TicketType", "LeaveEmailsOnServer", "SmtpServerId" };

        private readonly IServiceService _serviceService;
        private readonly ISmtpServerService _smtpServerService;

        public IncomingEmailsController(IServiceService serviceService, ISmtpServerService smtpServerService)
        {
            _serviceService = serviceService;
            _smtpServerService = smtpServerService;
        }

        public ActionResult Index()
        {
            var model = new ServiceMailboxesList
            {
                ServiceMailboxes = _serviceService.GetServiceMailboxes().OrderBy(x => x.EmailAddressFrom).ToList()
            };
            return View(model);
        }

        /// <summary>
        /// The form starts as an active IMAP mailbox on port 143, the plain IMAP port, with an
        /// interval of one minute.
        /// </summary>
        public ActionResult New()
        {
            SetLists();
            return View(new ServiceMailbox
            {
                Active = true,
                EmailServerType = EmailServerTypeEnum.IMAP,
                Port = 143,
                IntervalInMinutes = 1,
                AddHistory = ServiceMailboxMessageHistoryEnum.DoNotAddHistory,
                TicketType = TicketTypeEnum.EndUserTicket
            });
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult New(FormCollection form)
        {
            var serviceMailbox = new ServiceMailbox();
            // Only the names in EditedFields are bound, so properties such as Id are never taken
            // from the request. The form argument only gives this POST a signature that differs
            // from the GET.
            if (TryUpdateModel(serviceMailbox, EditedFields))
            {
                _serviceService.InsertServiceMailbox(serviceMailbox);
                SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
                return RedirectToAction("Index");
            }
            // SetLists runs again because ViewBag does not outlive the request that filled it.
            SetLists();
            return View(serviceMailbox);
        }

        public ActionResult Edit(int id)
        {
            var serviceMailbox = _serviceService.GetServiceMailbox(id);
            if (serviceMailbox == null)
                return HttpNotFound();
            SetLists();
            return View(serviceMailbox);
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Edit(int id, FormCollection form)
        {
            // The stored mailbox is loaded first, so the posted values are applied over it and
            // fields outside EditedFields keep their stored values.
            var serviceMailbox = _serviceService.GetServiceMailbox(id);
            if (serviceMailbox == null)
                return HttpNotFound();
            if (TryUpdateModel(serviceMailbox, EditedFields))
            {
                _serviceService.UpdateServiceMailbox(serviceMailbox);
                SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
                // After a save the browser returns to the same mailbox's edit page.
                return RedirectToAction("Edit", new { id });
            }
            SetLists();
            return View(serviceMailbox);
        }

        public ActionResult Delete(int id)
        {
            _serviceService.DeleteServiceMailbox(id);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted, MessageType.Success);
            return RedirectToAction("Index");
        }

        [HttpPost]
        public JsonResult SetDefaultMailbox(int serviceMailboxId)
        {
            _serviceService.SetDefaultMailbox(serviceMailboxId);
            // The script only ever receives true; a failure in the service surfaces as an error
            // response instead.
            return Json(true);
        }

        /// <summary>
        /// The newest events of every mailbox, or of one.
        /// </summary>
        public ActionResult Events(int? id)
        {
            var events = _serviceService.GetServiceMailboxEvents();
            // The optional id narrows the log to one mailbox before any ordering is applied.
            if (id.HasValue)
                events = events.Where(x => x.ServiceMailboxId == id.Value);
            // At most the 500 newest events, by creation time, are loaded.
            return View(events.OrderByDescending(x => x.CreatedUTC).Take(500).ToList());
        }

        public ActionResult Diagnostics()
        {
            // The rows carry no counts yet; GetMailboxDiagnosticsData supplies them for one
            // mailbox at a time.
            var model = _serviceService.GetServiceMailboxes().OrderBy(x => x.EmailAddressFrom).Select(x => new MailboxDiagnosticsModel
            {
                Id = x.Id,
                EmailAddress = x.EmailAddressFrom,
                EmailServerType = x.EmailServerType
            }).ToList();
            return View(model);
        }

        /// <summary>
        /// Signs in to the mailbox and counts its messages and its unread ones (POP3 keeps no
        /// read flags: every message on the server counts as unread). State is "OK" or the error.
        /// </summary>
        public JsonResult GetMailboxDiagnosticsData(int id)
        {
            // An unknown id gives null here. The first dereference inside the try then throws, and
            // the catch turns the exception into the state text.
            var serviceMailbox = _serviceService.GetServiceMailbox(id);
            // The stopwatch starts before connecting, so LoadTime covers connecting, signing in
            // and counting, or the time until a failure.
            var stopwatch = Stopwatch.StartNew();
            int messages = 0, unreadMessages = 0;
            string state = "OK";
            try
            {
                // With SSL on, ports 143 and 110 (the plain IMAP and POP3 ports) use Explicit
                // mode, and any other port uses Implicit. For example, IMAP with SSL on port 993
                // is Implicit, while on 143 it is Explicit.
                var sslMode = !serviceMailbox.Ssl ? SslMode.None : (serviceMailbox.Port == 143 || serviceMailbox.Port == 110 ? SslMode.Explicit : SslMode.Implicit);
                switch (serviceMailbox.EmailServerType)
                {
                    case EmailServerTypeEnum.IMAP:
                        using (var imap = new Imap())
                        {
                            imap.Connect(serviceMailbox.ServerAddress, serviceMailbox.Port, sslMode);
                            imap.Login(serviceMailbox.Login, serviceMailbox.Password, ImapAuthentication.Auto);
                            // The Inbox is opened read-only, so counting leaves the messages'
                            // flags unchanged.
                            imap.SelectFolder("Inbox", true);
                            messages = imap.GetMessageList(ImapListFields.UniqueId).Count;
                            // The unread count comes from a server-side search for messages
                            // without the read flag.
                            unreadMessages = imap.Search(ImapListFields.UniqueId, new[] { ImapSearchParameter.Unread }).Count;
                            imap.Disconnect();
                        }
                        break;
                    case EmailServerTypeEnum.POP3:
                        using (var pop3 = new Pop3())
                        {
                            pop3.Connect(serviceMailbox.ServerAddress, serviceMailbox.Port, sslMode);
                            pop3.Login(serviceMailbox.Login, serviceMailbox.Password, Pop3Authentication.Auto);
                            // POP3 has no read flag, so both counts are the number of messages
                            // listed.
                            messages = unreadMessages = pop3.GetMessageList(Pop3ListFields.SequenceNumber).Count;
                            pop3.Disconnect();
                        }
                        break;
                    // Any other server type is not probed: the state shows the type name followed
                    // by a dash, and both counts stay 0.
                    default:
                        state = serviceMailbox.EmailServerType.ToString() + ": -";
                        break;
                }
            }
            catch (Exception ex)
            {
                state = ex.Message;
            }
            // The time has two decimals in the current culture; for example, 1.234 seconds becomes
            // "1.23 s". AllowGet lets the page request this with a GET.
            return Json(new { Messages = messages, UnreadMessages = unreadMessages, State = state, LoadTime = stopwatch.Elapsed.TotalSeconds.ToString("0.00") + " s" }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Fills the two drop-downs the mailbox form reads from ViewBag, the services not deleted
        /// and all SMTP servers, each by Id and Name.
        /// </summary>
        private void SetLists()
        {
            ViewBag.Services = new SelectList(_serviceService.GetAllServicesNotDeleted(), "Id", "Name");
            ViewBag.SmtpServers = new SelectList(_smtpServerService.GetAll(), "Id", "Name");
        }
    }
}
