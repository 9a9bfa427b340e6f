/*
 * Each test drives an administration controller's actions the way a submitted form would, then
 * drops the thread's database context and reads back through services or repositories to see what
 * was stored. RedirectId takes a new row's id from the redirect a successful save returns, and
 * later steps feed that id into edits, lookups and deletes. Controllers are built by hand with
 * resolved services or taken whole from IoCWorker. The custom forms controller gets a Moq session
 * backed by a dictionary, since its form is assembled in session across New, AddField and Save.
 * The last test renders the compiled e-mail notification Edit page and inspects its HTML with
 * HtmlAgilityPack.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Moq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Import;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.OperationMessages;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Areas.Admin.Controllers;
using RequestorWebMVC.Areas.Admin.Models;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using Requestor.Domain.Model.Enumerations;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The administration's jobs: chat profiles and their bots, the service editor, custom forms and
    /// the XML import, through the program's own controllers and services on the migrated database.
    /// </summary>
    [Collection("database")]
    public class AdministrationJobsDatabaseTests
    {
        /// <summary>
        /// Reads the id route value from a save's redirect. A view result makes the cast throw, and
        /// a missing id leaves null that the int cast cannot unbox, so either way the test fails.
        /// </summary>
        private static int RedirectId(ActionResult result)
        {
            return (int)((RedirectToRouteResult)result).RouteValues["id"];
        }

        [Fact]
        public void ChatProfiles_CreatesAProfileSavesItsBotAndDeletesBoth()
        {
            var controller = new ChatProfilesController(IoCWorker.Resolve<IChatService>());
            // An id of 0 creates the profile, and its new id comes back in the redirect.
            var id = RedirectId(controller.Save(0, true, false, "Web chat"));
            DbContextManager.RemoveCurrentThreadDbContext();

            // Each step gets a new controller whose service is resolved after the context was
            // dropped.
            controller = new ChatProfilesController(IoCWorker.Resolve<IChatService>());
            var saved = controller.SaveIxlebexConfiguration(new ChatBotIxlebexModel { ChatProfileId = id, Enabled = true, BotName = "Robo", MessageDelay = 2, Url = "http://localhost/bot" });
            // Data is an anonymous object whose ToString lists its properties as "{ Success =
            // True, ... }"; the check reads that text.
            Assert.Contains("Success = True", saved.Data.ToString());
            DbContextManager.RemoveCurrentThreadDbContext();

            var bot = (ChatBotGetModel)new ChatProfilesController(IoCWorker.Resolve<IChatService>()).ChatProfileBot(id).Model;
            Assert.Equal("Robo", bot.BotName);
            Assert.True(bot.IxlebexConfig.Enabled);
            Assert.Equal("http://localhost/bot", bot.IxlebexConfig.Url);
            DbContextManager.RemoveCurrentThreadDbContext();

            // The list's delete comes back to the list; the bot's row goes with the profile.
            var deleted = (RedirectToRouteResult)new ChatProfilesController(IoCWorker.Resolve<IChatService>()).Delete(id);
            Assert.Equal("Index", deleted.RouteValues["action"]);
            DbContextManager.RemoveCurrentThreadDbContext();
            Assert.Null(IoCWorker.Resolve<IChatService>().Get(id));
        }

        [Fact]
        public void ChatProfiles_EmptyNameIsRefused()
        {
            var controller = new ChatProfilesController(IoCWorker.Resolve<IChatService>());
            // A name of only a space is refused: the redirect goes back to New instead of carrying
            // a saved id.
            var result = (RedirectToRouteResult)controller.Save(0, true, false, " ");
            Assert.Equal("New", result.RouteValues["action"]);
        }

        [Fact]
        public void Services_CreatesAServiceUnderADepartmentAndEditsIt()
        {
            var controller = new ServicesController(IoCWorker.Resolve<IServiceService>(), IoCWorker.Resolve<IOperatorGroupService>());
            // Without an Id each Edit creates a row: a top department, a department under it and a
            // service under that, each id taken from its redirect.
            var topId = RedirectId(controller.Edit(new ServiceModel { IsDepartment = true, Name = "Company" }));
            var departmentId = RedirectId(controller.Edit(new ServiceModel { ParentId = topId, IsDepartment = true, Name = "Sales" }));
            var serviceId = RedirectId(controller.Edit(new ServiceModel { ParentId = departmentId, InheritsFromDepartment = true, Name = "Quotes" }));
            DbContextManager.RemoveCurrentThreadDbContext();
            // With the Id set, the same action updates the service; IsDepartment is left at its
            // default false.
            controller.Edit(new ServiceModel { Id = serviceId, ParentId = departmentId, Name = "Quotes and offers", Description = "Offers" });
            DbContextManager.RemoveCurrentThreadDbContext();

            var service = IoCWorker.Resolve<IServiceService>().Get(serviceId);
            Assert.Equal(departmentId, service.ParentId);
            Assert.False(service.IsDepartment);
            Assert.True(service.Parent.IsDepartment);
            Assert.Equal("Quotes and offers", service.Name);
            Assert.Equal("Offers", service.Description);
        }

        [Fact]
        public void Services_AServiceUnderAServiceIsRefused()
        {
            var controller = new ServicesController(IoCWorker.Resolve<IServiceService>(), IoCWorker.Resolve<IOperatorGroupService>());
            var serviceId = RedirectId(controller.Edit(new ServiceModel { Name = "Printing" }));
            // The parent is a plain service, so the save is refused with the form view and model
            // state errors rather than a redirect.
            var result = controller.Edit(new ServiceModel { ParentId = serviceId, Name = "Nested" });
            Assert.IsType<ViewResult>(result);
            Assert.False(controller.ModelState.IsValid);
        }

        [Fact]
        public void CustomForms_AFormWithTwoFieldsIsBuiltInTheSessionSavedAndDeleted()
        {
            // Dictionary behind the mocked session: reads return null for unknown keys as a real
            // session does, writes store, and Remove deletes.
            var session = new Dictionary<string, object>();
            var sessionState = new Mock<HttpSessionStateBase>();
            sessionState.Setup(s => s[It.IsAny<string>()]).Returns<string>(k => session.TryGetValue(k, out var v) ? v : null);
            sessionState.SetupSet(s => s[It.IsAny<string>()] = It.IsAny<object>()).Callback<string, object>((k, v) => session[k] = v);
            sessionState.Setup(s => s.Remove(It.IsAny<string>())).Callback<string>(k => session.Remove(k));
            var http = new Mock<HttpContextBase>();
            http.Setup(h => h.Session).Returns(sessionState.Object);
            var controller = new CustomFormsController(IoCWorker.Resolve<ICustomFormService>(), IoCWorker.Resolve<IUnitOfWork>());
            // The controller context hands the controller this HttpContext, so its Session reaches
            // the mock.
            controller.ControllerContext = new ControllerContext(http.Object, new RouteData(), controller);

            // New returns a redirect whose session_id names the slot "CustomForm" plus that id,
            // where the form is built up.
            var sessionId = (string)((RedirectToRouteResult)controller.New()).RouteValues["session_id"];
            controller.AddField(sessionId, new CustomFormNewModel { Title = "Serial number", Type = CustomFieldTypeEnum.Textbox, Required = true });
            controller.AddField(sessionId, new CustomFormNewModel { Title = "Notes", Type = CustomFieldTypeEnum.MultiLine });
            // Both fields sit in the session's form before anything is saved.
            Assert.Equal(2, ((CustomFormModel)session["CustomForm" + sessionId]).CustomFormFields.Count);
            controller.Save(new CustomFormModel { Session_id = sessionId, Name = "Device form" });
            DbContextManager.RemoveCurrentThreadDbContext();

            var form = IoCWorker.Resolve<ICustomFormService>().GetCustomForms().Single(f => f.Name == "Device form");
            Assert.Equal(new[] { "Serial number", "Notes" }, form.CustomFormFields.OrderBy(f => f.Index).Select(f => f.Title));
            // Ordered by Index, the fields keep the order they were added in, and the save has
            // cleared the session slot.
            Assert.False(session.ContainsKey("CustomForm" + sessionId));

            // Field ids are collected before the delete so each one can be looked up afterwards
            // and found gone with its form.
            var fieldIds = form.CustomFormFields.Select(f => f.Id).ToList();
            controller.Delete(form.Id);
            DbContextManager.RemoveCurrentThreadDbContext();
            Assert.DoesNotContain(IoCWorker.Resolve<ICustomFormService>().GetCustomForms(), f => f.Id == form.Id);
            Assert.All(fieldIds, fieldId => Assert.Null(IoCWorker.Resolve<ICustomFormService>().GetCustomFormField(fieldId)));
        }

        [Fact]
        public void AutomationEvents_AWebhookSentByPostKeepsItsBodyAndContentType()
        {
            var controller = IoCWorker.Resolve<AutomationEventsController>();
            controller.New(new AutomationEventModel
            {
                Name = "Tell the CRM",
                SelectedEvents = new[] { Requestor.Domain.Model.Enumerations.AutomationEventSourceEnum.CreateNewTicket },
                Actions = new List<AutomationEventActionModel> { new AutomationEventActionModel
                {
                    // Method and content type go in as the enums' int values, and they are
                    // compared as enums after reading back.
                    AutomationEventAction = Requestor.Domain.Model.Enumerations.AutomationEventActionEnum.SendWebhook,
                    UrlValue = "http://crm.local/hook",
                    RequestFormatMethod = (int)Requestor.Domain.Model.Enumerations.FormMethodEnum.Post,
                    RequestContentType = (int)Requestor.Domain.Model.Enumerations.ContentTypeEnum.Json,
                    TextValue = "{\"subject\":\"new ticket\"}"
                } }
            });
            DbContextManager.RemoveCurrentThreadDbContext();

            // Single fails if the name matches more than one event or the event holds other than
            // one action.
            var action = IoCWorker.Resolve<IAutomationEventService>().GetAll().Single(a => a.Name == "Tell the CRM").Actions.Single();
            Assert.Equal(Requestor.Domain.Model.Enumerations.FormMethodEnum.Post, action.FormMethod);
            Assert.Equal("{\"subject\":\"new ticket\"}", action.Text);
            Assert.Equal(Requestor.Domain.Model.Enumerations.ContentTypeEnum.Json, action.ContentType);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void ImportXml_StoresTheAdministrationRowsOfAnXmlFile()
        {
            var saved = RequestorConfig.loadedConfig;
            // The import runs with default settings; the loaded ones are restored in finally.
            RequestorConfig.loadedConfig = new RequestorConfig();
            try
            {
                var xml = "<RequestorImport><Customers><Customer><Name>Imported customer</Name></Customer></Customers>"
                    + "<InternalGroups><InternalGroup><Name>Imported internal group</Name></InternalGroup></InternalGroups>"
                    + "<OperatorGroups><OperatorGroup><Name>Imported operators</Name></OperatorGroup></OperatorGroups></RequestorImport>";
                // Three sections of one row each. The integrity check runs before the import, both
                // must report Success, and the check's error text goes unused.
                var import = ImportXml.Load(Encoding.UTF8.GetBytes(xml));
                string errors;
                Assert.Equal(MessageType.Success, import.CheckDataIntegration(out errors).Type);
                Assert.Equal(MessageType.Success, import.ImportAdministrationStuff().Type);
                DbContextManager.RemoveCurrentThreadDbContext();

                Assert.True(IoCWorker.Resolve<ICustomerRepository>().Query().Any(c => c.Name == "Imported customer"));
                Assert.True(IoCWorker.Resolve<IOperatorGroupRepository>().Query().Any(g => g.Name == "Imported operators"));
                Assert.True(IoCWorker.Resolve<IInternalGroupRepository>().Query().Any(g => g.Name == "Imported internal group"));
            }
            finally
            {
                RequestorConfig.loadedConfig = saved;
            }
        }

        /// <summary>
        /// The compiled Razor page for EmailNotifications/Edit, with Layout pinned to null and its
        /// setter ignoring any value the page assigns, so only the page body renders.
        /// </summary>
        private class EmailNotificationEditBody : ASP._Page_Views_EmailNotifications_Edit_cshtml
        {
            public override string Layout { get { return null; } set { } }
        }

        [Fact]
        public void EmailNotificationEdit_WithNoDependencyShowsTheServiceOfTheCheckedServiceOption()
        {
            // Default settings are loaded only when none are, and they are left in place
            // afterwards.
            if (RequestorConfig.loadedConfig == null)
                RequestorConfig.loadedConfig = new RequestorConfig();
            var model = (EmailNotificationEditModel)((ViewResult)IoCWorker.Resolve<EmailNotificationsController>().Edit(NotificationResourceEnum.TicketMessageEdited)).Model;
            DbContextManager.RemoveCurrentThreadDbContext();
            var document = new HtmlAgilityPack.HtmlDocument();
            // Rendered, a helper of another test class, runs the page with the controller's model
            // and returns its HTML.
            document.LoadHtml(InventoryItemDatabaseTests.Rendered(new EmailNotificationEditBody(), model));
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.Null(model.DependsOn);
            Assert.NotNull(document.DocumentNode.SelectSingleNode("//input[@type='radio'][@value='Service'][@checked]"));
            // The XPath takes the nearest form-group div around ddlServices; it must not carry the
            // hidden class, so the service list is shown. A missing class attribute reads as an
            // empty string.
            Assert.DoesNotContain("hidden", document.DocumentNode.SelectSingleNode("//select[@id='ddlServices']/ancestor::div[contains(@class,'form-group')][1]").GetAttributeValue("class", ""));
        }
    }
}
