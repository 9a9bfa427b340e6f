/*
 * Exposes category items, and the links between tickets and category items, as read-only OData
 * endpoints behind basic authentication and Authorize. The category and ticket services are
 * resolved from the IoC container in the constructor. Each action filters the service queryable,
 * switches to memory with AsEnumerable, projects with an ODataSelector, and returns AsQueryable so
 * EnableQuery options apply to the projected models.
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
    public class CategoryItemsController : ODataController
    {
        private ICategoryService _categoryService;
        /// <summary>
        /// Used only by GetTicketCategoryItems.
        /// </summary>
        private ITicketService _ticketService;

        public CategoryItemsController()
        {
            _categoryService = IoCWorker.Resolve<ICategoryService>();
            _ticketService = IoCWorker.Resolve<ITicketService>();
        }

        [EnableQuery]
        public IQueryable<CategoryItemODataModel> Get()
        {
            // Loads and projects every category item before any OData query option is applied.
            return _categoryService.CategoryItemsQueryable().AsEnumerable().Select(CategoryItemODataModel.ODataSelector()).AsQueryable();
        }

        [EnableQuery]
        public SingleResult<CategoryItemODataModel> Get([FromODataUri] int key)
        {
            return SingleResult.Create(_categoryService.CategoryItemsQueryable().Where(wh => wh.Id == key).AsEnumerable().Select(CategoryItemODataModel.ODataSelector()).AsQueryable());
        }

        [EnableQuery]
        public IQueryable<TicketCategoryItemODataModel> GetTicketCategoryItems([FromODataUri] int key)
        {
            // Each ticket's category items are flattened into (CategoryItemId, TicketId) pairs,
            // and only those for key are kept. For example, ticket 7 with items 3 and 5, queried
            // with key 3, gives the single pair (3, 7).
            return _ticketService.Query().SelectMany(s => s.CategoryItems.Select(c => new TicketCategoryTempModel() { CategoryItemId = c.Id, TicketId = s.Id, }))
                .Where(p => p.CategoryItemId == key).AsEnumerable().Select(TicketCategoryItemODataModel.ODataSelector()).AsQueryable();
        }
    }
}
