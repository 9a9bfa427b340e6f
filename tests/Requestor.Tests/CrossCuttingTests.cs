/*
 * Checks concerns that span the program, some by reflection over its assemblies and some by
 * running its own classes. The checks cover the settings file round trip, the precompiled view
 * engine's lookup, resource keys named by resource classes and attributes, the site's holiday
 * file, and MVC's choice of action for state-changing requests. The settings test swaps the static
 * RequestorConfig fields and restores them in a finally block. Both resource tests scan
 * ProgramAssemblies and report failures as lists of full names, so the assertion message shows
 * exactly which keys are missing.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Requestor.Application.Core.Config;
using Requestor.Domain.Model.Enumerations;
using RazorGenerator.Mvc;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Moq;
using Xunit;

namespace Requestor.Tests
{
    // Sets RequestorConfig.loadedConfig, as ServicesTests and WebTests do: not run beside them.
    [Collection("RequestorConfig")]
    public class CrossCuttingTests
    {
        [Fact]
        public void RequestorConfig_NewSettingsAreWrittenAndReadBack()
        {
            // Both statics are global, so keeping them here lets the finally block give the next
            // test the settings it had before.
            RequestorConfig saved = RequestorConfig.loadedConfig;
            string savedFileName = RequestorConfig.configFileName;
            // GetTempFileName creates an empty file with a unique name, so Save writes somewhere
            // no other test uses.
            string file = Path.GetTempFileName();
            try
            {
                RequestorConfig.configFileName = file;
                // Save reports success as a bool. Only BaseUrl is set, which lets the read-back
                // also show what an untouched setting loads as.
                Assert.True(new RequestorConfig { BaseUrl = "http://127.0.0.1/" }.Save());
                // Load reads configFileName and replaces loadedConfig, so the asserts see the
                // file's contents rather than the object just saved.
                RequestorConfig.Load();
                Assert.Equal("http://127.0.0.1/", RequestorConfig.loadedConfig.BaseUrl);
                // TicketMessagesOrder was never set, so the round trip must yield Ascending for
                // it.
                Assert.Equal(TicketMessagesOrderEnum.Ascending, RequestorConfig.loadedConfig.TicketMessagesOrder);
            }
            finally
            {
                // The statics are restored before the delete, so they are back even if deleting
                // the temp file throws.
                RequestorConfig.configFileName = savedFileName;
                RequestorConfig.loadedConfig = saved;
                File.Delete(file);
            }
        }

        [Fact]
        public void PrecompiledMvcEngine_FindsACompiledViewWhereItsActionAsksForIt()
        {
            // CustomFields/Add and View/AllViews' "_TableViews": their attributes name ~/CustomFields/Add.cshtml and ~/Views/_TableViews.cshtml.
            var engine = new PrecompiledMvcEngine(typeof(ASP._Page_Views_CustomFields_Add_cshtml).Assembly);
            // Each path is the one its action asks for, and Exists answers from the views compiled
            // into the given assembly.
            Assert.True(engine.Exists("~/Views/CustomFields/Add.cshtml"));
            Assert.True(engine.Exists("~/Views/View/_TableViews.cshtml"));
        }

        /// <summary>
        /// Each of these five types names the assembly it lives in; the two resource tests scan
        /// every type of each.
        /// </summary>
        private static readonly Assembly[] ProgramAssemblies =
        {
            typeof(Requestor.Domain.Model.Entities.Localization).Assembly, typeof(RequestorConfig).Assembly,
            typeof(Requestor.Application.Services.SurveyService).Assembly, typeof(RequestorWebMVC.SharedStuff).Assembly,
            typeof(ASP._Page_Views_CustomFields_Add_cshtml).Assembly,
        };

        [Fact]
        public void ResourceClasses_FindEveryKeyTheyName()
        {
            // A resource class is any type with a static ResourceManager property, and each of its
            // static string properties is read. A null value counts as a missing key, and so does
            // a getter that throws, since reflection wraps the throw in TargetInvocationException.
            var missing = ProgramAssemblies.SelectMany(a => a.GetTypes())
                .Where(t => t.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.PropertyType == typeof(ResourceManager))
                .SelectMany(t => t.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string))
                    .Where(p => { try { return p.GetValue(null) == null; } catch (TargetInvocationException) { return true; } })
                    .Select(p => t.FullName + "." + p.Name))
                .ToList();
            Assert.Empty(missing);
        }

        [Fact]
        public void DisplayAndValidationAttributes_FindTheirTextsInTheirResourceType()
        {
            // Gathers (resource type, key) pairs from each DisplayAttribute that has both
            // ResourceType and Name, and from each ValidationAttribute with an
            // ErrorMessageResourceType, on members declared by every type. Distinct drops repeats
            // because Tuple compares by value. A pair is missing when its type has no public
            // static property of that name or the property returns null.
            var missing = ProgramAssemblies.SelectMany(a => a.GetTypes())
                .SelectMany(t => t.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .SelectMany(m => m.GetCustomAttributes(false).Select(a =>
                    a is DisplayAttribute d && d.ResourceType != null && d.Name != null ? Tuple.Create(d.ResourceType, d.Name)
                    : a is ValidationAttribute v && v.ErrorMessageResourceType != null ? Tuple.Create(v.ErrorMessageResourceType, v.ErrorMessageResourceName)
                    : null).Where(x => x != null))
                .Distinct()
                .Where(x => x.Item1.GetProperty(x.Item2, BindingFlags.Static | BindingFlags.Public)?.GetValue(null) == null)
                .Select(x => x.Item1.FullName + "." + x.Item2)
                .ToList();
            Assert.Empty(missing);
        }

        [Fact]
        public void LocalityHolidays_TheSiteFileHoldsEachLocalitysHolidays()
        {
            // ~/Resources/Holidays/LocalityHolidays.xml of the site folder, in the form LocalityHolidays.Load reads.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../001_RequestorWebMVC/src/RequestorWebMVC/Resources/Holidays/LocalityHolidays.xml");
            // The path climbs five folders from the test output folder, so the file read is the
            // one in the site's source folder.
            using (var reader = new StreamReader(file))
            {
                // XmlSerializer maps the XML onto LocalityHolidays; a malformed file makes
                // Deserialize throw and the test fail.
                var holidays = (Requestor.Application.Core.Holidays.LocalityHolidays)new System.Xml.Serialization.XmlSerializer(typeof(Requestor.Application.Core.Holidays.LocalityHolidays)).Deserialize(reader);
                // Single throws unless exactly one locality is named CZ.
                var cz = holidays.Countries.Single(c => c.Name == "CZ");
                // Only day and month are compared, so the entry passes whatever year its Start
                // holds.
                Assert.Contains(cz.Holidays, h => h.Start.Day == 28 && h.Start.Month == 10);
                Assert.True(cz.Easter.Friday && cz.Easter.Monday);
            }
        }

        /// <summary>
        /// Each row names a controller and an action: no overload may match a GET, and the POST
        /// overload must carry ValidateAntiForgeryTokenAttribute.
        /// </summary>
        [Theory]
        [InlineData(typeof(RequestorWebMVC.Controllers.CustomFieldsController), "Swap")]
        [InlineData(typeof(RequestorWebMVC.Controllers.CustomFieldsController), "Activate")]
        [InlineData(typeof(RequestorWebMVC.Controllers.CustomFieldsController), "Deactivate")]
        [InlineData(typeof(RequestorWebMVC.Controllers.CalendarsController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Controllers.CalendarsController), "DeleteHoliday")]
        [InlineData(typeof(RequestorWebMVC.Controllers.TaskTemplateSetsController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Controllers.InternalGroupsController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Controllers.ViewController), "DeleteView")]
        [InlineData(typeof(RequestorWebMVC.Controllers.ViewController), "DeleteViewGroup")]
        [InlineData(typeof(RequestorWebMVC.Areas.Inventory.Controllers.VendorsController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Areas.Inventory.Controllers.InventoryAdministrationController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Areas.Inventory.Controllers.InventoryAdministrationController), "DeleteIcon")]
        [InlineData(typeof(RequestorWebMVC.Areas.Admin.Controllers.NotificationEmailFilterController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Areas.Admin.Controllers.CategoryController), "DeleteCategory")]
        [InlineData(typeof(RequestorWebMVC.Areas.Admin.Controllers.CategoryController), "DeleteCategoryItem")]
        [InlineData(typeof(RequestorWebMVC.Areas.Admin.Controllers.AutomaticTicketAssignmentController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Controllers.CustomersController), "Delete")]
        [InlineData(typeof(RequestorWebMVC.Controllers.CustomersController), "Disable")]
        [InlineData(typeof(RequestorWebMVC.Controllers.CustomersController), "Enable")]
        public void StateChangingActions_AnswerOnlyAPostThatCarriesTheAntiForgeryToken(Type controllerType, string action)
        {
            // MVC's own action selection, as a request to the action's URL reaches it: a GET (a link or an image on another site) finds no action.
            ActionDescriptor Find(string method)
            {
                // Empty header, form and query collections give selector attributes something to
                // read instead of null.
                var request = new Mock<HttpRequestBase>();
                request.Setup(r => r.HttpMethod).Returns(method);
                request.Setup(r => r.Headers).Returns(new NameValueCollection());
                request.Setup(r => r.Form).Returns(new NameValueCollection());
                request.Setup(r => r.QueryString).Returns(new NameValueCollection());
                var httpContext = new Mock<HttpContextBase>();
                httpContext.Setup(c => c.Request).Returns(request.Object);
                // GetUninitializedObject skips the constructor, so none of the controller's
                // dependencies have to exist.
                var controller = (ControllerBase)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(controllerType);
                // FindAction applies selector attributes such as HttpPost and returns null when no
                // method of that name matches the request.
                return new ReflectedControllerDescriptor(controllerType).FindAction(new ControllerContext(httpContext.Object, new RouteData(), controller), action);
            }

            Assert.Null(Find("GET"));
            // If no POST action were found, calling GetFilterAttributes on null would throw, which
            // fails the test too.
            Assert.NotEmpty(Find("POST").GetFilterAttributes(true).OfType<ValidateAntiForgeryTokenAttribute>());
        }
    }
}
