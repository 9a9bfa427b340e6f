/*
 * Serves users over OData from MembershipR's cached user list and its single-user lookup, with
 * navigations to each user's company and language. Users are addressed by their provider key
 * string. Results are mapped in memory and wrapped with AsQueryable so EnableQuery can apply query
 * options.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;

namespace RequestorWebMVC.Controllers.OData
{
    [EnableQuery]
    [ApiExplorerSettings(IgnoreApi = true)]
    [IdentityBasicAuthentication]
    [Authorize]
    public class UsersController : ODataController
    {
        private ICustomerService _customerService;

        public UsersController()
        {
            _customerService = IoCWorker.Resolve<ICustomerService>();
        }

        #region Low level endpoints

        [EnableQuery]
        public IQueryable<UserODataModel> Get()
        {
            return MembershipR.GetAllCachedUsers().Select(UserODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<UserODataModel> Get([FromODataUri] string key)
        {
            var user = MembershipR.GetUserByUserProviderKey(key, false, null);
            // The single user is placed in a one-element list so the same selector and
            // SingleResult wrapping can be used.
            return SingleResult.Create(new List<MembershipUserR>() { user }.Select(UserODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public SingleResult<CompanyODataModel> GetCompany([FromODataUri] string key)
        {
            var customer = _customerService.GetCustomerForUser(key);
            // The company selector is an expression, so Queryable.Select over the in-memory list
            // compiles it and runs it.
            return SingleResult.Create(new List<Customer> { customer }.AsQueryable().Select(CompanyODataModel.OdataSelector()));
        }

        [EnableQuery]
        public SingleResult<LanguageTypeODataModel> GetLanguage([FromODataUri] string key)
        {
            // Filters the cached list by exact provider key and maps that user's Language through
            // LanguageTypeODataModel. When no user matches, the result is empty.
            return SingleResult.Create(MembershipR.GetAllCachedUsers().Where(wh=> wh.UserProviderKey == key).Select(sl=> sl.Language).AsEnumerable().Select(LanguageTypeODataModel.OdataSelector()).AsQueryable());
        }


        #endregion
    }
}
