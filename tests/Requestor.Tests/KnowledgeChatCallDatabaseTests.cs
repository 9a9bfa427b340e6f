/*
 * Database tests that drive the knowledge base, document folders, web chat and call services
 * against a real database, each service resolved from the IoC container. Each test writes its
 * rows, then calls DbContextManager.RemoveCurrentThreadDbContext and resolves the services again,
 * so that its asserts read through a new context. Two helpers create a category and an incident
 * ticket and save each at once. The document and call-field tests create a user and sign it in
 * through DashboardReportInventoryDatabaseTests, signing out in a finally block so no later test
 * runs as that user. The guest chat test swaps the static user-storage list and restores it on the
 * way out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using Moq;
using Microsoft.AspNet.Identity;
using Requestor.Application.Core.Chat;
using Requestor.Application.Core.Roles;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Views.Chat;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The knowledge base, the documents, the chat and the calls on PostgreSQL, through the program's services and stores.
    /// </summary>
    [Collection("database")]
    public class KnowledgeChatCallDatabaseTests
    {
        /// <summary>
        /// Inserts a category visible to everyone through the knowledge base service and saves it
        /// at once, so the returned category already carries the Id that the article's
        /// MainCategoryId needs.
        /// </summary>
        private static KbCategory NewCategory(IKnowledgeBaseService knowledgeBase, string name)
        {
            var category = new KbCategory { Name = name, CreatedUTC = DateTime.UtcNow, LastUpdatedAtUTC = DateTime.UtcNow, Visibility = KnowledgeBaseVisibilityTypeEnum.Everyone };
            knowledgeBase.InsertCategory(category);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            return category;
        }

        /// <summary>
        /// Draws the next incident number from ITicketCounterRepository for TicketTypeIdREF,
        /// inserts and saves the ticket, and returns the key that the save assigns.
        /// </summary>
        private static int NewTicket(string subject)
        {
            var ticket = new Ticket { Subject = subject, TicketType = TicketTypeEnum.Incident, CreatedUTC = DateTime.UtcNow,
                TicketTypeIdREF = IoCWorker.Resolve<ITicketCounterRepository>().GetNewCounter(TicketTypeEnum.Incident) };
            IoCWorker.Resolve<ITicketRepository>().Insert(ticket);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            return ticket.Id;
        }

        [Fact]
        public void KnowledgeBase_AnArticleIsFoundByTheSearchOfItsTag()
        {
            var knowledgeBase = IoCWorker.Resolve<IKnowledgeBaseService>();
            var category = NewCategory(knowledgeBase, "Printers");
            // Stored as InsertArticle stores it, less the search index (App_Data, only in a request).
            var article = new KbArticle { Title = "Replacing the toner", TextHtml = "Open the cover.", MainCategoryId = category.Id, Categories = new List<KbCategory> { category }, CreatedUTC = DateTime.UtcNow, Visibility = KnowledgeBaseVisibilityTypeEnum.Everyone, Flags = new List<KbArticleTag> { new KbArticleTag { Name = "TonerCartridge", NameLower = "tonercartridge" } } };
            IoCWorker.Resolve<IKbArticleRepository>().Insert(article);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // Drops the context that tracked the new article, so the search below starts from a
            // fresh context.
            DbContextManager.RemoveCurrentThreadDbContext();

            knowledgeBase = IoCWorker.Resolve<IKnowledgeBaseService>();
            // Neither the title nor the text contains "Cartridge"; only the tag "TonerCartridge"
            // does, so the test expects the tag alone to bring the article in.
            Assert.Contains(knowledgeBase.SearchForArticles(true, true, new List<int>(), "Cartridge", "admin").ToList(), a => a.Id == article.Id);
            // With both flags false, a term that matches nothing and another user, the article is
            // still expected, because its Id is in the passed list.
            Assert.Contains(knowledgeBase.SearchForArticles(false, false, new List<int> { article.Id }, "nothing", "someone").ToList(), a => a.Id == article.Id);
            // A term found in no title, text or tag is expected to return an empty list.
            Assert.Empty(knowledgeBase.SearchForArticles(true, true, new List<int>(), "Stapler", "admin").ToList());
        }

        [Fact]
        public void Documents_AFolderWithoutTheUsersRuleIsNeitherListedNorDeleted()
        {
            DashboardReportInventoryDatabaseTests.SetUpAccounts();
            // The end user's key also owns both documents, so ownership alone does not let it
            // reach the restricted folder.
            var reader = MembershipR.CreateUser("docreader", "Secret-2026dr", null, RolesEnum.EndUser, "Dora", "Reader", null, TimeZoneInfo.Utc).User.UserProviderKey;
            var documents = IoCWorker.Resolve<IDocumentService>();
            // RestrictVisibility is set and no rule for the reader is added, so the reader gets no
            // access to this folder.
            var restricted = new Folder { Name = "Board papers", RestrictVisibility = true };
            var open = new Folder { Name = "Handbooks" };
            // Insert gives each folder its Id, which the documents below need for FolderId.
            documents.Insert(restricted);
            documents.Insert(open);
            var minutes = new Document { FolderId = restricted.Id, FileName = "minutes.txt", DateAddUTC = DateTime.UtcNow, UserProviderKey = reader, Source = DocumentSourceEnum.Link, SourceUrl = "http://intranet/minutes" };
            var handbook = new Document { FolderId = open.Id, FileName = "handbook.txt", DateAddUTC = DateTime.UtcNow, UserProviderKey = reader, Source = DocumentSourceEnum.Link, SourceUrl = "http://intranet/handbook" };
            documents.InsertDocument(minutes);
            documents.InsertDocument(handbook);
            DbContextManager.RemoveCurrentThreadDbContext();

            DashboardReportInventoryDatabaseTests.SignIn("docreader", reader);
            try
            {
                var controller = IoCWorker.Resolve<DocumentController>();
                // DocumentsData returns a JSON result whose Data is an anonymous object, so its
                // records and rows are read by reflection.
                var list = controller.DocumentsData(1, 10, "FileName", "asc", open.Id, null).Data;
                // One record: only the handbook lies in the open folder.
                Assert.Equal(1, list.GetType().GetProperty("records").GetValue(list));
                var row = ((System.Collections.IEnumerable)list.GetType().GetProperty("rows").GetValue(list)).Cast<object>().Single();
                Assert.Equal("handbook.txt", row.GetType().GetProperty("FileName").GetValue(row));
                // Assert.Throws<Exception> passes only on that exact type, not on a subclass, so
                // each denied action must throw a plain Exception.
                Assert.Throws<Exception>(() => controller.DocumentsData(1, 10, "FileName", "asc", restricted.Id, null));
                Assert.Throws<Exception>(() => controller.Delete(minutes.Id));
                Assert.Throws<Exception>(() => controller.DeleteDocument(minutes.Id));
                Assert.Throws<Exception>(() => controller.DeleteFolder(restricted.Id));
                Assert.Throws<Exception>(() => controller.NewFolder(new RequestorWebMVC.Models.FolderModel { Id = restricted.Id, Name = "Renamed", ParentId = -1 }));
                Assert.Throws<Exception>(() => controller.SaveDropBoxFile(restricted.Id, "agenda.txt", 10, "http://cloud/agenda", "http://cloud/icon.png"));
                Assert.Throws<Exception>(() => controller.SaveOneDriveFile(restricted.Id, "agenda.txt", 10, "http://cloud/agenda", "http://cloud/icon.png"));
                Assert.Throws<Exception>(() => controller.SaveGooglDriveFile(restricted.Id, "agenda.txt", "g-agenda", 10, "text/plain", "http://cloud/agenda", "http://cloud/icon.png"));
                // The same upload and delete on the open folder must succeed, which shows that the
                // denials above come from the folder's rule and not from the actions themselves.
                controller.SaveDropBoxFile(open.Id, "agenda.txt", 10, "http://cloud/agenda", "http://cloud/icon.png");
                controller.Delete(handbook.Id);
            }
            finally
            {
                DashboardReportInventoryDatabaseTests.SignOut();
            }
            // Reads below go through a new context, so they show what the controller actually
            // saved.
            DbContextManager.RemoveCurrentThreadDbContext();

            documents = IoCWorker.Resolve<IDocumentService>();
            // The restricted folder, its name and its single document are expected to be untouched
            // by the denied calls.
            Assert.NotNull(documents.GetDocument(minutes.Id));
            Assert.NotNull(documents.Get(restricted.Id));
            Assert.Equal("Board papers", documents.Get(restricted.Id).Name);
            Assert.Equal(new[] { "minutes.txt" }, documents.GetDocuments(restricted.Id).Select(d => d.FileName).ToArray());
            // The open folder holds only the uploaded agenda, and the handbook is gone.
            Assert.Equal(new[] { "agenda.txt" }, documents.GetDocuments(open.Id).Select(d => d.FileName).ToArray());
            Assert.Null(documents.GetDocument(handbook.Id));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Chat_AGuestsSessionAndMessagesAreStored()
        {
            // The static list is kept and put back in finally, so later tests get their user
            // storage again.
            var savedManagers = UserManagers.StorageManagerList;
            // No user storage: the guest is nobody's account, as a visitor of the web site.
            UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>>();
            try
            {
                var chatService = IoCWorker.Resolve<IChatService>();
                // SaveSettings returns the saved profile, whose Key opens the guest session and
                // whose Id is checked against the stored session at the end.
                var profile = chatService.SaveSettings(true, 0, false, "Web chat", false, false, false);
                var sessionId = Guid.NewGuid().ToString();
                // A new guest name and session id on each run keep messages left over from earlier
                // runs out of the counts below.
                var guest = "guest-" + Guid.NewGuid().ToString("N");

                ChatMemoryStorage.CreateGuestUserSessionIfNeeded(new Requestor.Domain.Model.Chat.ChatGuestUserInfo(guest), profile.Key, sessionId, null, "connection-1", false);
                // Wait blocks until the in-memory add finishes, so both messages are queued in
                // order before polling starts.
                ChatMemoryStorage.AddCommonMessage(sessionId, guest, "My printer is on fire").Wait();
                ChatMemoryStorage.AddCommonMessage(sessionId, guest, "It smells of toner").Wait();
                DbContextManager.RemoveCurrentThreadDbContext();

                // The messages are stored in the background, as the chat hub leaves them; each under an id of its own.
                List<ChatMessage> stored = new List<ChatMessage>();
                // Polls up to 50 times at 200 ms, about ten seconds in all, and stops as soon as
                // two messages are found.
                for (int i = 0; i < 50 && stored.Count < 2; i++)
                {
                    Thread.Sleep(200);
                    // Each poll uses a new service and then drops its context, so every pass reads
                    // rows that a previous context could not hide. Ordering by Id puts the
                    // messages in the order they were sent.
                    stored = IoCWorker.Resolve<IChatService>().GetMessages(sessionId, m => true).OrderBy(m => m.Id).ToList();
                    DbContextManager.RemoveCurrentThreadDbContext();
                }
                Assert.Equal(2, stored.Count);
                // Contains rather than Equal, so the stored text may hold more than the message
                // itself.
                Assert.Contains("My printer is on fire", stored[0].Text);
                Assert.Contains("It smells of toner", stored[1].Text);
                Assert.Equal(profile.Id, IoCWorker.Resolve<IChatService>().GetChatSession<ChatGuestSession>(sessionId).ChatProfileId);
            }
            finally
            {
                UserManagers.StorageManagerList = savedManagers;
            }
        }

        [Fact]
        public void Chat_EachProfileGetsTheOpeningHoursOfItsOwnCalendar()
        {
            var chatService = IoCWorker.Resolve<IChatService>();
            var calendarService = IoCWorker.Resolve<ICalendarService>();
            // The calendar is in UTC, so its weekdays line up with DateTime.UtcNow.DayOfWeek in
            // the loop below.
            var calendar = new Calendar { Name = "Closed today", Color = "#FF9900", TimeZone = TimeZoneInfo.Utc };
            calendarService.Insert(calendar);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // Every day but today is an all-day working day: the chat is closed now and opens at midnight.
            for (var day = 0; day < 7; day++)
                calendarService.SetCalendarWeekDay(calendar.Id, day, day != (int)DateTime.UtcNow.DayOfWeek, true, null);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            // A profile with no calendar, which is expected to show no opening hours text.
            var withoutCalendar = chatService.SaveCalendar(true, 0, false, "Chat without calendar", null, false);
            // Bound to the calendar that is closed today, so the chat is closed at the moment of
            // asking.
            var closedToday = chatService.SaveCalendar(true, 0, false, "Chat closed today", calendar.Id, true);
            // Texts of its own in "iv" (the invariant culture's tag, which has no default texts), the opening hours left blank.
            var ownTexts = chatService.SaveCalendar(true, 0, false, "Chat with texts without defaults", calendar.Id, true);
            chatService.SaveTexts(false, ownTexts.Id, false, "iv", ownTexts.Name, "Chat", null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            DbContextManager.RemoveCurrentThreadDbContext();

            // The mocked request offers only "en" as its language.
            var request = new Mock<HttpRequestBase>();
            request.Setup(r => r.UserLanguages).Returns(new[] { "en" });
            chatService = IoCWorker.Resolve<IChatService>();
            calendarService = IoCWorker.Resolve<ICalendarService>();
            // Asked within the same minute, one after the other.
            Assert.Null(ChatHelp.GetTextsByUserLanguage(request.Object, chatService.Get(withoutCalendar.Id), chatService, calendarService).OpeningHoursInfo);
            // Closed now under its calendar, the profile is expected to get the opening hours
            // text.
            Assert.Equal("Opening hours info", ChatHelp.GetTextsByUserLanguage(request.Object, chatService.Get(closedToday.Id), chatService, calendarService).OpeningHoursInfo);
            // A request without a language takes the invariant culture; the blank is filled from "en".
            Assert.Equal("Opening hours info", ChatHelp.GetTextsByUserLanguage(new Mock<HttpRequestBase>().Object, chatService.Get(ownTexts.Id), chatService, calendarService).OpeningHoursInfo);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Call_ARingingCallIsLinkedToATicket()
        {
            var ticketId = NewTicket("Call about the printer");
            var calls = IoCWorker.Resolve<ICallService>();
            var uniqueId = "pbx-" + Guid.NewGuid().ToString("N");
            // The unique id stands for the telephone exchange's session id and is the key that
            // every call lookup below uses.
            calls.InsertRingingInfoOfSession(uniqueId, "+420123456789", null, DateTime.UtcNow, true);
            // Links the ringing call to the new ticket, with "admin" as the user making the link.
            calls.CreateRelationBetweenTicketAndCallSession(uniqueId, new[] { ticketId }, "admin");
            DbContextManager.RemoveCurrentThreadDbContext();

            calls = IoCWorker.Resolve<ICallService>();
            // The link is read from the call's side here and from the ticket's side on the next
            // line.
            Assert.Equal(new[] { ticketId }, calls.GetRelatedTickets(uniqueId).Select(r => r.TicketId).ToArray());
            Assert.Contains(calls.GetCallSessionsAsQueryable(ticketId), r => r.CallSessionId == uniqueId);
            // The caller's number passed to InsertRingingInfoOfSession is expected back as From.
            Assert.Equal("+420123456789", calls.GetCallSession(uniqueId).From);
        }

        [Fact]
        public void Call_TheOperatorsNumberDecimalAndDateFieldsAreSaved()
        {
            DashboardReportInventoryDatabaseTests.SetUpAccounts();
            var operatorKey = MembershipR.CreateUser("calloperator", "Secret-2026cf", null, RolesEnum.Operator, "Carl", "Fields", null, TimeZoneInfo.Utc).User.UserProviderKey;
            var calls = IoCWorker.Resolve<ICallService>();
            // Three call fields, numeric, decimal and date, at positions 0, 1 and 2. Each call
            // returns the Id used in the posted model and as a key in the stored dictionary.
            var numberField = calls.AddCallFieldType(Requestor.Domain.Enumerations.CustomFieldTypeEnum.Numeric, 0, "Order number");
            var decimalField = calls.AddCallFieldType(Requestor.Domain.Enumerations.CustomFieldTypeEnum.Decimal, 1, "Amount");
            var dateField = calls.AddCallFieldType(Requestor.Domain.Enumerations.CustomFieldTypeEnum.Date, 2, "Delivery date");
            var uniqueId = "pbx-" + Guid.NewGuid().ToString("N");
            calls.InsertRingingInfoOfSession(uniqueId, "+420987654321", null, DateTime.UtcNow, true);
            DbContextManager.RemoveCurrentThreadDbContext();

            DashboardReportInventoryDatabaseTests.SignIn("calloperator", operatorKey);
            try
            {
                // Saved through the controller while the operator is signed in. The decimal is
                // posted as text formatted by the current culture, so the compare at the end holds
                // whatever decimal separator that culture uses.
                IoCWorker.Resolve<CallController>().SaveCallFields(new RequestorWebMVC.Models.CallDetailModel
                {
                    CallSessionId = uniqueId,
                    CallFields = new List<RequestorWebMVC.Models.CallFieldDataModel>
                    {
                        new RequestorWebMVC.Models.CallFieldDataModel { Id = numberField, LongValue = 4711 },
                        new RequestorWebMVC.Models.CallFieldDataModel { Id = decimalField, StringValue = 12.5.ToString() },
                        new RequestorWebMVC.Models.CallFieldDataModel { Id = dateField, DateValue = new DateTime(2026, 3, 4) },
                    }
                });
            }
            finally
            {
                DashboardReportInventoryDatabaseTests.SignOut();
            }
            DbContextManager.RemoveCurrentThreadDbContext();

            // Every field's value comes back as text in TextBoxValue, keyed by the field's Id.
            var stored = IoCWorker.Resolve<ICallService>().GetCallSession(uniqueId).CallFieldData.ToDictionary(d => d.CallFieldId, d => d.TextBoxValue);
            // The numeric value 4711 is expected back as the string "4711".
            Assert.Equal("4711", stored[numberField]);
            Assert.Equal(12.5.ToString(), stored[decimalField]);
            // The date is expected as the current culture's short date string, so the test does
            // not depend on one date format.
            Assert.Equal(new DateTime(2026, 3, 4).ToShortDateString(), stored[dateField]);
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}
