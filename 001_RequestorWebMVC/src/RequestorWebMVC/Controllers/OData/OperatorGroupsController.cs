/*
 * Exposes operator groups from IOperatorGroupRepository as an OData entity set, with navigation to
 * their member users. The repository is resolved from IoCWorker when the controller is built. Get
 * and Get(key) project groups through OperatorGroupODataModel.ODataSelector. GetUsers collects the
 * provider keys of one group's users and looks them up through MembershipR.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Core.Users;


namespace RequestorWebMVC.Controllers.OData
{ 
    [IdentityBasicAuthentication]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    [EnableQuery]
    public class OperatorGroupsController : ODataController
    {
        private IOperatorGroupRepository _operatorGroupRepository;
        
        public OperatorGroupsController()
        {
            _operatorGroupRepository = IoCWorker.Resolve<IOperatorGroupRepository>();
        }

        [EnableQuery]
        public IQueryable<OperatorGroupODataModel> Get()
        {
            // AsEnumerable loads every group and projects it in memory, so EnableQuery's filtering
            // and paging run over the materialized models.
            return _operatorGroupRepository.Query().AsEnumerable().Select(OperatorGroupODataModel.ODataSelector()).AsQueryable();
        }
        
        [EnableQuery]
        public SingleResult<OperatorGroupODataModel> Get([FromODataUri] int key)
        {
            // The id filter is applied on the repository query, and the trailing AsQueryable calls
            // only re-wrap the sequence for SingleResult.
            return SingleResult.Create(_operatorGroupRepository.Query().Where(x => x.Id == key).AsQueryable().Select(OperatorGroupODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public IQueryable<UserODataModel> GetUsers([FromODataUri] int key)
        {
            // SelectMany flattens the users of the matching group, and ToList copies their keys.
            // An unknown id yields an empty key list, which is what MembershipR then receives.
            var query = MembershipR.GetUsersByUserProviderKeys(_operatorGroupRepository.Query()
                    .Where(wh => wh.Id == key)
                    .SelectMany(sl => sl.Users)
                    .Select(x => x.UserProviderKey).ToList())
                .Select(UserODataModel.ODataSelector());

            return query.AsQueryable();
        }

    }
}
