/*
 * Serves the LanguageEnum members as an OData entity set built in memory, with navigation to users
 * whose Language matches. No services are needed. Each action enumerates either the enum or
 * MembershipR's cached users and projects through the model selectors. AsQueryable wraps the
 * result so EnableQuery can apply client options to it.
 */
using System;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Controllers.OData
{ 
    [IdentityBasicAuthentication]
    [Authorize]
    [ApiExplorerSettings(IgnoreApi = true)]
    [EnableQuery]
    public class LanguageTypesController : ODataController
    {
        public LanguageTypesController()
        {

        }

        [EnableQuery]
        public IQueryable<LanguageTypeODataModel> Get()
        {
            var query = Enum.GetValues(typeof(LanguageEnum))
                .Cast<LanguageEnum>()
                .Select(LanguageTypeODataModel.OdataSelector());
            
            return query.AsQueryable();
        }
        
        [EnableQuery]
        public SingleResult<LanguageTypeODataModel> Get([FromODataUri] string key)
        {
            // The Where compares the projected LanguageTypeName to key with exact, case-sensitive
            // string equality, so a key that differs only in case matches nothing.
            var query = Enum.GetValues(typeof(LanguageEnum))
                .Cast<LanguageEnum>()
                .Select(LanguageTypeODataModel.OdataSelector())
                .Where(wh => wh.LanguageTypeName == key);
            
            return SingleResult.Create(query.AsQueryable());
        }

        [EnableQuery]
        public IQueryable<UserODataModel> GetUsers([FromODataUri] string key)
        {
            LanguageEnum language;
            // When key does not parse, language keeps default(LanguageEnum), so the filter then
            // matches users holding that default value.
            Enum.TryParse(key, out language);

            var query = MembershipR.GetAllCachedUsers()
                .Where(wh => wh.Language == language)
                .Select(UserODataModel.ODataSelector());
            
            return query.AsQueryable();
        }        
    }
}
