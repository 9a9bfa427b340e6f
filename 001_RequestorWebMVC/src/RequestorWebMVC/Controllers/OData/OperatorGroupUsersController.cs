/*
 * Exposes operator group memberships as a read-only OData set behind Basic authentication. The
 * repository is resolved from the IoC container, since the constructor takes no parameters. Each
 * Get maps entities to OperatorGroupUserODataModel with ODataSelector, and EnableQuery applies the
 * client's query options to the returned IQueryable.
 */
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Domain.Repository;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;

namespace RequestorWebMVC.Controllers.OData
{
    /// <summary>
    /// OData set of operator group memberships (read only), keyed by user provider key and operator group id.
    /// </summary>
    [IdentityBasicAuthentication]
    [ApiExplorerSettings(IgnoreApi = true)]
    [Authorize]
    [EnableQuery]
    public class OperatorGroupUsersController : ODataController
    {
        private IOperatorGroupUserRepository _operatorGroupUserRepository;

        public OperatorGroupUsersController()
        {
            _operatorGroupUserRepository = IoCWorker.Resolve<IOperatorGroupUserRepository>();
        }

        [EnableQuery]
        public IQueryable<OperatorGroupUserODataModel> Get()
        {
            // AsEnumerable loads every row before mapping, so filtering, ordering and paging from
            // the query options run in memory.
            return _operatorGroupUserRepository.Query().AsEnumerable().Select(OperatorGroupUserODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<OperatorGroupUserODataModel> Get([FromODataUri] string userProviderKey, [FromODataUri] int operatorGroupId)
        {
            // The composite-key filter runs in the repository query before AsEnumerable, so only
            // matching rows are mapped.
            return SingleResult.Create(_operatorGroupUserRepository.Query().Where(p => p.UserProviderKey == userProviderKey && p.OperatorGroupId == operatorGroupId)
                .AsEnumerable().Select(OperatorGroupUserODataModel.ODataSelector()).AsQueryable());
        }
    }
}
