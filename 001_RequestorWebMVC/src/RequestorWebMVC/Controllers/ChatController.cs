/*
 * Serves the chat pages and AJAX endpoints for operators, administrators and the guest widget.
 * Persisted sessions are read through the chat service, and live sessions through
 * ChatMemoryStorage. History actions filter, order and page guest sessions, then project each into
 * anonymous JSON enriched with user data looked up through MembershipR. Widget actions render a
 * chat profile's view to a string, cut out its script or style block and stream it back as a file
 * with no-cache headers. Messenger actions page and search messages by id, and further actions
 * handle attachments, ticket and user relations, PDF export and the offline form, which can send
 * an email and open a ticket.
 */
using LocalResources;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using Requestor.Application.Core;
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Emails;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Hubs.Chat;
using Requestor.Application.Core.Localization;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Chat;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using ChatGuestSession = Requestor.Domain.Model.Entities.ChatGuestSession;
using ChatFacebookSession = Requestor.Domain.Model.Entities.ChatFacebookSession;
using ChatMessage = Requestor.Domain.Model.Entities.ChatMessage;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using RequestorWebMVC.CustomSerializers;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;
using RequestorWebMVC.Views.Chat;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Controllers
{
	/// <summary>
	/// Every action needs the Operator or Administrator role through this attribute; several
	/// actions below carry AllowAnonymous or a stricter ExtendedAuthorize of their own.
	/// </summary>
	[ExtendedAuthorize(Roles = "Operator,Administrator")]
	public class ChatController : Controller
	{
		private readonly IUserDetailService _userDetailService;
		private readonly IChatService _chatService;
		private readonly ICalendarService _calendarService;
		private readonly IUserService _userService;
		private readonly ITicketService _ticketservice;
		/// <summary>
		/// SearchMessages and LoadMessageCluster both pass this size to GetMessagesCluster, so both
		/// return clusters of the same size around a message.
		/// </summary>
		private const int MessageClusterSize = 10;

		public ChatController(IChatService chatService, ICalendarService calendarService,
			IUserService userService, IUserDetailService userDetailService, ITicketService ticketservice)
		{
			_userDetailService = userDetailService;
			_chatService = chatService;
			_calendarService = calendarService;
			_userService = userService;
			_ticketservice = ticketservice;
		}

		public ActionResult Index()
		{
			return View();
		}

		public ActionResult History()
		{
			return View();
		}

		/// <summary>
		/// If the session does not exist, the action returns null instead of a partial view, so the
		/// caller gets an empty response.
		/// </summary>
		public PartialViewResult ChatTicketRelation(string id)
		{
			var chatSession = _chatService.GetChatSession<ChatGuestSession>(id);
			// Copies the ticket ids into a new list so that the partial view receives a plain
			// collection rather than the session's relation objects.
			var model =
				(chatSession is null ? null : new List<int>(chatSession.ChatSessionInTickets.Select(sl => sl.TicketId))) as
					ICollection<int>;
			return model != null ? PartialView("_ChatTicketRelation", model) : null;
		}

		/// <summary>
		/// Uses only the first operator of the session. signalOperator is null when there is no
		/// operator or when MembershipR finds no user for the key. The name and key come from the
		/// session's operator record, and the photo data comes from the user.
		/// </summary>
		private dynamic ChatSession2GuestHistoryItem(ChatGuestSession chatSession)
		{
			var operatorInSession = chatSession.ChatSessionOperators.FirstOrDefault();
			var signalOperator = operatorInSession is null
				? null
				: MembershipR.GetUserByUserProviderKey(operatorInSession.OperatorProviderKey);

			return new
			{
				creationDate = chatSession.CreationDateUtc,
				chatSessionId = chatSession.Id,
				signalOperator = signalOperator is null
					? null
					: new
					{
						fullName = operatorInSession.OperatorFullName,
						operatorPk = operatorInSession.OperatorProviderKey,
						photo = signalOperator.HasPhoto,
						photoColor = signalOperator.Color,
						photoInitials = signalOperator.Initials
					}
			};
		}

		public JsonResult GetGuestHistorySummary(string id)
		{
			// Skip(1) drops the newest session, which GetGuestHistory treats as the ongoing one.
			// ToArray runs the query before the projection, because the projection calls
			// MembershipR for each row.
			var data = _chatService.ChatGuestSessionsQuery()
				.Where(s => s.GuestId == id)
				.OrderByDescending(s => s.CreationDateUtc)
				.Skip(1)
				.ToArray()
				.Select(s => ChatSession2GuestHistoryItem(s));

			return new JsonNetResult {Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
		}

		public JsonResult GetGuestHistoryDetail(string id)
		{
			var cs = _chatService.ChatGuestSessionsQuery().FirstOrDefault(s => s.Id == id);

			// Stays null when no session has the id, so the client receives a JSON null.
			dynamic data = null;
			if (cs != null)
			{
				data = new
				{
					chatProfileKey = cs.ChatProfile.Key,
					creationDate = cs.CreationDateUtc,
					messages = cs.ChatMessages.Select(m => new ChatGuestMessage(m, null))
				};
			}

			return new JsonNetResult {Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet};
		}

		public JsonResult GetGuestHistory(string id)
		{
			var guestSessions = _chatService.ChatGuestSessionsQuery().Where(s => s.GuestId == id);

			var lastGuestSession = guestSessions
				.OrderByDescending(s => s.CreationDateUtc)
				.Skip(1)
				.FirstOrDefault(); // the latest session is skipped because it is the actual ongoing session

			// count includes the ongoing session, but latest is the second-newest one. With three
			// sessions, count is 3 and latest is the middle one by date. With a single session,
			// latest is null.
			var guestHistoryModel = new {count = guestSessions.Count(), latest = lastGuestSession == null?null: new{id = lastGuestSession.Id, date = lastGuestSession.CreationDateUtc}};

			return new JsonNetResult
			{
				Data = guestHistoryModel,
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		/// <summary>
		/// page is 1-based, rows is the page size, sidx is the sort column and sord is the sort
		/// direction. timespan and operators are optional filters.
		/// </summary>
		public JsonResult GetAllHistories(int page, int rows, string sidx, string sord, string timespan,
			List<string> operators)
		{
			var user = MembershipR.GetUser();

			DateTime? fromUtc = null;
			DateTime? untilUtc = null;
			if (!string.IsNullOrEmpty(timespan))
			{
				// timespan holds two local dates joined by '-', read in the user's time zone. One
				// day is added to the end date, so sessions created at any time on that day still
				// match. Because of the split, the date strings themselves cannot contain '-'.
				var parsed = timespan.Split('-');
				fromUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(parsed[0]), user.TimeZone);
				untilUtc = TimeZoneInfo.ConvertTimeToUtc(DateTime.Parse(parsed[1]).AddDays(1), user.TimeZone);
			}

			var sessions = _chatService.ChatGuestSessionsQuery();
			if (fromUtc.HasValue)
			{
				sessions = sessions.Where(wh => wh.CreationDateUtc >= fromUtc);
			}

			if (untilUtc.HasValue)
			{
				sessions = sessions.Where(wh => wh.CreationDateUtc <= untilUtc);
			}

			if (operators != null && operators.Any())
			{
				// A list that holds only empty strings applies no operator filter. Otherwise a
				// session matches if any of its operators has one of the given keys.
				if (operators.Any(an => !string.IsNullOrEmpty(an)))
				{
					sessions = sessions.Where(wh => wh.ChatSessionOperators.Any(an => operators.Contains(an.OperatorProviderKey)));
				}
			}
            // The grid column "CreationDate" is mapped to the entity property. Any other sidx
            // value is used unchanged as a property name in the dynamic ordering below.
            if (sidx == "CreationDate")
		    {
		        sidx = "CreationDateUtc";
		    }
			// Uses a System.Linq.Dynamic.Core ordering string. Any sord other than "asc",
			// including null, sorts descending.
			sessions = sessions.OrderBy(sidx + (sord != "asc" ? " descending" : ""));
			// For page 3 with 20 rows, this skips 40 and takes 20. ToList runs the query before
			// the projections, which call MembershipR and render a partial view per row.
			var data = sessions.Skip((page - 1)*rows)
				.Take(rows).ToList().Select(sl => new
				{
					sl,
					signalOperator = MembershipR.GetUserByUserProviderKey(sl.ChatSessionOperators.FirstOrDefault()?.OperatorProviderKey)
				})
				.Select(dt => new
				{
					dt.sl.Id,
					dt.sl.ChatProfile.Name,
					guestName = MembershipR.GetUserByUserProviderKey(dt.sl.GuestId)?.FullName
								??
								(dt.sl.UserId == null
									? dt.sl.ChatForm?.Name ?? dt.sl.GuestId
									: MembershipR.GetUserByUserProviderKey(dt.sl.UserId)?.FullName)
					,
					geolocation = dt.sl.ChatConnection == null ? string.Empty : dt.sl.ChatConnection?.City + ", " + dt.sl.ChatConnection?.Region + ", " + dt.sl.ChatConnection?.Country,
					tickets = dt.sl.ChatSessionInTickets.Select(t => new
					{
						id = t.TicketId,
						subject = t.Ticket.Subject,
						reference = t.Ticket.TicketREF
					}),
					html = this.RenderPartialViewToString("~/Views/Shared/_UserAvatar.cshtml",
						new UserAvatarModel(dt.sl.ChatSessionOperators.FirstOrDefault()?.OperatorProviderKey,
							"timeline-badge badge-small inline vertical-middle")),
					userProviderKey = dt.signalOperator?.UserProviderKey,
					color = dt.signalOperator?.Color,
					initials = dt.signalOperator?.Initials,
					fullname = dt.signalOperator?.FullName,
					date = TimeZoneInfo.ConvertTimeFromUtc(dt.sl.CreationDateUtc, user.TimeZone).ToString("g"),
					duration = dt.sl.ChatLength,
					waitingTime = dt.sl.HostWaitingLength
				});

			// total is a page count. For example, 45 matching sessions with 20 rows give
			// Math.Ceiling(2.25) = 3. The count runs on the filtered query without paging, and the
			// same page data is sent under both chatSessions and rows.
			return Json(new
			{
				page,
				total = Math.Ceiling(sessions.Count()/(double)rows),
				chatSessions = data,
				rows = data
			}, JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// A missing session adds an error message and redirects to History instead of rendering.
		/// </summary>
		public ActionResult GuestSession(string id)
		{
			var chatSession = _chatService.GetChatSession<ChatGuestSession>(id);
			if (chatSession is null)
			{
				SharedStuff.ShowMessage(this, LocalResources.Chat.History.SessionDetailNotExist, MessageType.Error);
				return RedirectToAction("History");
			}

			var model = new ChatGuestSessionModel
			{
				ChatModel = ChatModel.ChatProfileToChatModel(chatSession.ChatProfile, null, Languages.GetUsersCultureInfo(Request)),
				LoggedUser = MembershipR.GetUser(),
				ChatSession = chatSession,
				ExternalGuest = chatSession is ChatFacebookSession,
				User = MembershipR.GetUserByUserProviderKey(chatSession.UserId)
			};

			// The message projection refers to model.ChatModel, so it is assigned only after the
			// model and its ChatModel exist.
			model.Messages = chatSession.ChatMessages.Select(m => new ChatGuestMessage(m, model.ChatModel));


			// Candidate users are searched only when the session has no linked user and its chat
			// form has an email or a telephone to match on.
			if (chatSession.UserId == null && chatSession.ChatForm != null)
			{
				if (!string.IsNullOrEmpty(chatSession.ChatForm.Email) || !string.IsNullOrEmpty(chatSession.ChatForm.Telephone))
				{
					model.PotentialUsers =
						MembershipR.GetUsers(_userService.SearchForUser(chatSession.ChatForm.Email, chatSession.ChatForm.Telephone));
				}
			}

			return View(model);
		}

		/// <summary>
		/// A null ticketIds list creates nothing and returns false. Otherwise the relation is
		/// stored under the current user's key.
		/// </summary>
		public JsonResult CreateTicketRelation(string id, List<int> ticketIds)
		{
			if (ticketIds != null)
			{
				var user = MembershipR.GetUser();
				_chatService.CreateRelationBetweenTicketAndChatSession(id, ticketIds, user.UserProviderKey);
				return Json(true);
			}
			return Json(false);
		}

		public JsonResult DeleteTicketRelation(string id, int ticketId)
		{
			_chatService.DeleteRelationWithTicket(id, ticketId);
			return Json(true);
		}


		public PartialViewResult ReloadRelationShipsWithTicket(string id)
		{
			var chatSessionInTickets = _chatService.GetRelatedTickets(id);
			return PartialView("_ChatSessionInTickets", chatSessionInTickets);
		}

		/// <summary>
		/// id may be in any Guid format that Guid.TryParse accepts. If it fails to parse, the
		/// client gets an empty EmptyResult object as JSON. A valid id loads the profile including
		/// its localized texts.
		/// </summary>
		[AllowAnonymous]
		public JsonResult GetChatProfile(string id)
		{
			AddNoCacheHeaderToResponse();

			if (Guid.TryParse(id, out Guid guestChatProfileKey))
			{
				return GetChatProfile(guestChatProfileKey, true);
			}

			return Json(new EmptyResult(), JsonRequestBehavior.AllowGet);
		}

		[AllowAnonymous]
		public JsonResult GetChatSessionState(string id, string chatProfileKey)
		{
			AddNoCacheHeaderToResponse();

			// Looks up the live session held in memory, not a persisted one.
			var session = ChatMemoryStorage.GetSessionBySessionId(id);

			if (Guid.TryParse(chatProfileKey, out var chatProfileFormat))
			{
				// Operator availability is computed only when no live session exists. With a live
				// session it is null and existsSession is true.
				var chatProfileOperatorsAvailability = session == null
					? ChatMemoryStorage.GetChatProfileOperatorsAvailability(null, chatProfileFormat, DateTime.UtcNow)
					: (ChatProfileOperatorsAvailability?)null;

				return Json(new
				{
					chatProfileOperatorsAvailability,
					existsSession = session != null
				}, JsonRequestBehavior.AllowGet);
			}

			return Json(new EmptyResult(), JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// includingTexts decides whether the texts for the requesting user's language are loaded
		/// into the model. The public overload always passes true.
		/// </summary>
		private JsonResult GetChatProfile(Guid guestChatProfileKey, bool includingTexts)
		{
			var chatProfile = _chatService.Get(guestChatProfileKey);
			if (chatProfile != null)
			{
				var chatProfileModel =
					ChatModel.ChatProfileToChatModel(chatProfile, includingTexts ? ChatHelp.GetTextsByUserLanguage(Request, chatProfile, _chatService, _calendarService) : null, Languages.GetUsersCultureInfo(Request));
				return Json(chatProfileModel, JsonRequestBehavior.AllowGet);
			}

			return Json(new EmptyResult(), JsonRequestBehavior.AllowGet);
		}

		[AllowAnonymous]
		public ActionResult ChatMediaSession(string chatProfileKey)
		{
			// This action and ChatGuestSession share one body, so both render a view named after
			// the called action with the same model.
			return GetChatGuestSession(chatProfileKey);
		}

		[AllowAnonymous]
		public ActionResult ChatGuestSession(string chatProfileKey)
		{
			return GetChatGuestSession(chatProfileKey);
		}

		/// <summary>
		/// An unauthenticated request without a key gets a null result, meaning an empty response.
		/// The key must be in "D" format, i.e. 32 hex digits with hyphens.
		/// </summary>
		private ActionResult GetChatGuestSession(string chatProfileKey)
		{
			if (!Request.IsAuthenticated && chatProfileKey == null)
			{
				return null;
			}

			ChatModel chatModel = null;

			if (Guid.TryParseExact(chatProfileKey, "D", out var key))
			{
				var chatProfile = _chatService.Get(key);
				if (chatProfile != null)
				{
					chatModel = ChatModel.ChatProfileToChatModel(chatProfile, ChatHelp.GetTextsByUserLanguage(Request, chatProfile, _chatService, _calendarService), Languages.GetUsersCultureInfo(Request));
				}
			}
			// If the key does not parse or the profile is missing, the view is still rendered,
			// with a null model.
			return View(chatModel);
		}

		[AllowAnonymous]
		public ActionResult ChatWidget()
		{
			return View();
		}

		/// <summary>
		/// With no name, the view is found by the current action's name, so ChatWidgetLoader and
		/// ChatWidgetStyle each render their own view. FindPartialView renders without a layout.
		/// Setting ViewData.Model changes the model for anything else rendered later on this
		/// controller.
		/// </summary>
		private string ViewToString(object model = null, string name = null)
		{
			if (name == null)
			{
				name = this.ControllerContext.RouteData.Values["action"].ToString();
			}

			ViewData.Model = model;
			var viewEngineResult = ViewEngines.Engines.FindPartialView(ControllerContext, name);
			var viewResult = new StringWriter();
			var viewContext = new ViewContext(ControllerContext, viewEngineResult.View, ViewData, TempData, viewResult);
			viewEngineResult.View.Render(viewContext, viewResult);
			return viewResult.GetStringBuilder().ToString();
		}

		[AllowAnonymous]
		public FileResult ChatWidgetLoader(string id)
		{
			// When the chat hub is disabled by configuration, no loader script is served at all.
			if (RequestorConfig.loadedConfig.SignalR.DisableChatHub)
			{
				return null;
			}

			if (Guid.TryParseExact(id, "D", out var chatProfileKey))
			{
				var chatProfile = _chatService.Get(chatProfileKey);

				// Disabled profiles get a null result, the same as unknown ones.
				if (chatProfile != null && chatProfile.Enable)
				{
					var chatModel = ChatModel.ChatProfileToChatModel(chatProfile, ChatHelp.GetTextsByUserLanguage(Request, chatProfile, _chatService, _calendarService), Languages.GetUsersCultureInfo(Request));
					// Only the inner text of the first script element is returned, without the
					// tags. If the element is missing or empty, the result is null.
					var la = ExtractContentOfElement(ViewToString(chatModel), "script");
					if (la != null)
					{
						//this controller does not undergo authoriztion. Caching can result in serious security flaws.
						AddNoCacheHeaderToResponse();
						return File(GenerateStreamFromString(la), MimeMapping.GetMimeMapping(".js"));
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Unlike the loader, this does not check the hub switch and does not load localized texts,
		/// since only the style block is extracted.
		/// </summary>
		[AllowAnonymous]
		public FileResult ChatWidgetStyle(string id)
		{
			if (Guid.TryParseExact(id, "D", out var chatProfileKey))
			{
				var chatProfile = _chatService.Get(chatProfileKey);

				if (chatProfile != null && chatProfile.Enable)
				{
					var chatModel = ChatModel.ChatProfileToChatModel(chatProfile, null, Languages.GetUsersCultureInfo(Request));
					var st = ExtractContentOfElement(ViewToString(chatModel), "style");
					if (st != null)
					{
						//this controller does not undergo authoriztion. Caching can result in serious security flaws.
						AddNoCacheHeaderToResponse();
						return File(GenerateStreamFromString(st), MimeMapping.GetMimeMapping(".css"));
					}
				}
			}
			return null;

		}

		public FileResult ExportToPDF(string id)
		{
			var chatSession = _chatService.GetChatSession<ChatGuestSession>(id);
			// Returns null when no guest session has the id.
			if (chatSession is object)
			{
				return new PdfExportChatSessionResult(chatSession);
			}

			return null;
		}

		/// <summary>
		/// Provides list of available chat profiles
		/// </summary>
		/// <returns></returns>
		[AllowAnonymous]
		public JsonResult GetAllInternalChatProfiles()
		{
			AddNoCacheHeaderToResponse();

			// The request is passed in, so the helper can choose models for the requesting user.
			var chatModels = ChatHelp.GetInternalChatModels(Request);

			return Json(chatModels, JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// Loads messages for passed session which is less, or bigger then the first parameter (RowId)
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="idTreshold">Id for query messages which are after or before this item</param>
		/// <param name="next">true for next, false for previous</param>
		/// <returns></returns>
		public ActionResult LoadTresholdMessages(string sessionId, int idTreshold, bool next)
		{
			// Unknown sessions get a 404 before any message is read.
			if ((_chatService.ChatSessionsQuery().FirstOrDefault(s => s.Id == sessionId)) == null)
			{
				return new HttpNotFoundResult();
			}

			// The comparison is strict in both directions, so the threshold message itself is
			// never returned again.
			Expression<Func<ChatMessage, bool>> filter = next
				? (Expression<Func<ChatMessage, bool>>)(m => m.Id > idTreshold)
				: (m => m.Id < idTreshold);
			var messages = _chatService.GetMessages(sessionId, filter);

			// next takes the first 26 messages in the order GetMessages returns them. previous
			// takes the 26 highest ids below the threshold and reverses them into ascending order.
			// For example, a threshold of 100 with no gaps yields ids 74 to 99.
			return new JsonNetResult
			{
				Data = (next
					? messages.Take(26)
					: messages.OrderByDescending(m => m.Id).Take(26)
						.ToArray()
						.Reverse()).Select(m => new ChatMessengerMessage(m)),
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		/// <summary>
		/// Search messages which contains searchExpression and return index of first occurence. 
		/// </summary>
		/// <param name="sessionId"></param>
		/// <param name="searchExpression"></param>
		/// <returns></returns>
		public ActionResult SearchMessages(string sessionId, string searchExpression)
		{
			// Only messenger sessions are searched here; other session types get a 404.
			var chatMessengerSession = _chatService.ChatMessengerSessionsQuery()
				.FirstOrDefault(s => s.Id == sessionId);

			if (chatMessengerSession == null)
			{
				return new HttpNotFoundResult("Session id does not exist.");
			}

			if (string.IsNullOrWhiteSpace(searchExpression))
			{
				return new HttpStatusCodeResult(HttpStatusCode.BadRequest, $"Search expression is null or empty.");
			}

			// The query stays lazy. It is run again when messageIds is serialized, and also for
			// the ordering on the next line.
			var messageIdsWhichContainsSearchExpression = _chatService.SearchMessages(sessionId, searchExpression).Select(m => m.Id);
			// Picks the newest matching message. With no match, the value is 0, the int default,
			// and no cluster is loaded.
			int lastMessageOccurenceId = messageIdsWhichContainsSearchExpression.OrderByDescending(m => m).FirstOrDefault();

			var cluster = lastMessageOccurenceId == default(int) ? null : _chatService
					.GetMessagesCluster(sessionId, lastMessageOccurenceId,
						MessageClusterSize)
					.AsEnumerable()
					.Select(m => new ChatMessengerMessage(m));

			// index is the position of the newest match within the cluster, or -1 if FindIndex
			// does not find it.
			return new JsonNetResult
			{
				Data = new
				{
					messageIds = messageIdsWhichContainsSearchExpression,
					resultCluster = cluster == null ? null : new
					{
						cluster = cluster,
						index = cluster.ToList().FindIndex(m => m.Id == lastMessageOccurenceId)
					}
				},
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		public ActionResult LoadMessageCluster(string sessionId, int messageId)
		{
			var chatMessengerSession = _chatService.ChatMessengerSessionsQuery()
				.FirstOrDefault(s => s.Id == sessionId);

			if (chatMessengerSession == null)
			{
				return new HttpNotFoundResult("Session id does not exist.");
			}

			// index is -1 when the requested message is not inside the returned cluster.
			var cluster = _chatService.GetMessagesCluster(sessionId, messageId, MessageClusterSize).AsEnumerable().Select(m => new ChatMessengerMessage(m));
			return new JsonNetResult
			{
				Data = new
				{
					cluster = cluster,
					index = cluster.ToList().FindIndex(m => m.Id == messageId)
				},
				JsonRequestBehavior = JsonRequestBehavior.AllowGet
			};
		}

		/// <summary>
		/// Provides html templates for messanger
		/// </summary>
		/// <returns></returns>
		[OutputCache(Duration = Int32.MaxValue, VaryByParam = "ver;lng")]

		public ActionResult ChatMessengerTemplates()
		{
			// The output cache keeps this result for Int32.MaxValue seconds, one entry per ver and
			// lng value. Clients therefore get changed templates only when they ask with a new ver
			// or lng.
			return PartialView("_ChatMessengerTemplates");
		}

		public JsonResult GetVirtualMessengerSessions()
		{
			// When the messenger is disabled in configuration, an empty EmptyResult object is
			// returned instead of a list.
			if (RequestorConfig.loadedConfig.ChatMessenger.ChatMessengerEnabled)
			{
				// The first projection resolves each operator and wraps the last unseen message.
				// The second shapes the JSON. Dates are rebuilt or marked with DateTimeKind.Utc so
				// that the serializer writes them as UTC.
				var content = _chatService.GetChatMessengerVirtualPeerSessionsByOperators(MembershipR.GetUser().UserProviderKey).Select(eo =>
					new
					{
						Operator = MembershipR.GetUserByUserProviderKey(eo.OperatorProviderKey),
						eo.UnspottedMessagesCount,
						LastUnspottedMessage = eo.LastUnspottedMessageDate.HasValue ? new
						{
							Date = new DateTime(eo.LastUnspottedMessageDate.Value.Ticks, DateTimeKind.Utc),
							Text = eo.LastUnspottedMessageText,
							SenderProviderKey = eo.LastUnspottedMessageSenderProviderKey,
							SenderFullName = eo.LastUnspottedMessageSenderFullName,
							Type = eo.LastUnspottedMessageType
						} : null,
						eo.LastMessageDate,
						eo.LastActivity
					}).Select(eo =>
					new
					{
						signalOperator = new
						{
							userProviderKey = eo.Operator.UserProviderKey,
							fullName = eo.Operator.FullName,
							photo = eo.Operator.HasPhoto,
							initials = eo.Operator.Initials,
							color = eo.Operator.Color,
							anonymized = eo.Operator.Anonymized,
							photoUrlHash = eo.Operator.PhotoUrlHash
						},
						lastActivity = eo.LastActivity == null ? (DateTime?)null : DateTime.SpecifyKind(eo.LastActivity.Value, DateTimeKind.Utc),
						unspottedMessagesCount = eo.UnspottedMessagesCount,
						lastUnspottedMessage = eo.LastUnspottedMessage == null ? null : new
						{
							Date = new DateTime(eo.LastUnspottedMessage.Date.Ticks, DateTimeKind.Utc),
							Text = eo.LastUnspottedMessage.Text,
							SenderProviderKey = eo.LastUnspottedMessage.SenderProviderKey,
							SenderFullName = eo.LastUnspottedMessage.SenderFullName,
							Type = eo.LastUnspottedMessage.Type
						},
						lastMessageDate = eo.LastMessageDate == null ? (DateTime?)null : new DateTime(eo.LastMessageDate.Value.Ticks, DateTimeKind.Utc)
					}).ToArray();

				return new JsonNetResult { Data = content, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
			}

			return Json(new EmptyResult(), JsonRequestBehavior.AllowGet);
		}

		/// <summary>
		/// Provides all accesible chat profiles for the specified operator
		/// </summary>
		/// <param name="id">The User provider key of the operator</param>
		/// <returns></returns>
		public JsonResult GetAllChatProfilesForOperator(string id)
		{
			AddNoCacheHeaderToResponse();

			// A null id means the signed-in user. Unknown users and users who are not operators
			// get an empty result.
			var signalOperator = id == null ? MembershipR.GetUser() : MembershipR.GetUserByUserProviderKey(id);

			if (signalOperator is null || !signalOperator.IsOperator)
			{
				return Json(new EmptyResult(), JsonRequestBehavior.AllowGet);
			}

			var chatModels = _chatService.GetAllChatProfilesForOperator(signalOperator.UserProviderKey).AsEnumerable()
				.Select(p => ChatModel.ChatProfileToChatModel(p, null, Languages.GetCurrentCultureInfo())).ToArray();

			if (chatModels.Any())
			{
				// The same two notification flags are copied into every returned model. ForEach
				// runs on a list copy, but it changes the same model objects that the array holds.
				// SingleOrDefault throws if the settings hold the same resource twice.
				var nots = _userDetailService.GetUserWebNotifications(signalOperator.UserProviderKey);
				if (nots != null)
				{
					chatModels.ToList().ForEach(chatModel =>
					{
						// For current design, it is OK when some chat models receives notifications setting
						chatModel.WebNotifications = new ChatWebNotificationsModel
						{
							MessageReceived = nots.SingleOrDefault(wn => wn.NotificationResource == WebNotificationResourceEnum.ChatMessageReceived)?.Send ?? false,
							NewChatCreated = nots.SingleOrDefault(wn => wn.NotificationResource == WebNotificationResourceEnum.NewChatCreated)?.Send ?? false
						};
					});
				}

			}

			return Json(chatModels, JsonRequestBehavior.AllowGet);
		}
		/// <summary>
		/// Provides all operators full name for the specified chat profile
		/// </summary>
		/// <param name="id">Chat profile ID</param>
		/// <returns></returns>
		public JsonResult GetAllOperatorsForChatProfileKey(string id)
		{
			AddNoCacheHeaderToResponse();

			// Only "D" format keys are accepted; anything else gets an empty result.
			if (Guid.TryParseExact(id, "D", out var chatProfileKey))
			{
				var operators = _chatService.GetAllOperatorsFullNamesForChatProfile(chatProfileKey);
				return Json(operators, JsonRequestBehavior.AllowGet);
			}

			return Json(new EmptyResult(), JsonRequestBehavior.AllowGet);
		}

		[AllowAnonymous]
		public string UploadAttachmentAjax(int? chunk, string name, string identifierForAsyncAttachments)
		{
			// The upload is handled only when exactly one file is posted. The response is always
			// an empty string, and chunk is passed on for chunked uploads.
			if (Request.Files.Count == 1)
			{
				var file = Request.Files[0];
				ChatAttachment.UploadAttachmentAjax(chunk, name, identifierForAsyncAttachments, file);
			}

			return string.Empty;
		}

		[AllowAnonymous]
		public JsonResult GetFileAndSave(string identifierForAsyncAttachments, string sessionId, string userProviderKey)
		{
			// All files uploaded under the identifier are processed.
			var files = ChatAttachment.GetFiles(identifierForAsyncAttachments);

			foreach (var file in files)
			{
				// Each file is copied under a new Guid name before it is posted.
				var attachment = ChatAttachment.CopyFile(identifierForAsyncAttachments, file.Name, Guid.NewGuid().ToString());
				try
				{
					// Observing is started for each attachment message added to the live session.
					// The finally block stops it even when adding the message throws.
					ChatHub.StartObserving();
					ChatMemoryStorage.AddAttachmentMessage(sessionId, userProviderKey, attachment);
				}
				finally
				{
					ChatHub.StopObserving(null, null);
				}
			}

			return Json("Ok");
		}

		[OutputCache(Duration = 0)]
		public FileResult GetAttachment(string id, string fileName, string contentType)
		{
			// LoadFile runs twice: once to test for the file and once for the content. If nothing
			// is stored under the id, null is returned.
			if(ChatAttachment.LoadFile(id) != null)
			{
				var result = new FileStreamResult(new MemoryStream(ChatAttachment.LoadFile(id)), contentType)
				{
					FileDownloadName = fileName
				};
				return result;
			}
			return null;
		}

		/// <summary>
		/// The message must exist and be an attachment message, otherwise the response is 404. Its
		/// text holds the Attachment as JSON, and the stored file is looked up by its FileNameGuid.
		/// </summary>
		[AllowAnonymous]
		[OutputCache(Duration = 0)]
		public ActionResult Attachment(string fileName, string sessionId, int messageId)
		{
			var message = _chatService.GetMessage(sessionId, messageId);
			if(message == null || message.Type != ChatMessageType.Attachments)
			{
				return new HttpStatusCodeResult(HttpStatusCode.NotFound, "Message not found.");
			}

			var attachment = JsonConvert.DeserializeObject<Attachment>(message.Text);
			return GetAttachment(attachment.FileNameGuid.ToString(), attachment.FileName, attachment.ContentType);
		}

		private void AddNoCacheHeaderToResponse()
		{
			// Browsers and proxies are told not to store or reuse the response. These actions call
			// this before returning content that is served without sign-in.
			Response.AddHeader("Cache-Control", "no-store, no-cache, must-revalidate, post-check=0, pre-check=0");
			Response.AddHeader("Pragma", "no-cache");
		}

		/// <summary>
		/// Matches only the first occurrence of a bare tag without attributes. For example,
		/// "&lt;style&gt;a{}&lt;/style&gt;" gives startIndex 0, a start length of 7 and endIndex
		/// 10, so Substring(7, 3) returns "a{}". Empty content such as
		/// "&lt;style&gt;&lt;/style&gt;" makes 7 - 7 &lt;= 0, so it returns null.
		/// </summary>
		private static string ExtractContentOfElement(string htmlFragment, string elementName)
		{
			string start = "<" + elementName + ">";
			string end = "</" + elementName + ">";

			int startIndex = htmlFragment.IndexOf(start); // immediately after this is where the encapsulated text begins
			int endIndex = htmlFragment.IndexOf(end); // immediately before this is where the encapsulated text ends

			// return null if we can't find the element
			if (startIndex < 0 || endIndex - start.Length <= startIndex) return null;

			return htmlFragment.Substring((startIndex + start.Length), endIndex - startIndex - start.Length);
		}

		private static Stream GenerateStreamFromString(string s)
		{
			var stream = new MemoryStream(s.Length);
			// The writer encodes as UTF-8. It is flushed but not disposed, because disposing it
			// would close the stream being returned.
			var sw = new StreamWriter(stream);
			sw.Write(s);
			sw.Flush();
			// Rewinds the stream so the FileResult reads it from the start.
			stream.Position = 0;
			return stream;
		}

		public JsonResult SetUserRelation(string chatSessionId, string userProviderKey)
		{
			_chatService.SetChatSessionUser(chatSessionId, userProviderKey);
			return Json(true);
		}

		public JsonResult DeleteUserRelation(string chatSessionId)
		{
			// Passing null removes the link between the session and a user.
			_chatService.SetChatSessionUser(chatSessionId, null);
			return Json(true);
		}

		[HttpPost]
		[ExtendedAuthorize(Roles = "Administrator")]
		public JsonResult DeleteChatSessions(string[] sessionIds)
		{
			// Sessions still held in ChatMemoryStorage are left out, so live sessions are never
			// deleted by this action.
			_chatService.DeleteSessions(sessionIds.Except(ChatMemoryStorage.Sessions.Select(s => s.SessionId)));
			return Json(true);
		}

		/// <summary>
		/// Bound from the request for PartialChatMessengerSettings.
		/// </summary>
		public class SaveMessengerUserSettingsModel
		{
			public string UserProviderKey
			{
				get;
				set;
			}
			public bool Minimization
			{
				get;
				set;
			}
			public bool Sounds
			{
				get;
				set;
			}
		}

		public PartialViewResult PartialChatMessengerSettings(SaveMessengerUserSettingsModel model)
		{
			// Saves the settings first, so the re-rendered partial shows the stored values.
			_chatService.SetMessengerUserSettings(new ChatMessengerUserSettings
			{
				UserProviderKey = model.UserProviderKey,
				Minimization = model.Minimization,
				Sounds = model.Sounds
			});
			return PartialView("_MessengerChatsSettings", ChatHelp.GetMessengerModel(model.UserProviderKey));
		}


		public FileResult ExportToPDFChatSessions(string[] sessionIds)
		{
			// The query is passed to the export unexecuted and selects only guest sessions whose
			// ids are in the list.
			var chatSessions = _chatService.ChatGuestSessionsQuery().Where(s => sessionIds.Contains(s.Id));

			if (chatSessions is object)
			{
				return new PdfExportChatSessionResult(chatSessions);
			}

			return null;
		}

		/// <summary>
		/// Anonymous POST. ValidateInput(false) lets markup-like text through request validation,
		/// and every user value is HTML-encoded before it goes into the email body.
		/// </summary>
		[HttpPost]
		[ValidateInput(false)]
		[AllowAnonymous]
		public JsonResult SendOfflineForm(string id, string sessionId, string name, string fromAddress,
			string text, GeoModel geo, string hostUrl)
		{
			if (Guid.TryParse(id, out var chatProfileKey))
			{
				var chatProfile = _chatService.Get(chatProfileKey);

				// Returns false when the profile is unknown or its offline form is inactive.
				if (chatProfile == null || !chatProfile.ActiveOffLineForm)
				{
					return Json(false);
				}

				var result = true;
				string message = null;

				var subject = string.Format(ControllerResources.ChatController.OfflineFormSubject, name);
				var htmlBody = string.Format(ControllerResources.ChatController.OfflineFormHtmlBody,
					HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(text), HttpUtility.HtmlEncode(fromAddress),
					HttpUtility.HtmlEncode(hostUrl),
					HttpUtility.HtmlEncode(geo.City + ", " + geo.Region + ", " + geo.Country), chatProfile.Name);

				// The form is recorded before the email and ticket steps, so the record is kept
				// even if those steps fail.
				_chatService.InsertOfflineFormSending(chatProfileKey, sessionId, name, fromAddress, text, DateTime.UtcNow);
				if (chatProfile.OfflineFormEnableSendEmail)
				{

					var email = new Email
					{
						Subject = subject,
						Html = true,
						Body = htmlBody,
						FromAddress = fromAddress,
						FromFriendlyName = name,
						To =
							chatProfile.ChatProfileUsersAndEmails.Select(ue => new EmailTo { EmailAddress = ue.Email })
								.ToArray()
					};

					// On failure, result is false and message holds the error text from SendEmail.
					result = EmailCore.SendEmail(out message, email);

				}

				if (chatProfile.OfflineFormEnableCreateTicket)
				{
					// The sender is matched to an existing user by email. If there is none, an
					// end-user account is created, in Czech if the request culture is "cs" and in
					// English otherwise.
					var userProviderKey = MembershipR.GetUserByEmail(fromAddress)?.UserProviderKey;
					if (userProviderKey is null)
					{

						var languageEnum = Languages.GetUsersCultureInfo(Request).TwoLetterISOLanguageName == "cs" ? LanguageEnum.cs : LanguageEnum.en;

						try
						{
							userProviderKey = MembershipR.CreateAccountFromEmail(fromAddress, name,
								languageEnum, RolesEnum.EndUser, ActionInterfaceSourceEnum.Chat)?.UserProviderKey;
						}
						catch (Exception ex)
						{
							// The error is captured rather than thrown. With userProviderKey still
							// null, the ticket step is skipped.
							result = false;
							message = ex.Message;
						}

					}
					if (userProviderKey != null)
					{
						try
						{
							// The service tree id is stored as a string and used only if it parses
							// to a positive number. The mailbox is used only if it is positive;
							// otherwise null is passed for it.
							_ticketservice.InsertTicket(chatProfile.OfflineFormTicketType, null,
									int.TryParse(chatProfile.OfflineFormServiceTreeId, out var serviceTreeId) && serviceTreeId > 0
											? serviceTreeId
											: (int?)null, chatProfile.OfflineFormMailboxId > 0 ? chatProfile.OfflineFormMailboxId : (int?)null, subject,
									userProviderKey, null, null, htmlBody, true, TicketSourceEnum.Chat, null,
									null, null, null, null, null, null, null, null, null, false,
									null, null, null, null, null, null, ActionInterfaceSourceEnum.Web, null, out _, out _);
						}
						catch (Exception ex)
						{
							// A ticket error overwrites any earlier email error message.
							result = false;
							message = ex.Message;
						}
					}
				}

				// The client gets "OK" only when every step that ran succeeded; otherwise it gets
				// the last error message.
				return Json(result ? "OK" : message);
			}

			// An id that is not a Guid gets false.
			return Json(false);
		}

		/// <summary>
		/// Administrators only. The action redirects to the OAuth dialog, asking for the
		/// page-management and page-messaging scopes.
		/// </summary>
		[ExtendedAuthorize(Roles = "Administrator")]
		public ActionResult FacebookMessengerSubscription(string chatProfileId, bool unsubscribe)
		{
			string applicationId = "YOUR_FACEBOOK_APP_ID";
			string[] scope = new string[] { "manage_pages", "pages_messaging" };
			const string facebookOauthDialogBaseUrl = "https://www.facebook.com/v5.0/dialog/oauth";

			// state is a comma-joined list of a random string, the value from
			// RequestorSecret.GetSecret, the unsubscribe flag, the chat profile id and the base
			// URL. redirect_uri points to the configured hub URL.
			return Redirect(string.Format("{0}?client_id={1}&scope={2}&return_scopes={3}&state={4}&redirect_uri={5}",
				facebookOauthDialogBaseUrl, applicationId,
				string.Join(",", scope), true.ToString().ToLower(),
				string.Join(",", new string[] {
					ChatUtils.RandomString(6, "a#"),
					RequestorSecret.GetSecret().ToString(),
					unsubscribe.ToString().ToLower(),
					chatProfileId,
					RequestorConfig.loadedConfig.BaseUrl }),
				RequestorConfig.loadedConfig.RequestorHubUrl));
		}
	}
}
