/*
 * Manages satisfaction surveys for tickets. It stores each survey with its answer options and
 * linked services, records the option and comment a ticket's submitter chooses, queues invitation
 * and result emails, and computes CES and Csat scores. A ticket gets one TicketSatisfaction per
 * survey, made by CreateTicketSatisfaction with a unique GUID UrlHash that forms the feedback
 * link; AddTicketSatisfaction reuses an existing record before making one. Invitations go out at
 * once from SendSatisfactionEmail(serviceId, ...) when no delay is set, or later from
 * SendSatisfactionEmails. Answering needs SaveTicketSatisfaction before
 * SaveTicketSatisfactionComment, because the comment step looks the record up by the option just
 * chosen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Text;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Users;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class SatisfactionService : ISatisfactionService
    {
        private readonly ISatisfactionRepository _satisfactionRepository;
        private readonly ISatisfactionOptionRepository _satisfactionOptionRepository;
        private readonly IServiceRepository _serviceRepository;
        private readonly ITicketMessageSatisfactionRepository _ticketMessageSatisfactionRepository;
        private readonly ITicketSatisfactionRepository _ticketSatisfactionRepository;
        private readonly ITicketRepository _ticketRepository;
        private readonly IEmailQueueService _emailQueueService;
        /// <summary>
        /// Repository calls only stage changes; they are written when SaveChanges runs here, which
        /// most public methods do as their last step.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        private readonly IEmailNotificationService _emailNotificationService;
        private readonly INotificationEmailFilterService _notificationEmailFilterService;

        public SatisfactionService(ISatisfactionRepository satisfactionRepository, 
            IUnitOfWork unitOfWork, 
            IServiceRepository serviceRepository,
            ISatisfactionOptionRepository satisfactionOptionRepository, 
            ITicketSatisfactionRepository ticketSatisfactionRepository, 
            ITicketMessageSatisfactionRepository ticketMessageSatisfactionRepository,
            ITicketRepository ticketRepository,
            IEmailQueueService emailQueueService,
            IEmailNotificationService emailNotificationService,
            INotificationEmailFilterService notificationEmailFilterService)
        {
            _satisfactionRepository = satisfactionRepository;
            _unitOfWork = unitOfWork;
            _serviceRepository = serviceRepository;
            _satisfactionOptionRepository = satisfactionOptionRepository;
            _ticketMessageSatisfactionRepository = ticketMessageSatisfactionRepository;
            _ticketSatisfactionRepository = ticketSatisfactionRepository;
            _ticketRepository = ticketRepository;
            _emailQueueService = emailQueueService;
            _emailNotificationService = emailNotificationService;
            _notificationEmailFilterService = notificationEmailFilterService;
        }

        #region Cru
        /// <summary>
        /// All three deletions are staged first and then committed by the single SaveChanges at the
        /// end.
        /// </summary>
        public void Delete(int id)
        {
            // The tickets' ratings with this satisfaction go first: the database doesn't cascade them.
            _ticketMessageSatisfactionRepository.Query().Where(wh => wh.SatisfactionId == id).ToList().ForEach(_ticketMessageSatisfactionRepository.Delete);
            _ticketSatisfactionRepository.Query().Where(wh => wh.SatisfactionId == id).ToList().ForEach(_ticketSatisfactionRepository.Delete);
            _satisfactionRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public Satisfaction Get(int id)
        {
            return _satisfactionRepository.Get(id);
        }

        public IQueryable<SatisfactionOption> GetSatisfactionOptionsQuery(int satisfactionId)
        {
            return _satisfactionOptionRepository.Query().Where(x => x.SatisfactionId == satisfactionId);
        }

        public List<Satisfaction> GetAll()
        {
            return _satisfactionRepository.GetAll();
        }

        public IQueryable<Satisfaction> GetAllAsQuery()
        {
            return _satisfactionRepository.Query();
        }

        /// <summary>
        /// The emails list mixes real addresses with the markers "MANAGER" and "SOLVER", which
        /// become boolean flags. For example, two addresses plus "MANAGER" give Emails holding the
        /// two addresses joined by ';', ManagerEmail true and SolverEmail false. A null list leaves
        /// Emails null and both flags false.
        /// </summary>
        public void Insert(Satisfaction satisfaction, List<int> selectedServices, List<string> emails)
        {
            // When selectedServices is null, Services is left as the caller set it; ids with no
            // matching service are dropped.
            if (selectedServices != null)
                satisfaction.Services = _serviceRepository.Query().Where(sr => selectedServices.Contains(sr.Id)).ToList();

            satisfaction.Emails = emails != null ? string.Join(";", emails.Where(wh => wh != "MANAGER" && wh != "SOLVER")) : null;
            satisfaction.ManagerEmail = emails != null && emails.Any(an => an == "MANAGER");
            satisfaction.SolverEmail = emails != null && emails.Any(an => an == "SOLVER");
            satisfaction.CreatedUtc = DateTime.UtcNow;
            _satisfactionRepository.Insert(satisfaction); 
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Copies editable fields onto the stored survey found by id, merges its options and, if
        /// OptionType changed, moves existing answers onto the closest option of the new type. An
        /// unknown id does nothing.
        /// </summary>
        public void Update(Satisfaction satisfaction, List<int> selectedServices, int id, List<string> emails)
        {
            var dbSatisfaction = _satisfactionRepository.Get(id);
            if (dbSatisfaction != null)
            {
                dbSatisfaction.CanUserEdit = satisfaction.CanUserEdit;
                dbSatisfaction.CanAddManually = satisfaction.CanAddManually;
                dbSatisfaction.CommentLabel = satisfaction.CommentLabel;
                dbSatisfaction.Disable = satisfaction.Disable;
                dbSatisfaction.Question = satisfaction.Question;
                dbSatisfaction.QuestionType = satisfaction.QuestionType;
                dbSatisfaction.SendAfterClosureHours = satisfaction.SendAfterClosureHours;
                dbSatisfaction.SendAfterReopen = satisfaction.SendAfterReopen;
                dbSatisfaction.SendEmail = satisfaction.SendEmail;
                dbSatisfaction.ShowFieldForComment = satisfaction.ShowFieldForComment;
                dbSatisfaction.ShowSatisfactionInEmail = satisfaction.ShowSatisfactionInEmail;
                dbSatisfaction.Type = satisfaction.Type;
                dbSatisfaction.ActionAfterFill = satisfaction.ActionAfterFill;
                dbSatisfaction.TextAfterFilling = satisfaction.TextAfterFilling;
                dbSatisfaction.RedirectUrl = satisfaction.RedirectUrl;
                dbSatisfaction.NotificationSubject = satisfaction.NotificationSubject;
                dbSatisfaction.MetricsType = satisfaction.MetricsType;
                dbSatisfaction.NotificationTextInHtml = satisfaction.NotificationTextInHtml;
                dbSatisfaction.DisableLinkForOperator = satisfaction.DisableLinkForOperator;
                dbSatisfaction.NotitificationOnlyFor = satisfaction.NotitificationOnlyFor;
                dbSatisfaction.RequeiredCommentForSelectedSatisfaction = satisfaction.RequeiredCommentForSelectedSatisfaction;

                // The previous OptionType is kept so that the remapping below can find the answers
                // that were given to options of the old type.
                var oldType = dbSatisfaction.OptionType;
                dbSatisfaction.OptionType = satisfaction.OptionType;

                dbSatisfaction.Emails = emails != null ? string.Join(";", emails.Where(wh => wh != "MANAGER" && wh != "SOLVER")) : null;
                dbSatisfaction.ManagerEmail = emails != null && emails.Any(an => an == "MANAGER");
                dbSatisfaction.SolverEmail = emails != null && emails.Any(an => an == "SOLVER");

                // Services are cleared first, so a null selectedServices leaves the survey with no
                // services at all.
                dbSatisfaction.Services.Clear();
                if (selectedServices != null)
                    dbSatisfaction.Services = _serviceRepository.Query().Where(sr => selectedServices.Contains(sr.Id)).ToList();

                // Incoming options are matched to stored ones by Id. An Id of 0 never matches, so
                // such options are added as new ones. Stored options missing from the incoming
                // list are left unchanged.
                foreach (var option in satisfaction.SatisfactionOptions)
                {
                    var existOption = dbSatisfaction.SatisfactionOptions.FirstOrDefault(fr => fr.Id == option.Id && fr.Id != 0);
                    if (existOption != null)
                    {
                        // A null Icon clears both the icon and its hash, so the option falls back
                        // to the default bitmap from GetImage.
                        if (option.Icon != null)
                        {
                            existOption.Icon = option.Icon;
                            existOption.IconUrlHash = ImageUtils.GetUrlHash(option.Icon, 10);
                        }
                        else
                        {
                            existOption.Icon = null;
                            existOption.IconUrlHash = null;
                        }
                        existOption.Text = option.Text;
                        existOption.TextResult = option.TextResult;
                        existOption.Index = option.Index;
                        existOption.RequireComment = option.RequireComment;
                        existOption.SendNotification = option.SendNotification;
                        existOption.Type = option.Type;
                        continue;
                    }
                    dbSatisfaction.SatisfactionOptions.Add(option);
                }

                // This save must come before the remapping, so that options added above get their
                // database Ids; otherwise they would still have Id 0 and the Id-based filters and
                // reassignment below could not tell them apart.
                _unitOfWork.SaveChanges();

                if (dbSatisfaction.OptionType != oldType)
                {
                    // These are the options of the old type. Their answers are the ones that get
                    // moved.
                    var optionsIds = dbSatisfaction.SatisfactionOptions.Where(wh => wh.Type == oldType).Select(sl => sl.Id).ToList();

                    foreach (var optionId in optionsIds)
                    {
                        var option = _satisfactionOptionRepository.Get(optionId);
                        SatisfactionOption existOptionInNewType = null;
                        // For each old option, the loop keeps the new-type option whose Value is
                        // nearest to any recorded answer value for that old option. For example,
                        // answers of 0.5 and new options valued 0.25, 0.5 and 0.75 pick 0.5 with a
                        // difference of 0. Because the comparison is strict, the first of two
                        // equally close options wins.
                        var difference = double.MaxValue;
                        foreach (var opti in dbSatisfaction.SatisfactionOptions.Where(wh => !optionsIds.Contains(wh.Id) && wh.Type == dbSatisfaction.OptionType))
                        {
                            foreach (var surv in dbSatisfaction.TicketSatisfactions.Where(wh => wh.SatisfactionOptionId == optionId && wh.Value != null))
                            {
                                if (Math.Abs(opti.Value - surv.Value.Value) < difference)
                                {
                                    difference = Math.Abs(opti.Value - surv.Value.Value);
                                    existOptionInNewType = opti;
                                }
                            }
                        }
                        // When no answer on the old option has a Value, nothing is found and its
                        // answers stay where they are.
                        if (existOptionInNewType == null)
                            continue;
                        foreach (var ts in option.TicketSatisfactions.Where(wh => wh.SatisfactionOptionId == optionId))
                        {
                            ts.SatisfactionOptionId = existOptionInNewType.Id;
                        }
                    }
                }

                _unitOfWork.SaveChanges();
            }
        }
        #endregion

        #region Ticket Satisfaction

        /// <summary>
        /// Returns the rows that the repository query yields for the ticket.
        /// </summary>
        public List<SatisfactionResult> SatisfactionsInTicket(int ticketId)
        {
            return _ticketSatisfactionRepository.GetSatisfactionsInTicket(ticketId).ToList();
        }

        /// <summary>
        /// Returns all records for the ticket that belong to this user, across every survey.
        /// </summary>
        public List<TicketSatisfaction> SatisfactionsForTicketWhichWereSaved(int ticketId, string userProviderKey)
        {
            return _ticketSatisfactionRepository.Query().Where(wh => wh.TicketId == ticketId && wh.UserProviderKey == userProviderKey).ToList();
        }

        public SatisfactionOption GetOption(int id)
        {
            return _satisfactionOptionRepository.Get(id);
        }

        /// <summary>
        /// Here id is a SatisfactionOption id. Only the ticket's submitter may answer; anyone else,
        /// or an unknown ticket, returns without changes.
        /// </summary>
        public void SaveTicketSatisfaction(int id, int ticketId, string userProviderKey)
        {
            var satisfactionOption = _satisfactionOptionRepository.Get(id);
            if (satisfactionOption != null)
            {
                var ticket = _ticketRepository.Get(ticketId);
                if (ticket == null || ticket.SubmitterKey != userProviderKey)
                    return;
                // A ticket holds at most one record per survey through this path. An existing
                // record is updated in place instead of being duplicated.
                if(_ticketSatisfactionRepository.Query().Any(an => an.TicketId == ticketId && an.SatisfactionId == satisfactionOption.SatisfactionId))
                {
                    var ticketSatisfaction = _ticketSatisfactionRepository.Query().FirstOrDefault(an => an.TicketId == ticketId && an.SatisfactionId == satisfactionOption.SatisfactionId);
                    // A completed answer can only be changed when the survey allows the user to
                    // edit it.
                    if(!ticketSatisfaction.IsCompleted || ticketSatisfaction.Satisfaction.CanUserEdit)
                    {
                        ticketSatisfaction.SatisfactionOptionId = id;
                        ticketSatisfaction.Value = satisfactionOption.Value;
                    }
                }
                else
                {
                    // A new record is created already holding the chosen option and its Value.
                    // CreateTicketSatisfaction saves it immediately.
                    var ticketSatisfaction = CreateTicketSatisfaction(satisfactionOption.SatisfactionId, ticketId, userProviderKey, id, satisfactionOption.Value);
                }
                _unitOfWork.SaveChanges();
            }
        }

        /// <summary>
        /// Finds the record by option id as well as by ticket and survey, so a comment is stored
        /// only for the option currently chosen through SaveTicketSatisfaction. Storing the comment
        /// marks the record completed, timestamps it, and may trigger result notifications before
        /// saving.
        /// </summary>
        public void SaveTicketSatisfactionComment(int id, int ticketId, string userProviderKey, string comment)
        {
            var satisfactionOption = _satisfactionOptionRepository.Get(id);
            var ticket = _ticketRepository.Get(ticketId);
            if (satisfactionOption != null && ticket.SubmitterKey == userProviderKey)
            {
                var ticketSatisfaction = _ticketSatisfactionRepository.Query().FirstOrDefault(fr => fr.SatisfactionOptionId == id && fr.TicketId == ticketId && fr.SatisfactionId == satisfactionOption.SatisfactionId);
                if (ticketSatisfaction != null)
                {
                    // An empty comment is stored as null rather than as an empty string.
                    ticketSatisfaction.Text = string.IsNullOrEmpty(comment) ? null : comment;
                    ticketSatisfaction.CompletedUtc = DateTime.UtcNow;
                    ticketSatisfaction.IsCompleted = true;
                    SendNotification(satisfactionOption, ticketId, userProviderKey);
                    _unitOfWork.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Queues a SatisfactionCompleted email to up to three groups: the ticket's solver, each
        /// manager of the ticket's service, and every address stored in Emails. Each group depends
        /// on its own flag, and each address must pass CanSendNotification. The answering user is
        /// looked up and passed along with each email.
        /// </summary>
        private void SendNotification(SatisfactionOption satisfactionOption, int ticketId, string userProviderKey)
        {
            if (satisfactionOption.SendNotification)
            {
                // Nothing is looked up when the survey names no recipients at all.
                if(!string.IsNullOrEmpty(satisfactionOption.Satisfaction.Emails) || satisfactionOption.Satisfaction.ManagerEmail || satisfactionOption.Satisfaction.SolverEmail)
                {
                    var emailNotification = _emailNotificationService.GetOrGetNew(NotificationResourceEnum.SatisfactionCompleted);

                    var ticket = _ticketRepository.Get(ticketId);
                    // The solver is only contacted when the ticket has a SolverKey and that key
                    // resolves to a user.
                    if (satisfactionOption.Satisfaction.SolverEmail && !string.IsNullOrEmpty(ticket.SolverKey))
                    {
                        var solver = MembershipR.GetUserByUserProviderKey(ticket.SolverKey);
                        if(solver != null)
                        {
                            if (_notificationEmailFilterService.CanSendNotification(solver.User.Email, NotificationResourceEnum.SatisfactionCompleted))
                            {
                                NotificationCore.InsertEmailToQueue(solver.User.Email, solver.FullName, NotificationResourceEnum.SatisfactionCompleted, ticket, MembershipR.GetUserByUserProviderKey(userProviderKey));
                            }
                        }
                    }
                    if (satisfactionOption.Satisfaction.ManagerEmail && ticket.Service != null)
                    {
                        foreach (var sm in ticket.Service.Managers)
                        {
                            var manager = MembershipR.GetUserByUserProviderKey(sm.UserProviderKey);
                            if (manager != null)
                            {
                                if (_notificationEmailFilterService.CanSendNotification(manager.User.Email, NotificationResourceEnum.SatisfactionCompleted))
                                {
                                    NotificationCore.InsertEmailToQueue(manager.User.Email, manager.FullName, NotificationResourceEnum.SatisfactionCompleted, ticket, MembershipR.GetUserByUserProviderKey(userProviderKey));
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(satisfactionOption.Satisfaction.Emails))
                    {
                        // Emails is the ';'-joined list built by Insert and Update, so splitting
                        // it gives back the individual addresses.
                        var storedEmails = satisfactionOption.Satisfaction.Emails.Split(';').ToList();
                        foreach (var item in storedEmails)
                        {
                            if (_notificationEmailFilterService.CanSendNotification(item, NotificationResourceEnum.SatisfactionCompleted))
                            {
                                NotificationCore.InsertEmailToQueue(item, null, NotificationResourceEnum.SatisfactionCompleted, ticket, MembershipR.GetUserByUserProviderKey(userProviderKey));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored comment for the chosen option, or an empty string when the option or
        /// record doesn't exist.
        /// </summary>
        public string GetTicketSatisfactionComment(int id, int ticketId, string userProviderKey)
        {
            var satisfactionOption = _satisfactionOptionRepository.Get(id);
            if (satisfactionOption != null)
            {
                var survey = _ticketSatisfactionRepository.Query().FirstOrDefault(fr => fr.SatisfactionOptionId == id && fr.TicketId == ticketId && fr.SatisfactionId == satisfactionOption.SatisfactionId);
                if (survey != null)
                {
                    return survey.Text;
                }
            }
            return "";
        }

        /// <summary>
        /// Here id is a survey id, not an option id as in the neighbouring methods. The first
        /// record for that survey and ticket is returned, or null.
        /// </summary>
        public TicketSatisfaction GetData(int id, int ticketId, string userProviderKey)
        {
            return _ticketSatisfactionRepository.Query().FirstOrDefault(fr => fr.SatisfactionId == id && fr.TicketId == ticketId);
        }

        /// <summary>
        /// Always creates a new record for the survey, even if one already exists. It uses the
        /// ticket's own submitter key, so the submitter check in CreateTicketSatisfaction passes.
        /// If the survey sends email, the invitation is queued right away.
        /// </summary>
        public TicketSatisfaction SetSatisfactionForce(int id, int ticketId, string url)
        {
            var satisfaction = _satisfactionRepository.Get(id);
            var ticket = _ticketRepository.Get(ticketId);
            var returnData = CreateTicketSatisfaction(satisfaction.Id, ticketId, ticket.SubmitterKey);
            if (satisfaction.SendEmail)
            {
                SendSatisfactionEmail(satisfaction, ticketId, url);
            }
            _unitOfWork.SaveChanges();
            return returnData;
        }

        /// <summary>
        /// Ensures a record exists for every enabled survey that has no services or includes
        /// serviceId. A null serviceId matches no service, so only unrestricted surveys apply. Only
        /// surveys with a zero-hour delay are mailed here; delayed ones are left to
        /// SendSatisfactionEmails.
        /// </summary>
        public void SendSatisfactionEmail(int? serviceId, int ticketId, string url)
        {
            //znajdz satysfakcje dla serwisu
            var satisfactions = _satisfactionRepository.Query().Where(wh => !wh.Disable && (!wh.Services.Any() || wh.Services.Any(an => an.Id == serviceId))).ToList();
            foreach (var satisfaction in satisfactions)
            {
                var ticket = _ticketRepository.Get(ticketId);
                var ticketSatisfactionTmp = AddTicketSatisfaction(satisfaction.Id, ticketId, ticket.SubmitterKey);
                // EmailWasSent stops a second invitation when this runs again for the same ticket,
                // for example on a later status change.
                if (satisfaction.SendEmail && satisfaction.SendAfterClosureHours == 0 && !ticketSatisfactionTmp.EmailWasSent)
                {
                    SendSatisfactionEmail(satisfaction, ticketId, url);
                }
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Fills the survey's template and queues it to the ticket submitter. The subject only
        /// replaces %TICKET_SUBJECT% and %TICKET_ID%. The body also builds the ticket URL, the
        /// question, a feedback link from UrlHash and clickable option icons. Nothing is queued
        /// when the submitter has no email or the subject is empty.
        /// </summary>
        private void SendSatisfactionEmail(Satisfaction satisfaction, int ticketId, string url)
        {
            var ticket = _ticketRepository.Get(ticketId);
            var user = MembershipR.GetUserByUserProviderKey(ticket.SubmitterKey);
            var ticketSatisfaction = AddTicketSatisfaction(satisfaction.Id, ticketId, ticket.SubmitterKey);
            if (ticketSatisfaction != null && user != null && !string.IsNullOrEmpty(user.User.Email) && !string.IsNullOrEmpty(satisfaction.NotificationSubject))
            {
                // The flag is set before queueing and is persisted by the caller's SaveChanges;
                // SendSatisfactionEmails relies on it to skip tickets already mailed.
                ticketSatisfaction.EmailWasSent = true;
                _emailQueueService.Insert(
                    satisfaction.NotificationSubject.Replace("%TICKET_SUBJECT%", ticket.Subject).Replace("%TICKET_ID%", ticket.TicketREF), 
                    satisfaction.NotificationTextInHtml.Replace("%TICKET_SUBJECT%", ticket.Subject).Replace("%TICKET_ID%", ticket.TicketREF).Replace("%TICKET_URL%", url + "/Tickets/Show/" + ticket.TicketREF).Replace("%QUESTION_TEXT%", satisfaction.Question).Replace("%QUESTION_LINK%", url + "/Satisfaction/Feedback/" + ticketSatisfaction.UrlHash).Replace("%QUESTION_ICONS%", CreateOptionsForEmail(satisfaction.SatisfactionOptions.Where(wh => wh.Type == wh.Satisfaction.OptionType).ToList(), url + "/Satisfaction/Feedback/" + ticketSatisfaction.UrlHash))
                    ,true, user.User.Email, user.FullName);
            }

        }

        /// <summary>
        /// Returns the first record for this survey and ticket, creating one only if none exists.
        /// The result can still be null when userProviderKey is not the ticket's submitter.
        /// </summary>
        private TicketSatisfaction AddTicketSatisfaction(int satisfactionId, int ticketId, string userProviderKey)
        {
            var ticketSatisfaction = _ticketSatisfactionRepository.Query().FirstOrDefault(fr => fr.SatisfactionId == satisfactionId && fr.TicketId == ticketId);
            if (ticketSatisfaction == null)
            {
                ticketSatisfaction = CreateTicketSatisfaction(satisfactionId, ticketId, userProviderKey);
            }
            return ticketSatisfaction;
        }

        /// <summary>
        /// Creates and saves a record only when userProviderKey equals the ticket's SubmitterKey;
        /// otherwise it returns null and nothing is stored. It saves immediately, so later queries
        /// in the same call can find the new record.
        /// </summary>
        private TicketSatisfaction CreateTicketSatisfaction(int satisfactionId, int ticketId, string userProviderKey, int? satisfactionOptionId = null, double? value = null, string comment = null)
        {
            var ticket = _ticketRepository.Get(ticketId);
            if (ticket.SubmitterKey == userProviderKey)
            {
                var urlHash = Guid.NewGuid().ToString();
                // New GUIDs are drawn until one is not used by any existing record, because
                // UrlHash alone identifies the record in the feedback link.
                while (_ticketSatisfactionRepository.Query().Any(an => an.UrlHash == urlHash))
                {
                    urlHash = Guid.NewGuid().ToString();
                }
                var returnData = new TicketSatisfaction()
                {
                    SatisfactionId = satisfactionId,
                    TicketId = ticketId,
                    CreatedUtc = DateTime.UtcNow,
                    UrlHash = urlHash,
                    SatisfactionOptionId = satisfactionOptionId,
                    UserProviderKey = userProviderKey,
                    Value = value,
                    Text = comment
                };
                _ticketSatisfactionRepository.Insert(returnData);
                _unitOfWork.SaveChanges();
                return returnData;
            }
            return null;
        }
        #endregion

        #region email
        /// <summary>
        /// Builds one link per option, ordered by Index. Each link carries the option id as an
        /// optionId query parameter and an inline base64 image from GetImage.
        /// </summary>
        private string CreateOptionsForEmail(List<SatisfactionOption> options, string url)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.Append("<div>");
            foreach (var opt in options.OrderBy(or => or.Index))
            {
                stringBuilder.Append("<a href=\"" + url + "?optionId=" + opt.Id + "\" style=\"margin:5px;\"><img src=\"data:image/png;base64," + Convert.ToBase64String(GetImage(opt.Id)) + "\" /></a>");
            }
            stringBuilder.Append("</div>");
            return stringBuilder.ToString();
        }
        #endregion
        #region cron

        /// <summary>
        /// Runs the delayed invitations and returns how many tickets it attempted. That count
        /// includes tickets that the private sender skipped for lack of an email address or
        /// subject.
        /// </summary>
        public int SendSatisfactionEmails(string url)
        {
            var emailsSend = 0;
            var satisfactions = _satisfactionRepository.Query().Where(wh => wh.SendEmail).ToList();
            foreach(var satisfaction in satisfactions)
            {
                // The cutoff is now minus the survey's delay. With a 24-hour delay, a run at noon
                // selects tickets closed at or before noon the day before.
                var afterDateTime = DateTime.UtcNow.AddHours(-satisfaction.SendAfterClosureHours);
                // Only tickets that already have an unanswered, unsent record are picked. Those
                // records come from the service-based SendSatisfactionEmail or from
                // SetSatisfactionForce.
                var tickets = _ticketRepository.Query().Where(tc => tc.Closed && tc.ClosedUTC <= afterDateTime && tc.TicketSatisfactions.Any(an => an.SatisfactionId == satisfaction.Id && an.IsCompleted == false && an.EmailWasSent == false)).ToList();
                foreach(var ticket in tickets)
                {
                    emailsSend++;
                    SendSatisfactionEmail(satisfaction, ticket.Id, url);
                }
                // Saving per survey persists the EmailWasSent flags set during this batch.
                if(tickets.Count > 0)
                {
                    _unitOfWork.SaveChanges();
                }
            }
            return emailsSend;
        }

        /// <summary>
        /// Lists the surveys a user may still add by hand: those marked CanAddManually, applying to
        /// the service, and not yet present on the ticket.
        /// </summary>
        public List<Satisfaction> GetAllSatisfactions(int ticketId, int? serviceId)
        {
            return _satisfactionRepository.Query().Where(wh => wh.CanAddManually && (!wh.Services.Any() || wh.Services.Any(an => an.Id == serviceId)) && !wh.TicketSatisfactions.Any(an => an.TicketId == ticketId)).ToList();
        }
        #endregion

        #region reports

        public IQueryable<TicketSatisfaction> GetAllTicketSatisfactionsAsQuery()
        {
            return _ticketSatisfactionRepository.Query();
        }

        public bool ExistMetricsValueForUser(string userProviderKey, SatisfactionMetricsEnum type)
        {
            // Counts only completed answers of surveys with the given metrics type. This is the
            // same filter GetMetricsValueForUser aggregates over.
            return GetAllTicketSatisfactionsAsQuery().Any(wh => wh.Satisfaction.MetricsType == type && wh.IsCompleted && wh.UserProviderKey == userProviderKey);
        }

        public bool ExistMetricsValueForCustomer(int customerId, SatisfactionMetricsEnum type)
        {
            return GetAllTicketSatisfactionsAsQuery().Any(wh => wh.Satisfaction.MetricsType == type && wh.IsCompleted && wh.Ticket.CustomerId == customerId);
        }

        /// <summary>
        /// Each completed answer is grouped under the first threshold its Value reaches. CES takes
        /// (high − low) / total × 100; for example 6 answers at 0.85 or more, 2 in between and 2
        /// below 0.65 give (6 − 2) / 10 × 100 = 40. Csat is the share reaching 0.625; for example 7
        /// of 10 give 70. With no completed answers the sum is zero, the division gives NaN, and
        /// Convert.ToInt32 throws. Any other type returns 0.
        /// </summary>
        public int GetMetricsValueForCustomer(int customerId, SatisfactionMetricsEnum type)
        {
            switch (type)
            {
                case SatisfactionMetricsEnum.CES:
                    // Thresholds run from highest to lowest, so FirstOrDefault gives the highest
                    // one the value reaches. A Value of 0.7 falls under 0.65, and 0.3 under 0.
                    float[] ranges = { 0.85f, 0.65f, 0 };
                    var resultCes = GetAllTicketSatisfactionsAsQuery().Where(wh => wh.Satisfaction.MetricsType == SatisfactionMetricsEnum.CES && wh.IsCompleted && wh.Ticket.CustomerId == customerId).GroupBy(value => ranges.Where(x => value.Value >= x).FirstOrDefault()).Select(sl => new { sl.Key, Count = sl.Count() }).ToList();
                    var sumCes = resultCes.Sum(sm => sm.Count);
                    return Convert.ToInt32(Math.Round(((float)(resultCes.FirstOrDefault(fr => fr.Key == ranges[0])?.Count ?? 0) - (resultCes.FirstOrDefault(fr => fr.Key == ranges[2])?.Count ?? 0)) / Convert.ToDouble(sumCes) * 100));
                case SatisfactionMetricsEnum.Csat:
                    float[] rangesCsat = { 0.625f, 0 };
                    var resultCsat = GetAllTicketSatisfactionsAsQuery().Where(wh => wh.Satisfaction.MetricsType == SatisfactionMetricsEnum.Csat && wh.IsCompleted && wh.Ticket.CustomerId == customerId).GroupBy(value => rangesCsat.Where(x => value.Value >= x).FirstOrDefault()).Select(sl => new { sl.Key, Count = sl.Count() }).ToList();
                    var sumCsat = resultCsat.Sum(sm => sm.Count);
                    return Convert.ToInt32(Math.Round((float)((resultCsat.FirstOrDefault(fr => fr.Key == rangesCsat[0])?.Count ?? 0) / Convert.ToSingle(sumCsat) * 100)));
            }
            return 0;
        }

        /// <summary>
        /// Same computation as GetMetricsValueForCustomer, but filtered by the answering user
        /// instead of the ticket's customer.
        /// </summary>
        public int GetMetricsValueForUser(string userProviderKey, SatisfactionMetricsEnum type)
        {
            switch (type)
            {
                case SatisfactionMetricsEnum.CES:
                    float[] ranges = { 0.85f, 0.65f, 0 };
                    var resultCes = GetAllTicketSatisfactionsAsQuery().Where(wh => wh.Satisfaction.MetricsType == SatisfactionMetricsEnum.CES && wh.IsCompleted && wh.UserProviderKey == userProviderKey).GroupBy(value => ranges.Where(x => value.Value >= x).FirstOrDefault()).Select(sl => new { sl.Key, Count = sl.Count() }).ToList();
                    var sumCes = resultCes.Sum(sm => sm.Count);
                    return Convert.ToInt32(Math.Round(((float)(resultCes.FirstOrDefault(fr => fr.Key == ranges[0])?.Count ?? 0) - (resultCes.FirstOrDefault(fr => fr.Key == ranges[2])?.Count ?? 0)) / Convert.ToDouble(sumCes) * 100));
                case SatisfactionMetricsEnum.Csat:
                    float[] rangesCsat = { 0.625f, 0 };
                    var resultCsat = GetAllTicketSatisfactionsAsQuery().Where(wh => wh.Satisfaction.MetricsType == SatisfactionMetricsEnum.Csat && wh.IsCompleted && wh.UserProviderKey == userProviderKey).GroupBy(value => rangesCsat.Where(x => value.Value >= x).FirstOrDefault()).Select(sl => new { sl.Key, Count = sl.Count() }).ToList();
                    var sumCsat = resultCsat.Sum(sm => sm.Count);
                    return Convert.ToInt32(Math.Round((float)((resultCsat.FirstOrDefault(fr => fr.Key == rangesCsat[0])?.Count ?? 0) / Convert.ToSingle(sumCsat) * 100)));
            }
            return 0;
        }
        #endregion
        /// <summary>
        /// Returns the option's own Icon bytes when set, otherwise the default bitmap for the
        /// option's Type and Index, converted to bytes with ImageConverter. An unknown id is logged
        /// before falling through.
        /// </summary>
        public byte[] GetImage(int id)
        {
            var option = GetOption(id);
            if (option == null)
                Logs.AddErrorLog(id + " satisfaction GetImage");

            if (option != null && option.Icon != null)
                return option.Icon;

            var converter = new ImageConverter();
            return (byte[])converter.ConvertTo(GetDefaultBitmap((int)option.Type, option.Index), typeof(byte[]));           
        }

        /// <summary>
        /// Loads an embedded resource named after this class's namespace plus
        /// ".Resources.Satisfaction.", chosen by option count and position. Two maps index 0 to
        /// face 3 and any other index to 5. Three maps to faces 3–5. Four maps to faces 2, 3, 5 and
        /// 6, skipping 4. Five maps to faces 2–6. Seven maps to faces 1–7. Ten uses num-dark plus
        /// the index itself. Any other type returns null.
        /// </summary>
        public Bitmap GetDefaultBitmap(int type, int index)
        { 
            var startUrl = GetType().Namespace + ".Resources.Satisfaction.";

            var assembly = GetType().Assembly;
            Bitmap bitmap = null;
            switch ((IconTypeEnum)type)
            {
                case IconTypeEnum.Two:
                    bitmap = index == 0 ? new Bitmap(assembly.GetManifestResourceStream(startUrl + "face-dark3.png")) : new Bitmap(assembly.GetManifestResourceStream(startUrl + "face-dark5.png"));
                    break;
                case IconTypeEnum.Three:
                    bitmap = new Bitmap(assembly.GetManifestResourceStream(startUrl + "face-dark" + (index + 3).ToString() + ".png"));
                    break;
                case IconTypeEnum.Four:
                    // Indexes 0 and 1 add 2 and higher indexes add 3, so index 2 maps to face 5
                    // and index 3 to face 6.
                    bitmap = new Bitmap(assembly.GetManifestResourceStream(startUrl + "face-dark" + (index + 2 + (index < 2 ? 0 : 1) ).ToString() + ".png"));
                    break;
                case IconTypeEnum.Five:
                    bitmap = new Bitmap(assembly.GetManifestResourceStream(startUrl + "face-dark" + (index + 2).ToString() + ".png"));
                    break;
                case IconTypeEnum.Seven:
                    bitmap = new Bitmap(assembly.GetManifestResourceStream(startUrl + "face-dark" + (index + 1).ToString() + ".png"));
                    break;
                case IconTypeEnum.Ten:
                    bitmap = new Bitmap(assembly.GetManifestResourceStream(startUrl + "num-dark" + index.ToString() + ".png"));
                    break;
            }
            return bitmap;
        }

        public SatisfactionResult GetSatisfactionForTicket(int id, int ticketId)
        {
            return _satisfactionRepository.GetSatisfactionForTicket(id, ticketId);
        }

        /// <summary>
        /// Removes only the records of surveys flagged SendAfterReopen. A later
        /// SendSatisfactionEmail then creates fresh unsent records, and the invitation can go out
        /// again.
        /// </summary>
        public void DeleteSatisfactionsForTicket(int ticketId)
        {
            var ticketSatisfactions = _ticketSatisfactionRepository.Query().Where(wh => wh.TicketId == ticketId && wh.Satisfaction.SendAfterReopen).ToList();
            foreach (var ticketSatisfaction in ticketSatisfactions)
            {
                _ticketSatisfactionRepository.Delete(ticketSatisfaction);
            }
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Removes the first record for this ticket and survey. When none exists, nothing is saved.
        /// </summary>
        public void DeleteSatisfactionInTicket(int ticketId, int satisfactionId)
        {
            var ticketSatisfaction = _ticketSatisfactionRepository.Query().FirstOrDefault(f => f.TicketId == ticketId && f.SatisfactionId == satisfactionId);
            if (ticketSatisfaction != null)
            {
                _ticketSatisfactionRepository.Delete(ticketSatisfaction);
                _unitOfWork.SaveChanges();
            }
        }
    }
}
