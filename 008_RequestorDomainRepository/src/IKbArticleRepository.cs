/*
 * Knowledge base article access in which most queries take role flags and a user key, so
 * visibility context travels with each call. List-returning methods execute immediately, while
 * QueryWithRights and SearchForArticles return deferred IQueryable results that callers can
 * extend; GetAllArticlesForIndexing takes no user context.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Repository
{
    public interface IKbArticleRepository : IGenericRepository<KbArticle>, IRepositoryBase
    {
        List<KbArticle> GetLatestArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey);

        List<KbArticle> GetCategoryArticles(int categoryId, bool isAdministrator, bool isOperator, string userProviderKey);

        List<KbArticle> GetTopArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey);

        KbArticle GetArticleWithCategory(int articleId);

        List<KbArticle> GetAllArticlesForIndexing();

        /// <summary>
        /// Takes a list of article ids beside the free search term.
        /// </summary>
        IQueryable<KbArticle> SearchForArticles(bool isAdministrator, bool isOperator, List<int> articleIds, string searchTerm, string userProviderKey);


        List<KbArticle> GetArticlesForUser(bool isAdministrator, bool isOperator, string userProviderKey);

        IQueryable<KbArticle> QueryWithRights(bool isAdministrator, bool isOperator, string userProviderKey);
    }
}
