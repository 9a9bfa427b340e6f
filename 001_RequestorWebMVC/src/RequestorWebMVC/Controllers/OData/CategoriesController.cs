/*
 * Exposes categories and their items as read-only OData endpoints, behind basic authentication and
 * Authorize. The category service comes from the IoC container in the parameterless constructor.
 * Each action reads the service's queryable, switches to memory with AsEnumerable, projects with
 * ODataSelector, and wraps the result with AsQueryable. EnableQuery options therefore run over the
 * projected in-memory models.
 */
using Requestor.Application.Interfaces;
using Requestor.IoC;
using RequestorWebMVC.Controllers.OData.BasicAuthentication;
using RequestorWebMVC.Controllers.OData.Models;
using System.Linq;
using System.Security.Principal;
using System.Web.Http;
using System.Web.Http.Description;
using Microsoft.AspNet.OData;
using Microsoft.AspNet.OData.Query;

namespace RequestorWebMVC.Controllers.OData
{
    [System.Web.Http.Description.ApiExplorerSettings(IgnoreApi = true)]
    [IdentityBasicAuthentication]
    [Authorize]
    [EnableQuery]
    public class CategoriesController : ODataController
    {
        private ICategoryService _categoryService;

        public CategoriesController()
        {
            _categoryService = IoCWorker.Resolve<ICategoryService>();
        }

        [EnableQuery]
        public IQueryable<CategoryODataModel> Get()
        {
            // Because of AsEnumerable, every category is loaded and projected before any $filter
            // or $top is applied.
            return _categoryService.GetAllCategoriesAsQueryable().AsEnumerable().Select(CategoryODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<CategoryODataModel> Get([FromODataUri] int key)
        {
            // The key filter runs before AsEnumerable, so only the matching category is loaded. An
            // unknown key gives SingleResult an empty sequence.
            return SingleResult.Create(_categoryService.GetAllCategoriesAsQueryable().Where(wh => wh.Id == key).AsEnumerable().Select(CategoryODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public IQueryable<CategoryItemODataModel> GetCategoryItems([FromODataUri] int key)
        {
            // This navigation returns the items of category key. An unknown key yields an empty
            // set.
            return _categoryService.GetAllCategoriesAsQueryable().Where(wh => wh.Id == key).SelectMany(sl => sl.CategoryItems).AsEnumerable().Select(CategoryItemODataModel.ODataSelector()).AsQueryable();
        }
    }
}
