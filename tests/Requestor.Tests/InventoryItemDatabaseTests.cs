/*
 * Integration tests that drive the Inventory area's MVC controllers, resolved from IoCWorker,
 * against the shared migrated database, and render precompiled Razor views without a web server.
 * NewItem seeds a category, a field and an item through IInventoryService. Rendered executes a
 * view under a temporary HttpContext, and Posted turns the resulting HTML back into a model the
 * way a browser post and DefaultModelBinder do. Steps end with
 * DbContextManager.RemoveCurrentThreadDbContext, so the next step reads from the database rather
 * than from entities the thread's context still tracks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Moq;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Areas.Inventory.Controllers;
using RequestorWebMVC.Areas.Inventory.Models;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// An inventory item viewed, edited and deleted through the ConfigurationItem controller as
    /// the program builds it, on the migrated database.
    /// </summary>
    [Collection("database")]
    public class InventoryItemDatabaseTests
    {
        /// <summary>
        /// Gives the static RequestorConfig.loadedConfig a default instance when none is loaded and
        /// leaves an existing one alone.
        /// </summary>
        public InventoryItemDatabaseTests()
        {
            if (RequestorConfig.loadedConfig == null)
                RequestorConfig.loadedConfig = new RequestorConfig();
        }

        /// <summary>
        /// Builds a manual category with one text field and an imported item whose value for that
        /// field is "SN-1", saves both in one SaveChanges, and drops the context. The returned item
        /// carries its database ids but is no longer tracked.
        /// </summary>
        private static ConfigurationItem NewItem(string name)
        {
            var inventory = IoCWorker.Resolve<IInventoryService>();
            var field = new InventoryField { Name = "Serial", Type = InventoryFieldTypeEnum.Text, FieldType = InventoryCategoryAndFieldTypeEnum.Manual };
            // The item name is part of the category name, so each test's category gets its own
            // name in the shared database.
            var category = new InventoryCategory { Name = "Laptops " + name, CategoryType = InventoryCategoryAndFieldTypeEnum.Manual, CreatedUTC = DateTime.UtcNow, LastUpdatedAtUTC = DateTime.UtcNow };
            category.Fields = new List<InventoryCategoryRelationInventoryField> { new InventoryCategoryRelationInventoryField { Field = field, Index = 0 } };
            inventory.InsertCategory(category);
            // The item's field value points at the same field instance the category holds, so only
            // one field is inserted.
            var item = new ConfigurationItem { Name = name, Category = category, CreatedUTC = DateTime.UtcNow, From = ConfigurationItemFromEnum.Import,
                Fields = new List<ConfigurationItemField> { new ConfigurationItemField { Field = field, ValueString = "SN-1" } } };
            inventory.AddConfigurationItem(item);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();
            return item;
        }

        /// <summary>A compiled view rendered with its model as its action renders it (its layout left out).</summary>
        internal static string Rendered(WebViewPage page, object model)
        {
            // SimpleWorkerRequest reads the application's physical and virtual paths from these
            // AppDomain entries, so they must be set before it is built.
            AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            // HttpContext.Current and the AppDomain entries are process-wide, so the finally block
            // clears them even when rendering throws.
            HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("View", "", new StringWriter()));
            try
            {
                var writer = new StringWriter();
                var context = new ControllerContext { HttpContext = new HttpContextWrapper(HttpContext.Current), RouteData = new RouteData() };
                // A RazorView with no layout, and view data wrapping the model.
                page.ViewContext = new ViewContext(context, new RazorView(context, "~/View.cshtml", null, false, null), new ViewDataDictionary(model), new TempDataDictionary(), writer);
                page.ViewData = page.ViewContext.ViewData;
                // InitHelpers builds the page's helpers from its ViewContext, so it must come
                // after ViewContext and ViewData are assigned.
                page.InitHelpers();
                // Runs the compiled page and writes its output into the writer returned below.
                page.ExecutePageHierarchy(new System.Web.WebPages.WebPageContext(context.HttpContext, null, model), writer, null);
                return writer.ToString();
            }
            finally
            {
                HttpContext.Current = null;
                AppDomain.CurrentDomain.SetData(".appPath", null);
                AppDomain.CurrentDomain.SetData(".appVPath", null);
            }
        }

        /// <summary>The form of the HTML posted as a browser posts it (checked boxes, selected options), bound as the action binds T.</summary>
        internal static T Posted<T>(string html)
        {
            // Only named inputs and selects are collected. Unchecked checkboxes are skipped, as a
            // browser skips them, and a select posts its selected option or, if none is selected,
            // its first one.
            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);
            var form = new NameValueCollection();
            foreach (var field in document.DocumentNode.SelectNodes("//input[@name] | //select[@name]"))
                if (field.Name == "select")
                    form.Add(field.GetAttributeValue("name", ""), (field.SelectSingleNode(".//option[@selected]") ?? field.SelectSingleNode(".//option"))?.GetAttributeValue("value", ""));
                else if (field.GetAttributeValue("type", "") != "checkbox" || field.Attributes["checked"] != null)
                    form.Add(field.GetAttributeValue("name", ""), field.GetAttributeValue("value", ""));
            // DefaultModelBinder reads the form through an invariant-culture value provider, so
            // numbers and dates bind regardless of the machine's culture.
            return (T)new DefaultModelBinder().BindModel(new ControllerContext(), new ModelBindingContext
            {
                ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(null, typeof(T)),
                ValueProvider = new NameValueCollectionValueProvider(form, System.Globalization.CultureInfo.InvariantCulture)
            });
        }

        [Fact]
        public void ConfigurationItem_DetailAndEdit_ShowAndStoreTheItemsFieldValues()
        {
            var item = NewItem("Laptop 7");

            // Detail loads the item by id into its view model.
            var detail = (ViewResult)IoCWorker.Resolve<ConfigurationItemController>().Detail(item.Id);
            Assert.Equal("Laptop 7", ((ConfigurationItem)detail.Model).Name);

            // The Edit page groups the item's field values, and the single text field must show
            // the seeded serial.
            var model = (ConfigurationItemModel)((ViewResult)IoCWorker.Resolve<ConfigurationItemController>().Edit(item.Id)).Model;
            var serial = model.FieldValues.SelectMany(sl => sl.Items).Single();
            Assert.Equal("SN-1", serial.Text);
            Assert.Equal(TypeEnum.Text, serial.Type);
            // Dropping the context makes the POST below work on fresh entities, as a separate
            // request would.
            DbContextManager.RemoveCurrentThreadDbContext();

            model.Name = "Laptop 8";
            serial.Text = "SN-2";
            // A successful edit redirects to Detail.
            var result = (RedirectToRouteResult)IoCWorker.Resolve<ConfigurationItemController>().Edit(model);
            Assert.Equal("Detail", result.RouteValues["action"]);
            DbContextManager.RemoveCurrentThreadDbContext();

            // Read back through a new context to prove that both the name and the field value
            // reached the database.
            var stored = IoCWorker.Resolve<IInventoryService>().GetConfigurationItem(item.Id);
            Assert.Equal("Laptop 8", stored.Name);
            Assert.Equal("SN-2", stored.Fields.Single().ValueString);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void ConfigurationItem_Delete_RemovesTheItemAndItsFields()
        {
            var item = NewItem("Laptop 9");
            var controller = IoCWorker.Resolve<ConfigurationItemController>();

            // The item is read back through a fresh context, which must no longer find it.
            controller.Delete(item.Id);
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.Null(IoCWorker.Resolve<IInventoryService>().GetConfigurationItemsAsIQueryable().FirstOrDefault(fr => fr.Id == item.Id));
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void CustomFieldsManager_AListFieldSavedWithoutValuesLosesItsItems()
        {
            // A unique name lets Single find exactly this field, whatever earlier runs left
            // behind.
            var name = "Colour " + Guid.NewGuid().ToString("N");
            var type = (int)InventoryFieldTypeEnum.DropDown;
            // Creates a drop-down field with one value, "Red".
            IoCWorker.Resolve<CustomFieldsManagerController>().New(new CustomFieldModel { Name = name, Type = type, Values = new List<ValueModel> { new ValueModel { Title = "Red" } } });
            DbContextManager.RemoveCurrentThreadDbContext();
            var id = IoCWorker.Resolve<IInventoryService>().GetInventoryFields().Single(f => f.Name == name).Id;

            // Every value removed: the form posts no Values.
            IoCWorker.Resolve<CustomFieldsManagerController>().Edit(new CustomFieldModel { Id = id, Name = name, Type = type });
            DbContextManager.RemoveCurrentThreadDbContext();

            // A model with no Values must remove the stored items instead of keeping them.
            Assert.Empty(IoCWorker.Resolve<IInventoryService>().GetInventoryField(id).Items);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void CategoryEdit_KeepsTheNewOrderOfSharedFieldsAndEmptiesAList()
        {
            var inventory = IoCWorker.Resolve<IInventoryService>();
            // IMEI and Carrier are shared text fields and Colour is a drop-down holding "Red";
            // Index gives the order 0, 1, 2.
            var category = new InventoryCategory { Name = "Phones", CategoryType = InventoryCategoryAndFieldTypeEnum.Manual, CreatedUTC = DateTime.UtcNow, LastUpdatedAtUTC = DateTime.UtcNow,
                Fields = new[] { "IMEI", "Carrier", "Colour" }.Select((n, i) => new InventoryCategoryRelationInventoryField { Index = i, Field = new InventoryField { Name = n, Shared = i < 2,
                    Type = i < 2 ? InventoryFieldTypeEnum.Text : InventoryFieldTypeEnum.DropDown, FieldType = InventoryCategoryAndFieldTypeEnum.Manual, Items = i < 2 ? null : new List<InventoryFieldItem> { new InventoryFieldItem { Value = "Red" } } } }).ToList() };
            inventory.InsertCategory(category);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            var model = (InventoryCategoryModel)((ViewResult)IoCWorker.Resolve<InventoryAdministrationController>().Edit(category.Id)).Model;
            // Reversing puts Colour first.
            model.CustomFields.Reverse();
            model.CustomFields[0].Values = null; // the list's every value removed
            DbContextManager.RemoveCurrentThreadDbContext();
            // The edit is posted on a new context, as a separate request would be.
            IoCWorker.Resolve<InventoryAdministrationController>().Edit(model);
            DbContextManager.RemoveCurrentThreadDbContext();

            // The order is read back by Index, so the reversed order must have been saved into
            // Index.
            var stored = IoCWorker.Resolve<IInventoryService>().Get(category.Id).Fields.OrderBy(f => f.Index).Select(f => f.Field).ToList();
            Assert.Equal(new[] { "Colour", "Carrier", "IMEI" }, stored.Select(f => f.Name));
            Assert.Empty(stored[0].Items);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Category_HoldingAnItemWithAnApprovalIsKeptWithTheItem()
        {
            var item = NewItem("Laptop 75");
            // The approval refers to the item as loaded through the service, so it links to a
            // tracked entity and not to the detached one NewItem returned.
            IoCWorker.Resolve<IApprovalRepository>().Insert(new Approval { Name = "Laptops 75",
                ConfigurationItems = new List<ConfigurationItem> { IoCWorker.Resolve<IInventoryService>().GetConfigurationItem(item.Id) } });
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // Deleting the category must leave the approved item, and its field value, in place.
            IoCWorker.Resolve<IInventoryService>().DeleteCategory(item.CategoryId);
            DbContextManager.RemoveCurrentThreadDbContext();
            Assert.Equal("SN-1", IoCWorker.Resolve<IInventoryService>().GetConfigurationItem(item.Id).Fields.Single().ValueString);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void Export_EachCategoryOfANestedCategoryPostsItsOwnColumns()
        {
            // Computers > Laptops > Ultrabooks, one field each; the export form of Ultrabooks lists all three categories.
            var inventory = IoCWorker.Resolve<IInventoryService>();
            // Each category becomes the parent of the next, so the last one saved, Ultrabooks, is
            // the deepest.
            InventoryCategory parent = null;
            foreach (var name in new[] { "Computers", "Laptops", "Ultrabooks" })
            {
                var category = new InventoryCategory { Name = name, Parent = parent, CategoryType = InventoryCategoryAndFieldTypeEnum.Manual, CreatedUTC = DateTime.UtcNow, LastUpdatedAtUTC = DateTime.UtcNow };
                category.Fields = new List<InventoryCategoryRelationInventoryField> { new InventoryCategoryRelationInventoryField { Index = 0,
                    Field = new InventoryField { Name = name + " serial", Type = InventoryFieldTypeEnum.Text, FieldType = InventoryCategoryAndFieldTypeEnum.Manual } } };
                inventory.InsertCategory(category);
                parent = category;
            }
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            var controller = IoCWorker.Resolve<ExportController>();
            // The partial result is executed below to obtain the export form's HTML.
            var partial = controller.LoadCategoryFields(parent.Id);
            var routeData = new RouteData();
            routeData.Values["controller"] = "Export";
            routeData.DataTokens["area"] = "Inventory";
            var output = new StringWriter();
            // With DefaultValue.Mock, members that are not set up return mocks instead of null.
            // Items, cookies and Output need real objects because the rendering stores into them
            // and writes the HTML to Output.
            var http = new Mock<HttpContextBase> { DefaultValue = DefaultValue.Mock };
            http.Setup(h => h.Items).Returns(new Hashtable());
            http.Setup(h => h.Request.Cookies).Returns(new HttpCookieCollection());
            http.Setup(h => h.Response.Cookies).Returns(new HttpCookieCollection());
            http.Setup(h => h.Response.Output).Returns(output);
            // The controller name and the area token let the view lookup search the Inventory
            // area.
            controller.ControllerContext = new ControllerContext(http.Object, routeData, controller);
            // The site's view engine alone, as the page's partials find it.
            var engines = ViewEngines.Engines.ToList();
            ViewEngines.Engines.Clear();
            // The precompiled engine finds views compiled into the web assembly, which is located
            // through one of its generated page types.
            ViewEngines.Engines.Add(new RazorGenerator.Mvc.PrecompiledMvcEngine(typeof(ASP._Page_Areas_Inventory_Views_Export__CategoryFields_cshtml).Assembly));
            try
            {
                partial.ExecuteResult(controller.ControllerContext);
            }
            finally
            {
                // The global engine list is restored in finally, so later tests see the original
                // engines.
                ViewEngines.Engines.Clear();
                engines.ForEach(ViewEngines.Engines.Add);
            }

            // The form posted with every box ticked, as the browser sends it, and bound as the export's POST binds it.
            var document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(output.ToString());
            var form = new NameValueCollection();
            // Unlike Posted, selects are not read here, and every checkbox posts "true" whether it
            // is checked or not.
            foreach (var input in document.DocumentNode.SelectNodes("//input"))
                form.Add(input.GetAttributeValue("name", ""), input.GetAttributeValue("type", "") == "checkbox" ? "true" : input.GetAttributeValue("value", ""));
            var model = (ExportModel)new DefaultModelBinder().BindModel(controller.ControllerContext, new ModelBindingContext
            {
                ModelMetadata = ModelMetadataProviders.Current.GetMetadataForType(null, typeof(ExportModel)),
                ValueProvider = new NameValueCollectionValueProvider(form, System.Globalization.CultureInfo.InvariantCulture)
            });
            // The category id is set after binding, because the export needs it even if the form
            // does not carry it.
            model.CategoryId = parent.Id;
            // The UTF-8 byte order mark is stripped before the header line is compared.
            var csv = Encoding.UTF8.GetString(((FileContentResult)controller.Index(model)).FileContents).TrimStart('\uFEFF');
            // The header must hold one quoted column per level, separated by semicolons, with the
            // topmost category first.
            Assert.Equal("\"Computers serial\";\"Laptops serial\";\"Ultrabooks serial\"", csv.Split('\r', '\n')[0]);
            DbContextManager.RemoveCurrentThreadDbContext();
        }

        [Fact]
        public void ImportSelectedColumn_ACategoryWithoutFieldsLeavesNoGapInThePostedCategories()
        {
            // The only field, with id 7, belongs to Laptops.
            var field = new InventoryCategoryRelationInventoryField { InventoryFieldId = 7, Field = new InventoryField { Name = "Serial", Type = InventoryFieldTypeEnum.Text } };
            // Computers has no fields; the "SN" header, value 0, is selected.
            var model = new InventorySelectedColumnModel
            {
                CategoryId = 2,
                Categories = new List<InventoryCategory> { new InventoryCategory { Id = 1, Name = "Computers", Fields = new List<InventoryCategoryRelationInventoryField>() },
                    new InventoryCategory { Id = 2, Name = "Laptops", Fields = new List<InventoryCategoryRelationInventoryField> { field } } },
                HeaderTexts = new List<SelectListItem> { new SelectListItem { Value = "-1", Text = "" }, new SelectListItem { Value = "0", Text = "SN", Selected = true } }
            };

            // Renders the precompiled import view and posts its form back.
            var posted = Posted<InventorySelectedColumnModel>(Rendered(new ASP._Page_Areas_Inventory_Views_Import_SelectedColumn_cshtml(), model));

            // Each posted column is printed as category:field:value, so the single entry 2:7:0
            // means Laptops, field 7, header 0, with no empty entry produced for Computers.
            Assert.Equal("2:7:0", string.Join(",", posted.CategoriesSettings.SelectMany(c => c.Columns.Select(f => c.CategoryId + ":" + f.FieldId + ":" + f.Value))));
        }
    }
}
