using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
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
        public InventoryItemDatabaseTests()
        {
            if (RequestorConfig.loadedConfig == null)
                RequestorConfig.loadedConfig = new RequestorConfig();
        }

        private static ConfigurationItem NewItem(string name)
        {
            var inventory = IoCWorker.Resolve<IInventoryService>();
            var field = new InventoryField { Name = "Serial", Type = InventoryFieldTypeEnum.Text, FieldType = InventoryCategoryAndFieldTypeEnum.Manual };
            var category = new InventoryCategory { Name = "Laptops " + name, CategoryType = InventoryCategoryAndFieldTypeEnum.Manual, CreatedUTC = DateTime.UtcNow, LastUpdatedAtUTC = DateTime.UtcNow };
            category.Fields = new List<InventoryCategoryRelationInventoryField> { new InventoryCategoryRelationInventoryField { Field = field, Index = 0 } };
            inventory.InsertCategory(category);
            var item = new ConfigurationItem { Name = name, Category = category, CreatedUTC = DateTime.UtcNow, From = ConfigurationItemFromEnum.Import,
                Fields = new List<ConfigurationItemField> { new ConfigurationItemField { Field = field, ValueString = "SN-1" } } };
            inventory.AddConfigurationItem(item);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();
            return item;
        }

        [Fact]
        public void ConfigurationItem_DetailAndEdit_ShowAndStoreTheItemsFieldValues()
        {
            var item = NewItem("Laptop 7");

            var detail = (ViewResult)IoCWorker.Resolve<ConfigurationItemController>().Detail(item.Id);
            Assert.Equal("Laptop 7", ((ConfigurationItem)detail.Model).Name);

            var model = (ConfigurationItemModel)((ViewResult)IoCWorker.Resolve<ConfigurationItemController>().Edit(item.Id)).Model;
            var serial = model.FieldValues.SelectMany(sl => sl.Items).Single();
            Assert.Equal("SN-1", serial.Text);
            Assert.Equal(TypeEnum.Text, serial.Type);
            DbContextManager.RemoveCurrentThreadDbContext();

            model.Name = "Laptop 8";
            serial.Text = "SN-2";
            var result = (RedirectToRouteResult)IoCWorker.Resolve<ConfigurationItemController>().Edit(model);
            Assert.Equal("Detail", result.RouteValues["action"]);
            DbContextManager.RemoveCurrentThreadDbContext();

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

            controller.Delete(item.Id);
            DbContextManager.RemoveCurrentThreadDbContext();

            Assert.Null(IoCWorker.Resolve<IInventoryService>().GetConfigurationItemsAsIQueryable().FirstOrDefault(fr => fr.Id == item.Id));
            DbContextManager.RemoveCurrentThreadDbContext();
        }
    }
}
