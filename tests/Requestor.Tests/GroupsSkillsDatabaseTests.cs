/*
 * Runs the Admin skill and customer-group controllers, built over services from IoCWorker, against
 * the database. Each test creates a record through one controller, removes the thread's DbContext,
 * and reads the record back through a fresh controller. Tests in the "database" collection do not
 * run in parallel with one another.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Areas.Admin.Controllers;
using RequestorWebMVC.Areas.Admin.Models;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// Skills and customer groups: the Admin controllers of 010's views, over the program's
    /// own services on the migrated database.
    /// </summary>
    [Collection("database")]
    public class GroupsSkillsDatabaseTests
    {
        [Fact]
        public void UsersSkills_CreatesASkillAndOpensItInItsDialog()
        {
            new UsersSkillsController(IoCWorker.Resolve<IUserService>()).AddOrEditSkill(null, "Networking", "LAN", new List<string>());
            // Removing the thread's DbContext separates the write from the reads that follow, so
            // the reads check what was stored.
            DbContextManager.RemoveCurrentThreadDbContext();

            var id = IoCWorker.Resolve<IUserService>().GetAllSkillsAsQueryable().Single(s => s.Name == "Networking").Id;
            var model = (SkillModel)new UsersSkillsController(IoCWorker.Resolve<IUserService>()).EditSkill(id).Model;
            Assert.Equal("LAN", model.Description);
            Assert.Empty(model.UserProviderKeys);
        }

        [Fact]
        public void CustomerGroups_CreatesAGroupAndListsItByName()
        {
            var created = new CustomerGroupsController(IoCWorker.Resolve<ICustomerGroupService>()).New(new NewOrEditCustomerGroupModel { Name = "Key accounts", Color = "#ff0000" });
            Assert.IsType<RedirectToRouteResult>(created);
            DbContextManager.RemoveCurrentThreadDbContext();

            var data = new CustomerGroupsController(IoCWorker.Resolve<ICustomerGroupService>()).CustomerGroupsData(1, 20, "Name", "asc", "Key acc").Data;
            // Data is typed as object, so its rows property is reached by reflection. The assert
            // matches the text that a row's ToString gives for a Name member.
            var rows = ((System.Collections.IEnumerable)data.GetType().GetProperty("rows").GetValue(data)).Cast<object>().Select(r => r.ToString());
            Assert.Contains(rows, r => r.Contains("Name = Key accounts"));
        }
    }
}
