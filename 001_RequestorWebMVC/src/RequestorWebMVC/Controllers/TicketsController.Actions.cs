/*
 * Serves the ticket page's smaller actions: archiving, box order, PDF export, relations and their
 * tree, surveys and satisfactions, the customer's ticket grid, bulk service changes, e-mail
 * sending and forwarding, the priority dialog, chat history and attachment uploads. Most actions
 * read the current user from MembershipR.GetUser and pass its provider key and operator flags to
 * the ticket service, whose queries decide what the user may see. Writes go through service calls
 * and are committed by one _unitOfWork.SaveChanges at the end of the action. The three relation
 * actions share AddRelations and differ only in how each pair is ordered and in the relation type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.IoC;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// The actions that the ticket page's toolbar, relations box and dialogs, the ticket list's bulk
    /// actions and the customers' ticket grid send, over the ticket, survey, satisfaction and e-mail
    /// queue services.
    /// </summary>
    public partial class TicketsController
    {
        /// <summary>
        /// Archives the ticket or takes it out of the archive, as the user may.
        /// </summary>
        [HttpPost]
        public JsonResult Archive(int ticketId, bool archived)
        {
            // The user's key and operator flags go into GetTicket, and a null result is answered
            // as having no right to the ticket.
            var user = MembershipR.GetUser();
            var ticket = _ticketService.GetTicket(ticketId, user.UserProviderKey, user.IsOperator, user.IsSuperOperator);
            if (ticket == null)
                return Json(new { success = false, message = ControllerResources.TicketsController.NoRightToAccessTicket });
            // The JSON success flag comes from the type of the message SetArchived returns. The
            // SaveChanges that follows commits the pending change.
            var result = _ticketService.SetArchived(ticket, archived, user.UserProviderKey, user.IsSuperOperator, user.FullName_PreferDisplayName);
            _unitOfWork.SaveChanges();
            return Json(new { success = result.Type == MessageType.Success, message = result.Message });
        }

        /// <summary>
        /// The ticket page's box settings (the toolbar's dialog): the user's boxes in this order,
        /// each shown or not.
        /// </summary>
        [HttpPost]
        public JsonResult RightBoxPositions(List<int> typesInOrder, List<bool> typesShow)
        {
            // The two lists are passed on exactly as posted, and the answer is "OK" whenever the
            // call returns.
            _ticketService.ChangeRightBoxesOrder(typesInOrder, typesShow, MembershipR.GetUser().UserProviderKey);
            return Json("OK");
        }

        /// <summary>
        /// The ticket (id: its reference) as a PDF: its head and its messages as the user sees them.
        /// </summary>
        public ActionResult ExportDetail(string id)
        {
            var user = MembershipR.GetUser();
            // A null result or a result without a ticket, for an unknown reference or one the user
            // may not see, gives a 404.
            var tresult = _ticketService.GetTicketForTicketView(id, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, false);
            if (tresult == null || tresult.ticket == null)
                return HttpNotFound();
            var ticket = tresult.ticket;
            // Dates are converted from UTC into the user's time zone and formatted with "g", the
            // short date and time pattern. Missing access data gives an empty manager list.
            // Private messages are kept only for operators.
            var detail = new ExportTicketDetail
            {
                Id = ticket.TicketREF,
                User = user,
                Type = Languages.GetText(ticket.TicketType),
                CreateDateTimeFormate = TimeZoneInfo.ConvertTimeFromUtc(ticket.CreatedUTC, user.TimeZone).ToString("g"),
                DeadlineShow = ticket.DeadlineUTC != null,
                DeadlineTimeFormate = ticket.DeadlineUTC != null ? TimeZoneInfo.ConvertTimeFromUtc(ticket.DeadlineUTC.Value, user.TimeZone).ToString("g") : null,
                SolverName = ticket.SolverFullName,
                SubmitterFullName = ticket.SubmitterFullName,
                MarkedAsSolverdFormate = ticket.MarkedAsSolvedUTC != null ? TimeZoneInfo.ConvertTimeFromUtc(ticket.MarkedAsSolvedUTC.Value, user.TimeZone).ToString("g") : null,
                Managers = MembershipR.GetUsersByUserProviderKeys(tresult.access?.managersUserProviderKeys ?? new List<string>()).Select(x => x.FullName),
                Subject = ticket.Subject,
                Messages = tresult.ticketMessages.Where(x => user.IsOperator || !x.ticketMessage.Private).ToList(),
                CustomFormFieldsAndData = GetCustomFormFieldsAndData(ticket, user)
            };
            // The download is named after the reference, so reference T-12 gives "T-12.pdf".
            return new PdfTicketDetailActionResult(detail, ticket.TicketREF + ".pdf");
        }

        /// <summary>
        /// Relates the ticket with others both ways.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult SetSimpleRelatedTicket(int ticketId, List<int> relatedTicketsIdsToAdd)
        {
            // Each id becomes the pair (ticketId, id), so this ticket is always the "from" side of
            // the two-way relation.
            return AddRelations(relatedTicketsIdsToAdd, id => new[] { ticketId, id }, TicketRelationTypeEnum.TwoWayRelation);
        }

        /// <summary>
        /// Makes other tickets subordinate to the ticket.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult SetSubRelatedTicket(int ticketId, List<int> relatedTicketsIdsToAdd)
        {
            // The pair order is the same as above, but as a tree relation: this ticket is "from",
            // the superior, and each id is "to", the subordinate, which is how LoadTreeForTicket
            // reads the tree.
            return AddRelations(relatedTicketsIdsToAdd, id => new[] { ticketId, id }, TicketRelationTypeEnum.TreeRelation);
        }

        /// <summary>
        /// Makes another ticket the ticket's superior.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult SetRelatedTicket(int ticketId, int relatedTicketIdToAdd)
        {
            // The pair is reversed so the chosen ticket becomes the superior: ticketId 5 and
            // relatedTicketIdToAdd 9 give the pair (9, 5).
            return AddRelations(new List<int> { relatedTicketIdToAdd }, id => new[] { id, ticketId }, TicketRelationTypeEnum.TreeRelation);
        }

        /// <summary>
        /// Adds the relations (from, to) that fromTo gives for each id, those the service allows.
        /// </summary>
        private JsonResult AddRelations(List<int> ids, Func<int, int[]> fromTo, TicketRelationTypeEnum relationType)
        {
            // This user's key is the one the service checks in TicketRelationCanAdd and records in
            // TicketRelationAdd.
            var user = MembershipR.GetUser();
            int added = 0;
            // A null list counts as empty, so no pair is tried and the answer is success false.
            foreach (var pair in (ids ?? new List<int>()).Select(fromTo))
            {
                // Both ends must exist, and the && stops before TicketRelationCanAdd is asked
                // about a missing ticket. Pairs that fail are skipped silently.
                if (_ticketService.TicketExists(pair[0]) && _ticketService.TicketExists(pair[1]) && _ticketService.TicketRelationCanAdd(user.UserProviderKey, pair[0], pair[1], relationType))
                {
                    _ticketService.TicketRelationAdd(user.UserProviderKey, pair[0], pair[1], relationType);
                    added++;
                }
            }
            // One SaveChanges commits every relation added in the loop together.
            _unitOfWork.SaveChanges();
            // Success means at least one relation was added: three ids with one allowed gives
            // true, and none allowed gives false.
            return Json(new { success = added > 0 });
        }

        /// <summary>
        /// Removes the relation in the given direction, from ticketFromId to ticketToId, and
        /// answers success whenever the call returns.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult DeleteRelatedTicket(int ticketFromId, int ticketToId)
        {
            _ticketService.TicketRelationRemove(ticketFromId, ticketToId);
            _unitOfWork.SaveChanges();
            return Json(new { success = true });
        }

        /// <summary>
        /// The tree of subordinate tickets that the ticket (id) belongs to, from its topmost superior.
        /// </summary>
        public PartialViewResult LoadTreeForTicket(int id)
        {
            // Walks upward: each step looks for a relation whose "to" side is the current ticket
            // and moves to its "from" side, until none is found.
            int rootId = id;
            // The visited set ends the walk on a cycle, because HashSet.Add returns false for an
            // id already seen. For relations 3→2 and 2→3 starting at 2, the walk moves to 3, finds
            // 2 already seen, and stops with root 3.
            var visited = new HashSet<int> { id };
            while (true)
            {
                // When a ticket has several superiors, only the first one returned is followed.
                var parent = _ticketService.GetTicketRelatedTickets(rootId, true).FirstOrDefault(x => x.TicketIdTo == rootId);
                if (parent == null || !visited.Add(parent.TicketIdFrom))
                    break;
                rootId = parent.TicketIdFrom;
            }
            // Only the root's own outgoing relations are passed, and SourceId carries the
            // requested id alongside the root.
            return PartialView("_TicketView-RelationTree", new TicketRelatedTreeModel
            {
                Ticket = _ticketService.GetTicket(rootId),
                RelatedTickets = _ticketService.GetTicketRelatedTickets(rootId, true).Where(x => x.TicketIdFrom == rootId).ToList(),
                SourceId = id
            });
        }

        /// <summary>
        /// Sends the survey (id) to the ticket's submitter and answers with the survey's line.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public PartialViewResult SendSurveyEmail(int ticketId, int id)
        {
            // The survey service is resolved from the container on each call rather than taken
            // from the constructor.
            var surveyService = IoCWorker.Resolve<ISurveyService>();
            var ticket = _ticketService.GetTicket(ticketId);
            // The survey is saved before DataForNewSurveyToTicket is asked for the line of this
            // survey, ticket and submitter.
            surveyService.AddSurveyForce(id, ticketId, RequestorConfig.loadedConfig.BaseUrl);
            _unitOfWork.SaveChanges();
            return PartialView("_TicketView-Survey", surveyService.DataForNewSurveyToTicket(id, ticketId, ticket.SubmitterKey));
        }

        /// <summary>
        /// One satisfaction (id) of the ticket, as its box shows it.
        /// </summary>
        public PartialViewResult SatisfactionReload(int id, int ticketId)
        {
            // The satisfaction is looked up among all of the ticket's. An id that isn't among them
            // gives the partial a null model.
            var result = IoCWorker.Resolve<ISatisfactionService>().SatisfactionsInTicket(ticketId).FirstOrDefault(x => x.Satisfaction.Id == id);
            return PartialView("_TicketView-Satisfaction", result);
        }

        /// <summary>
        /// The customer's tickets that the user may see, for the customer's ticket grid (jqGrid).
        /// </summary>
        public JsonResult GetAllTicketsOfCustomer(int id, string sidx, string sord, int page = 1, int rows = 20)
        {
            var user = MembershipR.GetUser();
            // Visibility comes from QueryTicketList with the user's flags over the standard ticket
            // set, narrowed to the customer, newest first.
            var query = _ticketService.QueryTicketList(user.UserProviderKey, user.IsOperator, user.IsSuperOperator, false, BaseTicketSetEnum.Standard)
                .Where(x => x.ticket.CustomerId == id)
                .OrderByDescending(x => x.ticket.CreatedUTC);
            // Counted before paging. jqGrid's "total" is the page count by ceiling division: 45
            // records with 20 rows give (45 + 19) / 20 = 3.
            int total = query.Count();
            // page is 1-based, so page 2 with 20 rows skips the first 20 tickets.
            var tickets = query.Skip((page - 1) * rows).Take(rows).ToList();
            // AllowGet is needed because MVC refuses JSON answers to GET requests otherwise.
            // CanAccessTicket is true for every row, since the query holds only tickets the user
            // may see.
            return Json(new
            {
                total = (total + rows - 1) / rows,
                page,
                records = total,
                rows = tickets.Select(x => new
                {
                    TicketREF = x.ticket.TicketREF,
                    Subject = x.ticket.Subject,
                    SubmitterFullName = x.ticket.SubmitterFullName,
                    CreatedUTC = TimeZoneInfo.ConvertTimeFromUtc(x.ticket.CreatedUTC, user.TimeZone).ToString("g"),
                    TicketState = Languages.GetText(x.ticket.TicketSummaryState),
                    CanAccessTicket = true
                })
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Moves the selected tickets to another service, each keeping its type.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult BulkChangeServices(int serviceId, List<int> ticketIds)
        {
            var user = MembershipR.GetUser();
            int changed = 0;
            // A null id list counts as empty. GetTickets receives the user's key and flags along
            // with the ids.
            foreach (var ticket in _ticketService.GetTickets(ticketIds ?? new List<int>(), user.UserProviderKey, user.IsOperator, user.IsSuperOperator))
            {
                // Tickets already in the target service are skipped and not counted.
                if (ticket.ServiceId == serviceId)
                    continue;
                string message;
                // The ticket keeps its type and solver. It is counted only when the service
                // reports Success.
                if (_ticketService.ChangeServiceOrTicketType(ticket.Id, user.UserProviderKey, user.FullName_PreferDisplayName, serviceId, ticket.TicketType, ticket.SolverKey, true, ActionInterfaceSourceEnum.Web, out message).Success)
                    changed++;
            }
            // The message is queued for the next page, and the count goes back to the client.
            this.ShowMessage(ControllerResources.TicketsController.ServiceChanged);
            return Json(new { success = true, changed });
        }

        /// <summary>
        /// Sends the ticket's communication (the text the dialog was filled with) to e-mail
        /// addresses, and notes it in the ticket.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public JsonResult SendToEmail(int ticketId, List<string> toAddresses, string subject, string bodyHtml)
        {
            var user = MembershipR.GetUser();
            var ticket = _ticketService.GetTicket(ticketId, user.UserProviderKey, user.IsOperator, user.IsSuperOperator);
            var addresses = (toAddresses ?? new List<string>()).SelectMany(x => x.Split(',', ';')).Select(x => x.Trim()).Where(x => x != "").ToList();
            // A single invalid address rejects the whole send, and nothing is queued.
            if (ticket == null || !addresses.Any() || addresses.Any(x => !Requestor.Application.Core.Utils.StringUtils.IsValidEmail(x)))
                return Json(new { success = false, message = LocalResources.Tickets._TicketView_Toolbar.EmailAddressIsNotValid });

            var emailQueueService = IoCWorker.Resolve<IEmailQueueService>();
            // One queued e-mail per address, each with the same subject and HTML body.
            foreach (var address in addresses)
                emailQueueService.Insert(subject, bodyHtml, true, address);
            // The history note is added after queuing, and one SaveChanges commits both the queue
            // entries and the note.
            _ticketService.InsertSysMessage(ticket, TicketSysMessageResourceEnum.TicketMessageHistorySentToEmail, true);
            _unitOfWork.SaveChanges();
            return Json(new { success = true });
        }

        /// <summary>
        /// The ticket's communication as HTML, to fill the send-to-e-mail dialog.
        /// </summary>
        [HttpPost]
        public JsonResult SendToEmailLoadMessages(string ticketREF)
        {
            var user = MembershipR.GetUser();
            var tresult = _ticketService.GetTicketForTicketView(ticketREF, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, false);
            // An unknown or hidden ticket gives an empty string to the dialog.
            if (tresult == null || tresult.ticket == null)
                return Json("");
            // Only user messages are kept, since the as-cast gives null for other kinds. Deleted
            // ones are dropped, and private ones are kept only for operators. Author names and
            // plain bodies are HTML-encoded, while HTML bodies go in as stored, each message
            // separated by <hr />.
            var html = string.Join("<hr />", tresult.ticketMessages
                .Select(x => x.ticketMessage as TicketUserMessage)
                .Where(x => x != null && !x.Deleted && (user.IsOperator || !x.Private))
                .Select(x => string.Format("<p><strong>{0}</strong> {1}</p>{2}", System.Web.HttpUtility.HtmlEncode(x.FullName),
                    TimeZoneInfo.ConvertTimeFromUtc(x.CreatedUTC, user.TimeZone).ToString("g"),
                    x.Html ? x.BodyHtml : System.Web.HttpUtility.HtmlEncode(x.Body))));
            // The heading holds the encoded reference and subject, ahead of the joined messages.
            return Json(string.Format("<h2>{0}: {1}</h2>{2}", System.Web.HttpUtility.HtmlEncode(tresult.ticket.TicketREF), System.Web.HttpUtility.HtmlEncode(tresult.ticket.Subject), html));
        }

        /// <summary>
        /// The forward-by-e-mail dialog for the ticket's message (ticketMessageId) or its whole
        /// communication: the mailboxes to send from, the prepared text and the attachments.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public PartialViewResult ForwardEmailPartial(int ticketId, int? ticketMessageId, bool includePrivateMessages = false)
        {
            var user = MembershipR.GetUser();
            var ticket = _ticketService.GetTicket(ticketId, user.UserProviderKey, user.IsOperator, user.IsSuperOperator);
            // Without ticketMessageId, every non-deleted user message is kept, private ones only
            // when includePrivateMessages is set. With an id, only that message is kept, private
            // or not.
            var messages = _ticketService.GetTicketForTicketView(ticket.TicketREF, user.UserProviderKey, user.IsOperator, user.IsSuperOperator, false).ticketMessages
                .Select(x => x.ticketMessage as TicketUserMessage)
                .Where(x => x != null && !x.Deleted && (ticketMessageId == null ? includePrivateMessages || !x.Private : x.Id == ticketMessageId))
                .ToList();
            // A new GUID names the attachment batch, which is the identifierForAsyncAttachments
            // that UploadAttachmentAjax files uploads under. Only mailboxes of the ticket's
            // service are offered, and every recipient list starts empty.
            var model = new ForwardEmailModel
            {
                IdentifierForAsyncAttachments = Guid.NewGuid().ToString(),
                IncludePrivateMessages = includePrivateMessages,
                Subject = ticket.Subject,
                ServiceMailBoxes = _serviceService.GetServiceMailboxes().Where(x => x.ServiceId == ticket.ServiceId)
                    .Select(x => new SelectListItem { Value = x.Id.ToString(), Text = x.EmailAddressFrom }).ToList(),
                PreparedMessageHtml = string.Join("<hr />", messages.Select(x => x.Html ? x.BodyHtml : System.Web.HttpUtility.HtmlEncode(x.Body))),
                TicketUserMessageAttachments = messages.SelectMany(x => x.TicketUserMessageAttachments ?? new List<TicketUserMessageAttachment>()).ToList(),
                ForwardEmailToAddresses = new List<string>(),
                ForwardEmailToAddressesCopy = new List<string>(),
                ForwardEmailToAddressesPrefilled = new List<SelectListItem>(),
                ForwardEmailToAddressesCopyPrefilled = new List<SelectListItem>(),
                UserSignatures = _userDetailService.GetUserSignatures(user.UserProviderKey).ToList()
            };
            return PartialView("_TicketView-EmailForward", model);
        }

        /// <summary>
        /// The values of one of the ticket's priorities for the change-priority dialog: the values
        /// (simple priority) or the urgencies, impacts, values and matrix (priority matrix), the
        /// ticket's current ones selected.
        /// </summary>
        [HttpPost]
        [ExtendedAuthorize(Roles = "Operator")]
        public JsonResult ChangePriorityLoadPriorityValues(int ticketId, int priorityId)
        {
            // Picks the ticket's entry for the requested priority. A ticket without it gets JSON
            // null.
            var ticketPriority = _ticketService.GetTicket(ticketId).TicketPriorities.FirstOrDefault(x => x.PriorityId == priorityId);
            if (ticketPriority == null)
                return Json(null);
            var priority = ticketPriority.Priority;
            // Values, urgencies and impacts are ordered by Index, and Selected marks the ticket's
            // current choice. The matrix records, which map an urgency and impact to a value, are
            // sent in stored order.
            return Json(new
            {
                PriorityType = priority.PriorityType.ToString(),
                PriorityValues = priority.PriorityValues.OrderBy(x => x.Index).Select(x => new { x.Id, x.Name, x.Description, x.Color, Selected = x.Id == ticketPriority.PriorityValueId }),
                PriorityUrgencies = priority.PriorityUrgencies.OrderBy(x => x.Index).Select(x => new { x.Id, x.Name, x.Description, Selected = x.Id == ticketPriority.PriorityUrgencyId }),
                PriorityImpacts = priority.PriorityImpacts.OrderBy(x => x.Index).Select(x => new { x.Id, x.Name, x.Description, Selected = x.Id == ticketPriority.PriorityImpactId }),
                PriorityMatrixRecords = priority.PriorityMatrixRecords.Select(x => new { x.PriorityUrgencyId, x.PriorityImpactId, x.PriorityValueId })
            });
        }

        /// <summary>
        /// The messages of the chat sessions bound to the ticket, for the ticket page.
        /// </summary>
        [ChildActionOnly]
        public PartialViewResult LoadChatSession(int ticketId)
        {
            // ToList ends the query, so the flattening runs on loaded sessions: sessions oldest
            // first, and each session's messages by Id.
            var messages = _ticketService.GetChatSessionsAsQueryable(ticketId).OrderBy(x => x.CreationDateUtc).ToList()
                .SelectMany(x => x.ChatSession.ChatMessages.OrderBy(m => m.Id))
                .Select(m => new ChatGuestMessage(m, null)).ToList();
            return PartialView("_TicketView-ChatSessionMessages", messages);
        }

        /// <summary>
        /// One file of the New form's (or an answer's) attachments, kept under the form's
        /// identifier until the form is sent.
        /// </summary>
        [HttpPost]
        public ContentResult UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments)
        {
            // Only the first posted file is used, and a non-empty name overrides the file's own
            // name. The string TicketAttachments returns is sent back as plain content.
            var file = Request.Files[0];
            return Content(TicketAttachments.UploadAttachmentAjax(chunk, string.IsNullOrEmpty(name) ? file.FileName : name, identifierForAsyncAttachments, file));
        }
    }
}
