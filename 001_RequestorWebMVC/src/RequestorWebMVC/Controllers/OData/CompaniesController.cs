/*
 * Exposes customers as an OData Companies entity set, with navigation to each customer's users and
 * tickets. Both services are resolved from IoCWorker when the controller is built. The Get actions
 * project the customer query through CompanyODataModel.OdataSelector and leave EnableQuery to
 * apply client options. GetUsers loads one customer, collects its users' provider keys and looks
 * them up through MembershipR. GetTickets filters tickets by customer id and projects them in
 * memory.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Interfaces;
using Requestor.IoC;


namespace RequestorWebMVC.Controllers.OData
{ 
    [IdentityBasicAuthentication]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    [EnableQuery]
    public class CompaniesController : ODataController
    {
        private ICustomerService _customerService;
        private ITicketService _ticketService;
        
        public CompaniesController()
        {
            _customerService = IoCWorker.Resolve<ICustomerService>();
            _ticketService = IoCWorker.Resolve<ITicketService>();
        }

        [EnableQuery]
        public IQueryable<CompanyODataModel> Get()
        {
            return _customerService.GetAllAsQueryable().Select(CompanyODataModel.OdataSelector());
        }

        [EnableQuery]
        public SingleResult<CompanyODataModel> Get([FromODataUri] int key)
        {
            // The id check runs on the entity before projection, and SingleResult wraps the
            // zero-or-one row sequence for EnableQuery.
            var query = _customerService.GetAllAsQueryable().Where(p => p.Id == key);
            return SingleResult.Create(query.Select(CompanyODataModel.OdataSelector()));
        }

        [EnableQuery]
        public IQueryable<UserODataModel> GetUsers([FromODataUri] int key)
        {
            var userTicketQuery = _customerService.Get(key);

            // ToList copies the provider keys first, so MembershipR receives a materialized list
            // rather than a deferred query.
            var responseQuery = Requestor.Application.Core.Users.MembershipR.GetUsersByUserProviderKeys(userTicketQuery.Users.Select(sl => sl.UserProviderKey).ToList())
                .Select(UserODataModel.ODataSelector());

            return responseQuery.AsQueryable();
        }

        [EnableQuery]
        public IQueryable<TicketODataModel> GetTickets([FromODataUri] int key)
        {
            var query = _ticketService.Query()
                .Where(wh => wh.CustomerId == key);

            // AsEnumerable makes the projection, and any query options applied afterwards, run in
            // memory over the tickets that the CustomerId filter fetched.
            return query.AsEnumerable().Select(TicketODataModel.ODataSelector()).AsQueryable();
        }
    }
}
