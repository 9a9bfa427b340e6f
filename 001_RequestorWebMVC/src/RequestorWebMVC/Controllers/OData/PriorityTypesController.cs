/*
 * Serves the PriorityTypeEnum members as an in-memory OData entity set, with navigation to the
 * priorities of each type. Get and Get(key) enumerate the enum and project through
 * PriorityTypeODataModel.OdataSelector. GetPriorities turns the key back into an enum value and
 * filters the priorities from IPriorityService by it. The service is resolved from IoCWorker in
 * the constructor.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Routing;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;


namespace RequestorWebMVC.Controllers.OData
{ 
    [IdentityBasicAuthentication]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    [EnableQuery]
    public class PriorityTypesController : ODataController
    {
        private IPriorityService _priorityService;
        
        public PriorityTypesController()
        {
            _priorityService = IoCWorker.Resolve<IPriorityService>();
        }

        [EnableQuery]
        public IQueryable<PriorityTypeODataModel> Get()
        {
            var query = Enum.GetValues(typeof(PriorityTypeEnum))
                .Cast<PriorityTypeEnum>()
                .Select(PriorityTypeODataModel.OdataSelector());
            
            return query.AsQueryable();
        }

        [EnableQuery]
        public SingleResult<PriorityTypeODataModel> Get([FromODataUri] string key)
        {
            // The Where compares the projected PriorityTypeName to key case-sensitively, so zero
            // or one model results for each key.
            var query = Enum.GetValues(typeof(PriorityTypeEnum))
                .Cast<PriorityTypeEnum>()
                .Select(PriorityTypeODataModel.OdataSelector())
                .Where(wh => wh.PriorityTypeName == key);
            
            return SingleResult.Create(query.AsQueryable());
        }

        [EnableQuery]
        public IQueryable<PriorityODataModel> GetPriorities([FromODataUri] string key)
        {
            PriorityTypeEnum priorityType;
            // Enum.TryParse accepts a member name or a numeric string, so "7" parses to
            // (PriorityTypeEnum)7 even when no member has that value. An unparseable key leaves
            // the default value.
            Enum.TryParse(key, out priorityType);

            var query = _priorityService.GetAllAsQuery()
                .Where(wh => wh.PriorityType == priorityType)
                .Select(PriorityODataModel.ODataSelector());
            
            // AsEnumerable runs the filtered, projected query, and EnableQuery options are then
            // applied in memory to its results.
            return query.AsEnumerable().AsQueryable();
        }
    }
}
