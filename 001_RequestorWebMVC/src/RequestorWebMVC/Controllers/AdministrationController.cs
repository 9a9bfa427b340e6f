/*
 * Serves the administrator-only pages. The settings and archive forms copy fields between a model
 * and the shared RequestorConfig.loadedConfig instance, persist it with Save(false), then redirect
 * back. The XML import is a chain of AJAX posts keyed by one identifier that the Import page
 * creates: chunked upload, then AnalyzeImportXml parses the file and stores the parsed ImportXml
 * in the session under SessionImportXml plus that identifier. CheckImportXml and ImportXmlData
 * read it from there, and FinishImportXml removes it. Check and import answer "Session timeout"
 * when no parsed data is stored for the identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Import;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.Models.Administration;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The administration: its menu (Views/Administration/Index) and the pages it opens that only link further, the welcome page the install procedure sends the
    /// new administrator to, and the import of administration data, users and tickets from an XML file
    /// (Views/Administration/Import over 002's Import and ImportXml: upload, analysis, check, import, finish).
    /// </summary>
    [ExtendedAuthorize(Roles = "Administrator")]
    public class AdministrationController : Controller
    {
        /// <summary>
        /// Prefix of the session key. Appending the run's identifier keeps each import run's parsed
        /// file under its own entry, because every Import page load makes a new GUID.
        /// </summary>
        private const string SessionImportXml = "AdministrationImportXml";

        public ActionResult Index()
        {
            return View();
        }

        // The menu's pages that only link further (010's Emails and IpWhiteList).
        public ActionResult Emails()
        {
            return View();
        }

        public ActionResult IpWhiteList()
        {
            return View();
        }

        /// <summary>
        /// The global application settings (the menu's Settings): those of SettingsModel that RequestorConfig keeps,
        /// saved into App_Data/RequestorConfig.xml.
        /// </summary>
        public ActionResult Settings()
        {
            // Reads the configuration instance already loaded in memory. The POST writes back into
            // this same instance.
            var config = RequestorConfig.loadedConfig;
            return View(FillSettings(new SettingsModel
            {
                BaseUrl = config.BaseUrl,
                DefaultLanguageValue = config.DefaultLanguage.ToString(),
                AllowEndUserTickets = config.AllowEndUserTickets,
                AllowIncidents = config.AllowIncidents,
                AllowServiceRequests = config.AllowServiceRequests,
                AllowProblems = config.AllowProblems,
                AllowChanges = config.AllowChanges,
                PageAfterNewTicketSubmit = config.PageAfterNewTicketSubmit,
                TicketInvitationEndUserAndSmartUserCanSeeFullUserList = config.TicketInvitationEndUserAndSmartUserCanSeeFullUserList,
                TicketMessagesOrder = config.TicketMessagesOrder,
                OpenAddTrackTimeRecordDialogAfterMessageSubmitted = config.OpenAddTrackTimeRecordDialogAfterMessageSubmitted,
                ShowVoteForTicket = config.ShowVoteForTicket,
                TicketMessageAllowEdit = config.TicketMessageAllowEdit,
                TicketMessageAllowDelete = config.TicketMessageAllowDelete,
                NewReplyCompactMode = config.NewReplyCompactMode
            }));
        }

        [HttpPost]
        public ActionResult Settings(SettingsModel model)
        {
            // On a validation failure the posted model is shown again. FillSettings rebuilds the
            // language list because the model binder fills only the posted fields.
            if (!ModelState.IsValid)
            {
                return View(FillSettings(model));
            }
            var config = RequestorConfig.loadedConfig;
            config.BaseUrl = model.BaseUrl;
            // The posted value is a member name, since FillSettings uses l.ToString() as each
            // item's value. Enum.Parse therefore maps it back to that same member.
            config.DefaultLanguage = (LanguageEnum)Enum.Parse(typeof(LanguageEnum), model.DefaultLanguageValue);
            config.AllowEndUserTickets = model.AllowEndUserTickets;
            config.AllowIncidents = model.AllowIncidents;
            config.AllowServiceRequests = model.AllowServiceRequests;
            config.AllowProblems = model.AllowProblems;
            config.AllowChanges = model.AllowChanges;
            config.PageAfterNewTicketSubmit = model.PageAfterNewTicketSubmit;
            config.TicketInvitationEndUserAndSmartUserCanSeeFullUserList = model.TicketInvitationEndUserAndSmartUserCanSeeFullUserList;
            config.TicketMessagesOrder = model.TicketMessagesOrder;
            config.OpenAddTrackTimeRecordDialogAfterMessageSubmitted = model.OpenAddTrackTimeRecordDialogAfterMessageSubmitted;
            config.ShowVoteForTicket = model.ShowVoteForTicket;
            config.TicketMessageAllowEdit = model.TicketMessageAllowEdit;
            config.TicketMessageAllowDelete = model.TicketMessageAllowDelete;
            config.NewReplyCompactMode = model.NewReplyCompactMode;
            // Every field is first assigned on the shared loaded instance, then Save is called
            // once, so the whole form is persisted together.
            config.Save(false);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
            // Redirecting to the GET shows the values as they now stand and keeps a browser
            // refresh from posting the form again.
            return RedirectToAction("Settings");
        }

        private static SettingsModel FillSettings(SettingsModel model)
        {
            // Builds one select item per LanguageEnum member. The value is the member name, which
            // is what the POST parses, and the text is its display text from GetText. The model is
            // returned so the call can sit inside View(...).
            model.Languages = Enum.GetValues(typeof(LanguageEnum)).Cast<LanguageEnum>()
                .Select(l => new ExtendedSelectListItem { Value = l.ToString(), Text = l.GetText() }).ToList();
            return model;
        }

        /// <summary>
        /// When tickets are archived (the menu's Archive): RequestorConfig's archive settings, which the archive
        /// scheduler reads, saved into App_Data/RequestorConfig.xml.
        /// </summary>
        public ActionResult Archive()
        {
            // The view edits the Archive section of the loaded configuration directly. The POST
            // takes its four fields as separate parameters.
            return View(RequestorConfig.loadedConfig.Archive);
        }

        [HttpPost]
        public ActionResult Archive(bool active, ArchiveModeEnum archiveMode, int months, int days)
        {
            // Changes the archive object inside the loaded configuration in place, so saving the
            // whole configuration stores these values too.
            var archive = RequestorConfig.loadedConfig.Archive;
            archive.Active = active;
            archive.ArchiveMode = archiveMode;
            archive.Months = months;
            archive.Days = days;
            RequestorConfig.loadedConfig.Save(false);
            SharedStuff.ShowMessage(this, GlobalResources.Global.SuccessfullySaved, MessageType.Success);
            return RedirectToAction("Archive");
        }

        // The modules whose access is set on their own pages (the menu's RequestorModules, and the way back from
        // 010's RequestorModule/Documents).
        public ActionResult RequestorModules()
        {
            return View();
        }

        /// <summary>
        /// "No" stops showing the welcome page, "RemindMeLater" only leaves it for the administration menu.
        /// </summary>
        public ActionResult Welcome(string message)
        {
            // With no message the welcome page itself is shown. Any value other than "No", not
            // only RemindMeLater, just redirects without saving anything.
            if (string.IsNullOrEmpty(message))
            {
                return View();
            }
            if (message == "No")
            {
                RequestorConfig.loadedConfig.ShowWelcomePage = false;
                RequestorConfig.loadedConfig.Save(false);
            }
            return RedirectToAction("Index");
        }

        public ActionResult Import(string sample)
        {
            // A non-empty sample parameter downloads an example file instead of the page. The
            // example is serialized from the ImportXml type itself, so its shape matches what the
            // import reads.
            if (!string.IsNullOrEmpty(sample))
            {
                using (var writer = new Utf8StringWriter())
                {
                    new XmlSerializer(typeof(ImportXml)).Serialize(writer, ImportXml.MakeSample());
                    // The serialized text is encoded to UTF-8 bytes and sent as an attachment
                    // named RequestorImportSample.xml.
                    return File(Encoding.UTF8.GetBytes(writer.ToString()), "text/xml", "RequestorImportSample.xml");
                }
            }
            // A fresh GUID identifies this import run. The page sends it with every upload,
            // analysis, check, import and finish call, and it keys the session entry.
            return View(new ImportModel { IdentifierForAsyncAttachments = Guid.NewGuid().ToString() });
        }

        [HttpPost]
        public ContentResult UploadImportXmlAjax(int? chunk, string identifierForAsyncAttachments, HttpPostedFileBase fileUpload)
        {
            // Chunk handling and storage of the uploaded parts are done by the application layer.
            // The controller only passes the request through and returns its text answer.
            return Content(Requestor.Application.Core.Import.Import.UploadImportXmlAjax(chunk, identifierForAsyncAttachments, fileUpload));
        }

        /// <summary>
        /// Reads the uploaded file and answers how many of each kind it holds (the page's "Analyzing XML file" step).
        /// </summary>
        [HttpPost]
        public JsonResult AnalyzeImportXml(string identifierForAsyncAttachments)
        {
            ImportXml importXml;
            try
            {
                // A failure while reading or parsing the stored upload returns success=false with
                // the exception message, and nothing is put in the session.
                importXml = ImportXml.Load(Requestor.Application.Core.Import.Import.GetImportXml(identifierForAsyncAttachments));
            }
            catch (Exception ex)
            {
                return Json(new { success = false, message = ex.Message });
            }
            // Keeps the parsed document for the later check and import calls, which answer
            // "Session timeout" when this entry is missing.
            Session[SessionImportXml + identifierForAsyncAttachments] = importXml;
            // A missing collection counts as 0. Services are counted over the whole tree, e.g. a
            // root with two children, one of which has one child, gives 4.
            return Json(new
            {
                success = true,
                users = importXml.Users?.Count ?? 0,
                customers = importXml.Customers?.Count ?? 0,
                internalGroups = importXml.InternalGroups?.Count ?? 0,
                operatorGroups = importXml.OperatorGroups?.Count ?? 0,
                services = CountServices(importXml.RootService),
                tickets = importXml.Tickets?.Count ?? 0,
                ticketMessages = importXml.Tickets?.Sum(s => s.Messages?.Count ?? 0) ?? 0
            });
        }

        [HttpPost]
        public JsonResult CheckImportXml(string identifierForAsyncAttachments)
        {
            // Works only on what AnalyzeImportXml stored for the same identifier. It never
            // re-reads the uploaded file.
            var importXml = Session[SessionImportXml + identifierForAsyncAttachments] as ImportXml;
            if (importXml == null)
            {
                return Json(new { success = false, message = "Session timeout" });
            }
            string errors;
            var result = importXml.CheckDataIntegration(out errors);
            // The errors text goes back next to the result message, so the page can list the
            // problems whatever the result type.
            return Json(new { success = result.Type == MessageType.Success, message = result.Message, errors });
        }

        /// <summary>
        /// The first call (index 0) imports the administration data (customers, groups, users, services, knowledge
        /// base); each call then imports the next tickets from index on and answers where the next call starts.
        /// </summary>
        [HttpPost]
        public JsonResult ImportXmlData(string identifierForAsyncAttachments, int index)
        {
            var importXml = Session[SessionImportXml + identifierForAsyncAttachments] as ImportXml;
            if (importXml == null)
            {
                return Json(new { success = false, message = "Session timeout" });
            }
            // Index 0 marks the first call of a run. Administration data is imported once, before
            // any ticket, and a failure there ends the call before tickets are touched.
            if (index == 0)
            {
                var administration = importXml.ImportAdministrationStuff();
                if (administration.Type != MessageType.Success)
                {
                    return Json(new { success = false, message = administration.Message });
                }
            }
            int indexLastImported;
            // ImportTicket reports through indexLastImported the last ticket it handled, so one
            // call can cover several tickets.
            var result = importXml.ImportTicket(index, out indexLastImported);
            // The next start is one past the last imported ticket, capped at the ticket count. For
            // example, with 250 tickets, last imported 99 gives 100, and last imported 249 gives
            // 250 with done=true. With no tickets, next is 0 and done is true at once.
            var next = Math.Min(indexLastImported + 1, importXml.Tickets.Count);
            return Json(new { success = result.Type == MessageType.Success, message = result.Message, index = next, count = importXml.Tickets.Count, done = next >= importXml.Tickets.Count });
        }

        [HttpPost]
        public JsonResult FinishImportXml(string identifierForAsyncAttachments, bool store)
        {
            // Drops the parsed document from the session first, then lets the application layer
            // finish with the upload. The store flag is passed on unchanged.
            Session.Remove(SessionImportXml + identifierForAsyncAttachments);
            Requestor.Application.Core.Import.Import.FinishImportXml(identifierForAsyncAttachments, store);
            return Json(new { success = true });
        }

        private static int CountServices(ImportService service)
        {
            // Counts a service plus, recursively, all its descendants. A null Children list counts
            // as no children, and a null service counts as 0.
            return service == null ? 0 : 1 + (service.Children ?? new List<ImportService>()).Sum(s => CountServices(s));
        }
    }
}
