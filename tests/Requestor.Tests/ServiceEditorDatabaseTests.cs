/*
 * Uses ServicesController.Edit to create a department and a service under it, then edits the
 * service to enable incidents with one operator group on the first line. The result is checked
 * through IServiceService and through the editor's GET view. A second test reads the
 * operator-groups list for a service inserted with no support line settings. The thread's
 * DbContext is removed between steps so that later reads do not use the context that wrote the
 * rows.
 */
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.Infrastructure.Repository.EF;
using Requestor.IoC;
using RequestorWebMVC.Areas.Admin.Controllers;
using RequestorWebMVC.Areas.Admin.Models;
using Xunit;

namespace Requestor.Tests
{
    /// <summary>
    /// The service editor: a service created under a department and saved with an operator group on
    /// its incidents' first line, through the editor's controller and IServiceService.Update on the migrated
    /// database.
    /// </summary>
    [Collection("database")]
    public class ServiceEditorDatabaseTests
    {
        [Fact]
        public void Services_AServiceUnderADepartmentIsSavedWithAnOperatorGroup()
        {
            var group = new OperatorGroup { Name = "Field technicians" };
            IoCWorker.Resolve<IOperatorGroupService>().Insert(group);
            var controller = new ServicesController(IoCWorker.Resolve<IServiceService>(), IoCWorker.Resolve<IOperatorGroupService>());
            // Saving a model without an Id must answer with a redirect whose "id" route value is
            // the new record's key. The test reads both new keys from those redirects.
            var departmentId = (int)((RedirectToRouteResult)controller.Edit(new ServiceModel { IsDepartment = true, Name = "Support" })).RouteValues["id"];
            var serviceId = (int)((RedirectToRouteResult)controller.Edit(new ServiceModel { ParentId = departmentId, Name = "Repairs" })).RouteValues["id"];
            DbContextManager.RemoveCurrentThreadDbContext();
            // The full model is posted again with Id set, so the existing service is updated.
            // Incident management is enabled with limited first-line access, and the group's Id is
            // in the posted selection list.
            controller.Edit(new ServiceModel
            {
                Id = serviceId, ParentId = departmentId, Name = "Repairs", EnableIncidentManagement = true,
                Incident1stLineSupportLimitedAccess = true, OperatorGroupsIncident1stLineSupportSelectedPost = new[] { group.Id }.ToList()
            });
            DbContextManager.RemoveCurrentThreadDbContext();

            var services = IoCWorker.Resolve<IServiceService>();
            Assert.Equal(departmentId, services.Get(serviceId).ParentId);
            Assert.Equal(new[] { group.Id }, services.GetOperatorGroups(serviceId, TicketTypeEnum.Incident, 1, false).Select(g => g.Id));
            // The GET Edit fills OperatorGroupsIncident1stLineSupportSelected, a list separate
            // from the posted SelectedPost one. Reading it here checks that the saved selection
            // comes back from storage.
            var edited = (ServiceModel)((ViewResult)new ServicesController(services, IoCWorker.Resolve<IOperatorGroupService>()).Edit(serviceId)).Model;
            Assert.True(edited.Incident1stLineSupportLimitedAccess);
            Assert.Equal(new[] { group.Id }, edited.OperatorGroupsIncident1stLineSupportSelected.Select(g => g.Id));
        }

        [Fact]
        public void Services_TheOperatorGroupsGridShowsAServiceWithoutSupportLineSettings()
        {
            var group = new OperatorGroup { Name = "Night shift" };
            IoCWorker.Resolve<IOperatorGroupService>().Insert(group);
            // Inserted as the mail jobs insert theirs: no support line settings, so no read-only mode.
            var service = new Service { Name = "Plain service" };
            IoCWorker.Resolve<IServiceRepository>().Insert(service);
            IoCWorker.Resolve<IUnitOfWork>().SaveChanges();
            DbContextManager.RemoveCurrentThreadDbContext();

            // Exactly one row must come back for this service and group. With no support line
            // settings, its incident first-line read-only mode must be NoOthers.
            var row = IoCWorker.Resolve<IServiceService>().OperatorGroupsServicesList(10, service.Id, group.Id).Single();
            Assert.Equal(TicketReadOnlyAccessModeEnum.NoOthers, row.Incident1stLineSupportReadonlyAccessMode);
        }
    }
}
