/*
 * Lets administrators manage outgoing mail servers, browse the sent-mail log and the pending mail
 * queue, and edit the sender settings held in the global configuration. The create and edit posts
 * first run CheckModel so fields the chosen provider type does not use skip validation. They then
 * overwrite address, port and SSL with fixed Office365 or Gmail presets before handing an entity
 * to the SMTP server service. GetSmtpType reverses that mapping when a server is loaded for
 * editing. The log and queue grids answer jqGrid requests by filtering, counting, sorting through
 * SafeSortField, paging, and projecting into flat row classes with times in the current user's
 * time zone.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text.RegularExpressions;

namespace RequestorWebMVC.Areas.Admin.Controllers
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Mvc;
    using Requestor.Application.Interfaces;
    using RequestorWebMVC.Models.Attributes;
    using Requestor.Domain.Model;
    using Requestor.Domain.Model.Entities;
    using Requestor.Domain.Model.OperationMessages;
    using RequestorWebMVC.Controllers;
    using ControllerResources;
    using RequestorWebMVC.Areas.Admin.Models;
    using RequestorWebMVC.Models.Shared;
    using Requestor.Application.Core.Emails;
    using Requestor.Domain.Model.Enumerations;
    using Requestor.Application.Core.Config;
    using Requestor.Application.Core.Users;
    using Requestor.Application.Core;


    /// <summary>
    /// Every action in this controller requires the Administrator role through ExtendedAuthorize.
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class SmtpServersController : Controller
    {
        /// <summary>
        /// These injected services are the controller's only instance fields, so no state is
        /// carried between requests except what RequestorConfig.loadedConfig holds.
        /// </summary>
        private readonly ISmtpServerService _smtpServerService;
        private readonly IEmailQueueService _emailQueueService;
        private readonly ISchedulerService _schedulerService;

        public SmtpServersController(ISmtpServerService smtpServerService, IEmailQueueService emailQueueService, ISchedulerService schedulerService)
        {
            _smtpServerService = smtpServerService;
            _emailQueueService = emailQueueService;
            _schedulerService = schedulerService;
        }


        /// <summary>
        /// Builds the server list for the overview page together with the number of emails
        /// currently waiting in the queue.
        /// </summary>
        public ActionResult Index()
        {
            SmtpServersOverviewModel sm = new SmtpServersOverviewModel();
            sm.SmtpServersList = _smtpServerService.GetAll().Select(sl => new SmtpServerRowModel()
            {
                Name = sl.Name,
                Host = sl.Host,
                Enable = sl.Enable,
                IsDefault = sl.IsDefault,
                IsSystem = sl.IsSystem,
                Id = sl.Id,
                Username = sl.Username
            }).ToList();
            sm.EmailQueueCount = _emailQueueService.GetEmailQueue().Count();
            return View(sm);
        }

        public ActionResult New()
        {
            SmtpServerModel m = new SmtpServerModel();
            return View(m);
        }

        /// <summary>
        /// Clears validation errors for fields the selected type does not use. Office365 and Gmail
        /// drop Address because the preset fills it in afterwards, and Custom drops username and
        /// password so unauthenticated servers can be saved. It must run before ModelState.IsValid
        /// is read, or errors on hidden fields would block saving.
        /// </summary>
        private void CheckModel(SmtpServerModel model)
        {
            if (model.SmtpType != SmtpTypeEnum.Custom)
            {
                ModelState.Remove("Address");
            }
            else
            {
                ModelState.Remove("SmtpUsername");
                ModelState.Remove("SmtpPassword");
            }

        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult New(SmtpServerModel model)
        {
            CheckModel(model);
            if (ModelState.IsValid)
            {
                // The presets replace whatever address, port and SSL were posted; choosing Gmail
                // always stores smtp.gmail.com, port 465, SSL on. These values must match
                // GetSmtpType's checks or the edit page will show the server as Custom.
                if(model.SmtpType == SmtpTypeEnum.Office365)
                {
                    model.Address = "smtp.office365.com";
                    model.Port = 587;
                    model.Ssl = true;
                }
                else if (model.SmtpType == SmtpTypeEnum.Gmail)
                {
                    model.Address = "smtp.gmail.com";
                    model.Port = 465;
                    model.Ssl = true;
                }

                // New servers start enabled, not default and not system; the default flag is
                // changed only through SetDefaultSmtpServer.
                _smtpServerService.Insert(new Requestor.Domain.Model.Entities.SmtpServer()
                {
                    Enable = true,
                    Host = model.Address,
                    IsDefault = false,
                    IsSystem = false,
                    Name = model.Name,
                    Password = model.SmtpPassword,
                    Port = model.Port,
                    Ssl = model.Ssl,
                    Username = model.SmtpUsername
                });

                SharedStuff.ShowMessage(this, ControllerResources.Administration.SmtpServersController.SmtpCreated, MessageType.Success);
                // Redirecting after the post means a browser refresh does not insert the server a
                // second time.
                return RedirectToAction("Index");
            }

            return View(model);
        }

        public ActionResult Edit(int id)
        {
            var sm = _smtpServerService.Get(id);
            // The stored password is put back into the form model, and the provider type is
            // reconstructed from host, port and SSL by GetSmtpType.
            SmtpServerModel m = new SmtpServerModel()
            {
                Id = sm.Id,
                Address = sm.Host,
                Name = sm.Name,
                Port = sm.Port,
                SmtpPassword = sm.Password,
                SmtpType = GetSmtpType(sm),
                SmtpUsername = sm.Username,
                Ssl = sm.Ssl
            };
            return View(m);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Edit(SmtpServerModel model)
        {
            CheckModel(model);
            if (ModelState.IsValid)
            {
                if (model.SmtpType == SmtpTypeEnum.Office365)
                {
                    model.Address = "smtp.office365.com";
                    model.Port = 587;
                    model.Ssl = true;
                }
                else if (model.SmtpType == SmtpTypeEnum.Gmail)
                {
                    model.Address = "smtp.gmail.com";
                    model.Port = 465;
                    model.Ssl = true;
                }

                // Only name and connection fields are set on this object; Enable, IsDefault and
                // IsSystem are left at their defaults, so what happens to them depends on the
                // service's Update.
                _smtpServerService.Update(model.Id, new Requestor.Domain.Model.Entities.SmtpServer()
                {
                    Host = model.Address,
                    Name = model.Name,
                    Password = model.SmtpPassword,
                    Port = model.Port,
                    Ssl = model.Ssl,
                    Username = model.SmtpUsername
                });

                SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
                // Returns to the same edit page for this id, where the success message is shown.
                return RedirectToAction("Edit", new { id = model.Id });
            }

            return View(model);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Delete(int id)
        {
            _smtpServerService.DeleteSmtpServer(id);
            SharedStuff.ShowMessage(this, ControllerResources.Administration.SmtpServersController.SmtpDeleted, MessageType.Success);
            return RedirectToAction("Index");
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult SetDefaultSmtpServer(int smtpServerId)
        {
            // The JSON true is returned whenever the service call finishes without throwing; it
            // carries no other outcome.
            _smtpServerService.SetDefaultSmtpServer(smtpServerId);
            return Json(true);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult DisableOrEnable(int id, bool enable)
        {
            // As with the default switch, the caller gets true whenever the service call finishes
            // without throwing.
            _smtpServerService.DisableOrEnableSmtpServer(id, enable);
            return Json(true);
        }

        /// <summary>
        /// All three values must match exactly, or the server counts as Custom. For example,
        /// smtp.gmail.com on port 587 gives Custom. The host comparison is ordinal and
        /// case-sensitive, so SMTP.GMAIL.COM with port 465 and SSL is also Custom.
        /// </summary>
        private SmtpTypeEnum GetSmtpType(Requestor.Domain.Model.Entities.SmtpServer smtpServer)
        {
            if(smtpServer.Host == "smtp.office365.com" &&
                smtpServer.Port == 587 &&
                smtpServer.Ssl == true)
            {
                return SmtpTypeEnum.Office365;
            }
            else if (smtpServer.Host == "smtp.gmail.com" &&
                smtpServer.Port == 465 &&
                smtpServer.Ssl == true)
            {
                return SmtpTypeEnum.Gmail;
            }
            return SmtpTypeEnum.Custom;
        }

        /// <summary>
        /// Tries a connection with the posted values without saving anything; the preset types
        /// override address, port and SSL exactly as New and Edit do. Success is true only when the
        /// returned message type is Success.
        /// </summary>
        [HttpPost]
        public JsonResult EmailsSmtpTest(string address, bool ssl, int port, string username, string password, SmtpTypeEnum SmtpType)
        {
            if (SmtpType == SmtpTypeEnum.Office365)
            {
                address = "smtp.office365.com";
                port = 587;
                ssl = true;
            }
            else if (SmtpType == SmtpTypeEnum.Gmail)
            {
                address = "smtp.gmail.com";
                port = 465;
                ssl = true;
            }

            var m = EmailCore.TestSmtp(address, ssl, port, username, password);
            return Json(new { Message = m.Message, Success = m.Type == MessageType.Success });
        }

        /// <summary>
        /// Accepts only an identifier or a dotted member path such as SmtpServer.Name; null, "Id
        /// desc" or "Name;x" all fall back to "Id". The value is concatenated into a Dynamic LINQ
        /// OrderBy string, so it must stay a plain member path.
        /// </summary>
        private static string SafeSortField(string sidx)
        {
            return sidx != null && Regex.IsMatch(sidx, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)*$") ? sidx : "Id";
        }

        #region Email Log

        /// <summary>
        /// Row shape sent to the log grid. Its property names are also the column names
        /// JqGridFiltersHelper resolves filters against in SmtpLogData, so renaming one changes
        /// which filters work. CreatedDate is already formatted in the user's time zone.
        /// </summary>
        public class GridSmtpLogRow
        {
            public int Id { get; set; }

            public string CreatedDate { get; set; }

            public int? SmtpServerId { get; set; }

            public string SmtpServerName { get; set; }

            public string From { get; set; }

            public string ToAddresses { get; set; }

            public string Subject { get; set; }

            public bool Sent { get; set; }

            public string Error { get; set; }

        }

        /// <summary>
        /// Row shape for the queue grid. Filters are not evaluated against this type:
        /// SmtpEmailQueue first maps From, ToAddresses, Error and ErrorCode to the queue entity's
        /// property names. TicketId is an empty string when the email has no ticket message.
        /// </summary>
        public class GridSmtpEmailQueueRow
        {
            public int Id { get; set; }

            public string CreatedDate { get; set; }

            public int? SmtpServerId { get; set; }

            public string SmtpServerName { get; set; }

            public string From { get; set; }

            public string ToAddresses { get; set; }

            public string Subject { get; set; }

            public string Error { get; set; }

            public int? ErrorCode { get; set; }

            public string TicketId { get; set; }

        }

        /// <summary>
        /// Builds the server dropdown in jqGrid's value:label;value:label format, with a leading
        /// entry of empty value meaning All. Colons, semicolons and apostrophes are removed from
        /// names because they would break the separators; server 3 named "Main; EU" becomes 3:Main
        /// EU.
        /// </summary>
        public ActionResult Log()
        {
            //Create the options for the SmtpServers dropdown
            var filterList = _smtpServerService.GetAll()
                .Select(x => new
                {
                    Id = x.Id,
                    Name = x.Name
                })
                .Select(x => new
                {
                    Option = string.Format("{0}:{1}", x.Id, x.Name.Replace(":", "").Replace(";", "").Replace("'", ""))
                }).Select(x => x.Option).ToList();

            var model = new SmtpLogModel
            {
                SmtpServersSelect = ":" + GlobalResources.Global.All + ";" + string.Join(";", filterList)
            };

            return View(model);
        }

        [HttpPost]
        public JsonResult SmtpLogData(JqGridViewModel model)
        {
            // The user is needed only for the time zone used to convert each CreatedUtc value.
            var user = MembershipR.GetUser();
            var emailLogQuery = _smtpServerService.SmtpLogQueryable();

            //Filtering
            if (model._search)
            {
                // The filter condition is built from GridSmtpLogRow member names and applied
                // directly to the log entity query, with no renaming of fields.
                var whereCondition = new JqGridFiltersHelper(model.filters).GetWhereCondition<GridSmtpLogRow>();
                emailLogQuery = emailLogQuery.Where(whereCondition);
            }

            // Counting after filtering but before paging makes records and total describe every
            // matching row, not just the current page.
            var count = emailLogQuery.Count();

            //sorting
            var sortField = SafeSortField(model.sidx);
            // Any sort order other than exactly "asc", including null, sorts descending.
            emailLogQuery = model.sord == "asc"
                 ? emailLogQuery.OrderBy(sortField)
                : emailLogQuery.OrderBy(sortField + " descending");

            //Paging
            var test = emailLogQuery
                .Select(x => new {
                    Log = x,
                    SmtpServerName = x.SmtpServer.Name
                })
                .Skip((model.page - 1) * model.rows)
                .Take(model.rows)
                .ToList();

            // The preceding query fetches the server name in the same round trip and pages with a
            // 1-based page number; page 3 with 20 rows skips 40 and reads the next 20. The
            // time-zone conversion and string formatting happen here in memory, after ToList.
            var data = test.Select(sl => new GridSmtpLogRow()
                {
                    Id = sl.Log.Id,
                    CreatedDate =  TimeZoneInfo.ConvertTimeFromUtc(sl.Log.CreatedUtc, user.TimeZone).ToString(),
                    SmtpServerId = sl.Log.SmtpServerId,
                    SmtpServerName = sl.SmtpServerName,
                    From = sl.Log.From,
                    ToAddresses = sl.Log.ToAddresses,
                    Subject = sl.Log.Subject,
                    Sent = sl.Log.Sent,
                    Error = sl.Log.Error
                })
                .ToList();

            // Total pages is count divided by rows, rounded up. With 45 records and 20 rows,
            // 44/20+1 gives 3. With 0 records, -1/20 truncates to 0, so total is 1.
            return Json(new
            {
                page = model.page,
                records = count,
                total = (count - 1) / model.rows + 1,
                rows = data
            });
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult SetSmtpLogHistoryDays(int days)
        {
            // Changes the shared in-memory configuration and persists it; the result of Save is
            // ignored and the caller always gets true.
            RequestorConfig.loadedConfig.ClearLogsSettings.SmtpHistoryDays = days;
            RequestorConfig.loadedConfig.Save(false);
            return Json(true);
        }

        #endregion //Email Log

        #region options (email protocol settings)

        public ActionResult Options()
        {
            // Reads the current sender address and friendly name from the global configuration.
            EmailsOptionsModel m = new EmailsOptionsModel();
            m.EmailFromAddress = RequestorConfig.loadedConfig.EmailFromAddress;
            m.EmailFromFriendlyName = RequestorConfig.loadedConfig.EmailFromFriendlyName;

            return View(m);
        }

        [HttpPost]
        [ValidateInput(false)]
        [ValidateAntiForgeryToken]
        public ActionResult Options(EmailsOptionsModel model)
        {
            // ValidateInput(false) lets posted values contain angle brackets or similar text
            // without request validation rejecting the whole form.
            if (ModelState.IsValid)
            {
                RequestorConfig.loadedConfig.EmailFromAddress = model.EmailFromAddress.Trim();
                // An empty friendly name stays null rather than being trimmed.
                RequestorConfig.loadedConfig.EmailFromFriendlyName = model.EmailFromFriendlyName != null ? model.EmailFromFriendlyName.Trim() : null;

                // While the welcome page is still enabled, this records that email settings have
                // been saved; the flag is only ever set here, never cleared.
                if (RequestorConfig.loadedConfig.ShowWelcomePage) { RequestorConfig.loadedConfig.SavedEmailSettings = true; }

                var saved = RequestorConfig.loadedConfig.Save(false);

                // The boolean from Save picks between the saved and not-saved messages and their
                // message types.
                var m = new OperationMessage(saved ? ControllerResources.AdministrationController.EmailSettingsSaved : ControllerResources.AdministrationController.NotSaved, saved ? MessageType.Success : MessageType.Error);
                SharedStuff.ShowMessage(this, m);

                return RedirectToAction("Options");
            }

            return View(model);
        }

        #endregion //options

        #region EmailQueue 


        public ActionResult EmailQueue()
        {
            //Create the options for the SmtpServers dropdown
            var filterList = _smtpServerService.GetAll()
                .Select(x => new
                {
                    Id = x.Id,
                    Name = x.Name
                })
                .Select(x => new
                {
                    Option = string.Format("{0}:{1}", x.Id, x.Name.Replace(":", "").Replace(";", "").Replace("'", ""))
                }).Select(x => x.Option).ToList();

            // The dropdown is built the same way as on the Log page.
            var model = new EmailQueueModel
            {
                SmtpServersSelect = ":" + GlobalResources.Global.All + ";" + string.Join(";", filterList)
            };

            var lastRun = _schedulerService.GetSchedulerLog(SchedulerLogTypeEnum.SendEmailQueue).LastRunUTC;
            // For a nullable value both checks mean the same thing; "-" is shown when the
            // send-queue job has no recorded run.
            if (lastRun != null && lastRun.HasValue)
            {
                var user = MembershipR.GetUser();
                model.LastRun = TimeZoneInfo.ConvertTimeFromUtc(lastRun.Value, user.TimeZone).ToString();
            }
            else
            {
                model.LastRun = "-";
            }

            return View(model);
        }

        [HttpPost]
        public JsonResult SmtpEmailQueue(JqGridViewModel model)
        {
            var user = MembershipR.GetUser();
            var emailQueueQuery = _emailQueueService.GetEmailQueue();

            //Filtering
            if (model._search)
            {
                // The grid names its columns as GridSmtpEmailQueueRow does; the query runs on EmailQueueItem.
                var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Grid column names are translated to queue entity property names, the filter is
                // serialized again, and only then converted to a condition; a rule on Error
                // becomes LastErrorMessage. Columns such as Subject, Id and SmtpServerId share
                // names with the entity and pass through unchanged. A missing filter or rule field
                // is treated as empty.
                var filter = serializer.Deserialize<JqGridFiltersHelper.FilterModel>(model.filters);
                var entityFields = new Dictionary<string, string> { { "From", "FromAddress" }, { "ToAddresses", "EmailsTo" }, { "Error", "LastErrorMessage" }, { "ErrorCode", "LastErrorSmtpStatusCode" } };
                foreach (var rule in filter?.rules ?? new List<JqGridFiltersHelper.RuleModel>())
                    if (entityFields.TryGetValue(rule.field ?? "", out var entityField))
                        rule.field = entityField;
                var whereCondition = new JqGridFiltersHelper(serializer.Serialize(filter)).GetWhereCondition<EmailQueueItem>();
                emailQueueQuery = emailQueueQuery.Where(whereCondition);
            }

            // The count is taken after filtering and before paging, as in SmtpLogData.
            var count = emailQueueQuery.Count();

            //sorting
            var sortField = SafeSortField(model.sidx);
            // Sorting uses the same whitelist and the same rule that anything other than "asc"
            // sorts descending.
            emailQueueQuery = model.sord == "asc"
                 ? emailQueueQuery.OrderBy(sortField)
                : emailQueueQuery.OrderBy(sortField + " descending");

            //Paging
            var test = emailQueueQuery
                .Select(x => new {
                    EmailQueue = x,
                    SmtpServerName = x.SmtpServer.Name
                })
                .Skip((model.page - 1) * model.rows)
                .Take(model.rows)
                .ToList();

            // TicketId comes from the linked ticket message's ticket reference; when there is no
            // ticket message it is an empty string.
            var data = test.Select(sl => new GridSmtpEmailQueueRow()
                {
                    Id = sl.EmailQueue.Id,
                    CreatedDate = TimeZoneInfo.ConvertTimeFromUtc(sl.EmailQueue.CreatedUTC, user.TimeZone).ToString(),
                    SmtpServerId = sl.EmailQueue.SmtpServerId,
                    SmtpServerName = sl.SmtpServerName,
                    From = sl.EmailQueue.FromAddress,
                    ToAddresses = sl.EmailQueue.EmailsTo,
                    Subject = sl.EmailQueue.Subject,
                    Error = sl.EmailQueue.LastErrorMessage,
                    ErrorCode = sl.EmailQueue.LastErrorSmtpStatusCode,
                    TicketId = sl.EmailQueue.TicketUserMessage != null ? sl.EmailQueue.TicketUserMessage.Ticket.TicketREF : string.Empty
                })
                .ToList();

            // Uses the same page-count formula as the log grid.
            return Json(new
            {
                page = model.page,
                records = count,
                total = (count - 1) / model.rows + 1,
                rows = data
            });
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult DeleteEmailQueueItem(int id)
        {
            // A false result from Delete is reported as not found; either way the user returns to
            // the queue page in the Admin area.
            if(_emailQueueService.Delete(id))
            {
                SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullyDeleted, MessageType.Success);
            }
            else
            {
                SharedStuff.ShowMessage(this, GlobalResources.Global.NotFound, MessageType.Error);
            }

            return RedirectToAction("EmailQueue", "SmtpServers", new { area = "Admin" });
        }

        public ActionResult RefreshEmailQueue()
        {
            // Only redirects, so the queue page reloads with a fresh grid and last-run time.
            return RedirectToAction("EmailQueue", "SmtpServers", new { area = "Admin" });
        }

        public ActionResult EmailDetail(int id)
        {
            // When no queued email has this id, the user is sent back to the queue without a
            // message.
            var email =  _emailQueueService.GetEmailQueue().Where(eq => eq.Id == id).FirstOrDefault();
            if(email != null)
            {
                var user = MembershipR.GetUser();
                EmailDetailModel model = new EmailDetailModel();
                model.Created = TimeZoneInfo.ConvertTimeFromUtc(email.CreatedUTC, user.TimeZone).ToString();
                // Trim removes the leading space when the friendly name is null or empty; a null
                // name with address a@b gives "<a@b>".
                model.From = (email.FromFriendlyName + " <" + email.FromAddress + ">").Trim();
                model.To = (email.ToFriendlyName + " <" + email.EmailsTo + ">").Trim();
                model.ToCc = email.EmailsToCc;
                model.ToBcc = email.EmailsToBcc;
                model.Subject = email.Subject;
                model.Body = email.Body;
                model.IsHtml = email.Html;
                return View(model);
            }
            return RedirectToAction("EmailQueue", "SmtpServers", new { area = "Admin" });
        }

        #endregion //Email Queue
    }
}
