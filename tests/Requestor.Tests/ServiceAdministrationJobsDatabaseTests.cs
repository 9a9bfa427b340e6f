/*
 * Database tests for administration jobs: SLAs, calendars, surveys, categories, support-centre
 * areas, categories and articles, time-tracking groups and print schemas. Each test writes through
 * services resolved from the IoC container. It then calls
 * DbContextManager.RemoveCurrentThreadDbContext, so that the read-back goes through a new context
 * and checks what was stored rather than entities still tracked in memory. Tests find their rows
 * by the names or ids they created themselves, since the database collection is shared. The second
 * class needs no database: it checks which view a controller returns when the model state holds an
 * error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Controllers;
using RequestorWebMVC.Models;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The administration's jobs whose pages the service editor's views open: each saved and read back
    /// through the program's own services, as the pages' actions call them.
    /// </summary>
    [Collection("database")]
    public class ServiceAdministrationJobsDatabaseTests
    {
        /// <summary>
        /// Shorthand for resolving a type from the IoC container. Resolving again after the context
        /// is dropped gives a service over the new context.
        /// </summary>
        private static T Service<T>()
        {
            return IoCWorker.Resolve<T>();
        }

        private static Calendar NewCalendar(string name)
        {
            // Saves the calendar at once, so its Id is set when it is returned and can be used by
            // goals and week days.
            var calendar = new Calendar { Name = name, Color = "#FF9900", TimeZone = TimeZoneInfo.Utc };
            Service<ICalendarService>().Insert(calendar);
            Service<IUnitOfWork>().SaveChanges();
            return calendar;
        }

        [Fact]
        public void Sla_IsSavedWithItsGoalsAndEscalations()
        {
            var calendar = NewCalendar("SLA calendar");
            // The goal and the escalation are inserted together with the SLA through its
            // collections. The goal refers to the calendar object rather than to its id.
            Service<ISlaService>().Insert(new Sla
            {
                Name = "Gold",
                SlaType = SlaTypeEnum.ResolutionTime,
                CounterMode = SlaCounterModeEnum.DownCounter,
                SlaGoals = new List<SlaGoal> { new SlaGoal { Calendar = calendar, Index = 0, AllRemainingIssues = true, TimeOut = TimeSpan.FromHours(4) } },
                SlaEscalations = new List<SlaEscalation> { new SlaEscalation { Index = 0, TimeOut = TimeSpan.FromHours(-1), EscalateTicketSolver = true, SlaEscalationUsers = new List<SlaEscalationUser>() } }
            });
            DbContextManager.RemoveCurrentThreadDbContext();

            // Found by name through a new context. A second SLA named the same in the database
            // would make Single throw.
            var sla = Service<ISlaService>().GetAll().Single(s => s.Name == "Gold");
            Assert.Equal(TimeSpan.FromHours(4), sla.SlaGoals.Single().TimeOut);
            // CalendarId must have been filled in from the calendar object that the goal referred
            // to when it was inserted.
            Assert.Equal(calendar.Id, sla.SlaGoals.Single().CalendarId);
            Assert.True(sla.SlaEscalations.Single().EscalateTicketSolver);
            // Deleted in a context of its own, as SLAs/Delete does in its request (the database cascades to the goals),
            // once the insert's background refresh of the open tickets' SLAs is done, as it is by a later request.
            DbContextManager.RemoveCurrentThreadDbContext();
            ((System.Threading.Tasks.Task)typeof(Requestor.Application.Services.SlaService).GetField("_task", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null))?.Wait();
            Service<ISlaService>().Delete(sla.Id);
            DbContextManager.RemoveCurrentThreadDbContext();
            // Checked through yet another context, so a still-tracked entity cannot hide a failed
            // delete.
            Assert.DoesNotContain(Service<ISlaService>().GetAll(), s => s.Name == "Gold");
        }

        [Fact]
        public void Calendar_KeepsItsWorkingDaysAndHolidays()
        {
            var calendar = NewCalendar("Office");
            // Days 0 to 6 follow DayOfWeek, from Sunday to Saturday. Days 1 to 5 are working days,
            // day 5 is also flagged, and days 0 and 6 are off.
            for (var day = 0; day < 7; day++)
                Service<ICalendarService>().SetCalendarWeekDay(calendar.Id, day, day >= 1 && day <= 5, day == 5, null);
            // A one-day holiday: FromDate and UntilDate are the same date.
            Service<ICalendarService>().InsertHoliday(new Requestor.Domain.Model.Entities.CalendarHoliday { CalendarId = calendar.Id, Name = "New Year", FromDate = new DateTime(2027, 1, 1), UntilDate = new DateTime(2027, 1, 1) });
            Service<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.Equal("New Year", Service<ICalendarService>().SelectHolidays(calendar.Id).Single().Name);
            // Friday 2027-01-08 is an all-day working day, Sunday 2027-01-10 is not a working day.
            Assert.True(Service<ICalendarService>().IsWorkingTime(new DateTime(2027, 1, 8, 23, 0, 0, DateTimeKind.Utc), calendar.Id));
            Assert.False(Service<ICalendarService>().IsWorkingTime(new DateTime(2027, 1, 10, 12, 0, 0, DateTimeKind.Utc), calendar.Id));
            // New Year falls on a Friday: the holiday counts though the day works all day.
            Assert.False(Service<ICalendarService>().IsWorkingTime(new DateTime(2027, 1, 1, 12, 0, 0, DateTimeKind.Utc), calendar.Id));
        }

        [Fact]
        public void Survey_QuestionIsAddedAndSavedFromTheEditor()
        {
            var survey = new Survey { Name = "After closing", Title = "How did we do?", Type = SurveyTypeEnum.Form };
            Service<ISurveyRepository>().Insert(survey);
            Service<IUnitOfWork>().SaveChanges();
            // AddSurveyField creates the question and gives it its index. SaveQuestion then
            // overwrites the text and settings by Id and passes the same index back.
            var question = Service<ISurveyService>().AddSurveyField(survey.Id, SurveyQuestionTypeEnum.Stars);
            Service<ISurveyService>().SaveQuestion(survey.Id, new SurveyQuestion { Id = question.Id, QuestionText = "Rate us", Required = true, NumberOfStars = 10, Index = question.Index });
            DbContextManager.RemoveCurrentThreadDbContext();

            var saved = Service<ISurveyService>().GetQuestion(survey.Id, question.Id);
            Assert.Equal("Rate us", saved.QuestionText);
            Assert.Equal(10, saved.NumberOfStars);
            Assert.True(saved.Required);
            // No one has answered the new question, so it has no data and could still be changed
            // freely.
            Assert.False(Service<ISurveyService>().QuestionHaveAnyData(survey.Id, question.Id));
        }

        [Fact]
        public void Survey_EvaluationWithoutAChosenServiceCoversAllTickets()
        {
            var survey = new Survey { Name = "Evaluated", Title = "Evaluated", Type = SurveyTypeEnum.Form };
            Service<ISurveyRepository>().Insert(survey);
            Service<IUnitOfWork>().SaveChanges();

            // All three filters are null. The new survey has no responses, so completed plus
            // uncompleted must be zero.
            var evaluation = Service<ISurveyService>().GetSurveyAndQuestions(survey.Id, null, null, null);
            Assert.Equal(survey.Id, evaluation.Survey.Id);
            Assert.Equal(0, evaluation.Compeleted + evaluation.Uncompleted);
        }

        [Fact]
        public void Survey_WithQuestionsItemsAndColumnsIsDeleted()
        {
            // NewSurvey returns the id. The two added question types bring items and matrix
            // columns, which the delete has to remove as well.
            var id = Service<ISurveyService>().NewSurvey("Deleted 39", SurveyTypeEnum.Form);
            Service<ISurveyService>().AddSurveyField(id, SurveyQuestionTypeEnum.Radios);
            Service<ISurveyService>().AddSurveyField(id, SurveyQuestionTypeEnum.MatrixRadios);
            DbContextManager.RemoveCurrentThreadDbContext();

            // In a context of its own, as Admin/Surveys/Delete does in its request.
            Service<ISurveyService>().DeleteSurvey(id);
            DbContextManager.RemoveCurrentThreadDbContext();
            Assert.Null(Service<ISurveyRepository>().Get(id));
            // Questions are also searched by SurveyId, so any question left behind without its
            // survey would fail the test.
            Assert.Empty(Service<ISurveyQuestionRepository>().Query().Where(q => q.SurveyId == id));
        }

        [Fact]
        public void Category_HoldsAFolderWithAnItemAndLosesTheItem()
        {
            var categories = Service<ICategoryService>();
            // The category starts with no services, and SaveCategory returns its id.
            var id = categories.SaveCategory(new Category { Name = "Hardware", ForTickets = true, Services = new List<Service>() });
            categories.AddCategoryItem(new CategoryItem { CategoryId = id, Name = "Printers", Color = "#FF9900", IsFolder = true });
            // The folder is the category's only item so far, so Single finds it, and its Id
            // becomes the parent of the next item.
            var folder = categories.GetCategory(id).CategoryItems.Single();
            categories.AddCategoryItem(new CategoryItem { CategoryId = id, ParentId = folder.Id, Name = "Laser", Color = "#CC0066" });
            DbContextManager.RemoveCurrentThreadDbContext();

            var item = Service<ICategoryService>().GetCategory(id).CategoryItems.Single(i => !i.IsFolder);
            Assert.Equal(folder.Id, item.ParentId);
            // DeleteCategoryItem returns the id of the category that the item belonged to.
            Assert.Equal(id, Service<ICategoryService>().DeleteCategoryItem(item.Id));
            DbContextManager.RemoveCurrentThreadDbContext();
            // Only the folder is left.
            Assert.Single(Service<ICategoryService>().GetCategory(id).CategoryItems);
        }

        [Fact]
        public void Category_NewWithErrors_OffersTheServicesAgain()
        {
            var controller = new RequestorWebMVC.Areas.Admin.Controllers.CategoryController(Service<ICategoryService>(), Service<IServiceService>());
            // The added error makes the model state invalid, as a failed binding would, so the
            // action shows the form again instead of saving.
            controller.ModelState.AddModelError("Name", "required");

            var result = Assert.IsType<ViewResult>(controller.New(new RequestorWebMVC.Areas.Admin.Models.BasicSettingsCategoryModel()));

            // The list of services must be filled again, or the form shown again would have no
            // services to offer.
            Assert.NotNull(((RequestorWebMVC.Areas.Admin.Models.BasicSettingsCategoryModel)result.Model).Services);
        }

        [Fact]
        public void CategoryItem_MovedIntoAFolder_LeavesNoGapBehind()
        {
            var categories = Service<ICategoryService>();
            var id = categories.SaveCategory(new Category { Name = "Software", ForTickets = true, Services = new List<Service>() });
            var folder = new CategoryItem { CategoryId = id, Name = "Office", Color = "#FF9900", IsFolder = true };
            var moved = new CategoryItem { CategoryId = id, Name = "Browser", Color = "#CC0066" };
            var last = new CategoryItem { CategoryId = id, Name = "Mail", Color = "#0066CC" };
            // Added in order as folder, item to move and last item, so the last one follows the
            // other two.
            categories.AddCategoryItem(folder);
            categories.AddCategoryItem(moved);
            categories.AddCategoryItem(last);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Passes the new parent with the item's own colour and name, so only the parent
            // changes.
            Service<ICategoryService>().UpdateCategoryItem(moved.Id, folder.Id, moved.Color, moved.Name);
            DbContextManager.RemoveCurrentThreadDbContext();
            // Once the moved item leaves the top level, the last item must close up to index 1,
            // right after the folder.
            Assert.Equal(1, Service<ICategoryService>().GetCategoryItem(last.Id).Index);
        }

        [Fact]
        public void SupportCentre_CategoryMovesToAnotherArea()
        {
            var centre = Service<ISupportCentreService>();
            centre.NewArea("Help", "All about help", "cs-CZ", null, null);
            centre.NewArea("Hardware", "Devices", "cs-CZ", null, null);
            // ToList loads all areas first; the match on their resource names then runs in memory.
            var areas = centre.AreasQueryable().ToList().Where(a => a.SupportCentreAreaResources.Any(r => r.Name == "Help" || r.Name == "Hardware")).ToList();
            var help = areas.Single(a => a.SupportCentreAreaResources.Any(r => r.Name == "Help"));
            // The other of the two areas found is the hardware area.
            var hardware = areas.Single(a => a != help);
            centre.NewCategory(help.Id, "cs-CZ", "Printing", "Printers and paper");
            var category = centre.CategoriesQueryable().ToList().Single(c => c.SupportCentreCategoryResources.Any(r => r.Name == "Printing"));
            // Moves the category to the other area and renames it in the same call.
            centre.EditCategory(category.Id, hardware.Id, "cs-CZ", "Printers", "Printers and paper");
            DbContextManager.RemoveCurrentThreadDbContext();

            var saved = Service<ISupportCentreService>().GetCategory(category.Id);
            Assert.Equal(hardware.Id, saved.SupportCentreAreaId);
            // Still a single resource for the language, so renaming replaced the name rather than
            // adding a second one.
            Assert.Equal("Printers", saved.SupportCentreCategoryResources.Single().Name);
        }

        [Fact]
        public void SupportCentre_ArticleOpensForEditingInItsOwnCategory()
        {
            var centre = Service<ISupportCentreService>();
            centre.NewArea("Guides", "How-tos", "cs-CZ", null, null);
            var area = centre.AreasQueryable().ToList().Single(a => a.SupportCentreAreaResources.Any(r => r.Name == "Guides"));
            centre.NewCategory(area.Id, "cs-CZ", "Accounts", "Sign-in and passwords");
            centre.NewCategory(area.Id, "cs-CZ", "Networks", "Wi-Fi and VPN");
            var networks = centre.CategoriesQueryable().ToList().Single(c => c.SupportCentreCategoryResources.Any(r => r.Name == "Networks"));
            // The article goes into the second category, so an editor that opened with the first
            // category selected would fail the test.
            centre.NewArticle(networks.Id, "cs-CZ", "Joining the VPN", "Open the client and sign in.", false, "Admin", null);
            var article = centre.ArticlesQueryable().ToList().Single(a => a.SupportCentreArticleResources.Any(r => r.Name == "Joining the VPN"));
            DbContextManager.RemoveCurrentThreadDbContext();

            // The controller is built by hand over a service working in a new context, and its
            // ViewResult model is read directly.
            var model = (RequestorWebMVC.Areas.Admin.Models.SupportCentreArticleModel)((ViewResult)new RequestorWebMVC.Areas.Admin.Controllers.SupportCentreController(Service<ISupportCentreService>()).EditArticle(article.Id)).Model;

            Assert.Equal(networks.Id, model.SelectedCategory);
            // Exactly one entry of the drop-down is selected, and it is the article's category.
            Assert.Equal(networks.Id.ToString(), model.Categories.Single(c => c.Selected).Value);
        }

        [Fact]
        public void TrackTimeGroup_IsCreatedEditedAndArchived()
        {
            var groups = Service<ITrackTimeGroupService>();
            var id = groups.Create(new TrackTimeGroup { Name = "Migration", Code = "MIG", Color = "#FF9900" });
            // Edit goes by Id. It renames the group and archives it while leaving Code and Color
            // unchanged.
            groups.Edit(new TrackTimeGroup { Id = id, Name = "Migration 2", Code = "MIG", Color = "#FF9900", IsArchived = true });
            DbContextManager.RemoveCurrentThreadDbContext();

            var group = Service<ITrackTimeGroupService>().Get(id);
            Assert.Equal("Migration 2", group.Name);
            Assert.True(group.IsArchived);
        }

        [Fact]
        public void TrackTimeRecordsPrintSchema_KeepsItsColumnsAndBecomesDefault()
        {
            var schemas = Service<ITrackTimeRecordsPrintSchemaService>();
            schemas.Insert(new TrackTimeRecordsPrintSchema { Name = "Monthly", Group = TrackTimeRecordsPrintSchemaGroupTypeEnum.ByCompanies, OrderBy = TrackTimeRecordsPrintSchemaColumnTypeEnum.Date },
                new List<TrackTimeRecordsPrintSchemaColumn> { new TrackTimeRecordsPrintSchemaColumn { Index = 0, Selected = true, Type = TrackTimeRecordsPrintSchemaColumnTypeEnum.Date } });
            // The new schema is found by its name, then made the default.
            var id = schemas.TrackTimeRecordsPrintSchemasQueryable().Single(s => s.Name == "Monthly").Id;
            schemas.SetAsDefault(id);
            DbContextManager.RemoveCurrentThreadDbContext();

            var schema = Service<ITrackTimeRecordsPrintSchemaService>().Get(id);
            Assert.True(schema.IsDefault);
            // The column passed alongside the schema has been stored with it and keeps its
            // Selected flag.
            Assert.True(schema.Columns.Single(c => c.Type == TrackTimeRecordsPrintSchemaColumnTypeEnum.Date).Selected);
        }
    }

    /// <summary>
    /// The custom-field pages' rule that a form with errors comes back in its template.
    /// </summary>
    public class ServiceAdministrationJobsTests
    {
        [Fact]
        public void CustomFields_SaveWithErrors_ShowsTheDefaultTemplateAgain()
        {
            // The services are null, so the test passes only if saving with an invalid model
            // returns the view without touching them.
            var controller = new CustomFieldsController(null, null);
            controller.ModelState.AddModelError("OperatorTitle", "required");
            var result = Assert.IsType<ViewResult>(controller.Save(new CustomFieldModel(CustomFieldTypeEnum.Textbox)));
            // Views/CustomFields/templates/Default.cshtml: under Mono the file system tells the cases apart.
            Assert.Equal("templates/Default", result.ViewName);
        }
    }
}
