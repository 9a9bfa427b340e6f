using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Infrastructure.Repository.EF
{

    public class KbArticleRepository : GenericRepository<KbArticle>, IKbArticleRepository
    {
        /// <summary>
        /// Returns at most maxItems visible articles, most recently updated first.
        /// </summary>
        public List<KbArticle> GetLatestArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return QueryWithRights(isAdministrator, isOperator, userProviderKey)
                .OrderByDescending(x => x.LastUpdatedUTC)
                .Take(maxItems)
                .ToList();
        }

        public List<KbArticle> GetArticlesForUser(bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return QueryWithRights(isAdministrator, isOperator, userProviderKey)
                .OrderByDescending(x => x.CreatedUTC)
                .ToList();
        }

        public List<KbArticle> GetCategoryArticles(int categoryId, bool isAdministrator, bool isOperator, string userProviderKey)
        {
            // Matches articles whose main category or any linked category is the given one.
            return QueryWithRights(isAdministrator, isOperator, userProviderKey)
                    .Where(wh => wh.Categories.Any(an => an.Id == categoryId) || wh.MainCategoryId == categoryId)
                    .OrderByDescending(x => x.CreatedUTC).ToList();
        }

        /// <summary>
        /// Orders by view count, so the most shown visible articles come first.
        /// </summary>
        public List<KbArticle> GetTopArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return QueryWithRights(isAdministrator, isOperator, userProviderKey)
                .OrderByDescending(x => x.Showed)
                .Take(maxItems).ToList();
        }
        public KbArticle GetArticleWithCategory(int articleId)
        {
            return context.KbArticles.Include(x => x.Categories).Where(a => a.Id == articleId).SingleOrDefault();
        }

        /// <summary>
        /// Gets query filtered by visibility (eventually by logged in user)
        /// </summary>
        /// <param name="isAdministrator">true if user is administrator</param>
        /// <param name="isOperator">true if user is operator</param>
        /// <param name="userProviderKey">Email/userproviderkey of the user wanting to see articles or null if not logged in</param>
        public IQueryable<KbArticle> QueryWithRights(bool isAdministrator, bool isOperator, string userProviderKey)
        {
            // Drafts are shown only to their author. An administrator then sees every non-draft
            // article, and other users see one only when its visibility level lets them. With a
            // null key, only public articles pass, because the group and user checks compare
            // against null.
            return context.KbArticles.Where(wh => (wh.Draft == false || wh.AuthorUserProviderKey == userProviderKey) &&
                (isAdministrator
                || wh.Visibility == KnowledgeBaseVisibilityTypeEnum.Public  // everybody
                || wh.Visibility == KnowledgeBaseVisibilityTypeEnum.Everyone && userProviderKey != null // all logged in users
                || wh.Visibility == KnowledgeBaseVisibilityTypeEnum.OperatorsOnly && isOperator // all operator
                || wh.Visibility == KnowledgeBaseVisibilityTypeEnum.CustomRights && (wh.OperatorGroups.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey)   // ROW: IN OPERATOR GROUP
                                                         || wh.InternalGroups.SelectMany(sl=>sl.Users).Any(us => us.UserProviderKey == userProviderKey) // OR: IN INTERNAL GROUP
                                                         || wh.Customers.SelectMany(sl => sl.Users).Any(us => us.UserProviderKey == userProviderKey) // OR: IN CUSTOMER GROUP
                                                         || wh.KbArticleUsers.Any(us => us.UserProviderKey == userProviderKey))));  // OR: DIRECTLY ADDED TO ARTICLE
        }

        public List<KbArticle> GetAllArticlesForIndexing()
        {
            // Drafts are never indexed, so search results come only from published articles.
            return context.KbArticles.Include(x => x.Categories).Where(a => a.Draft == false).ToList(); ;


        }
        /// <summary>
        /// Rights are applied before the id and tag match, so search hits never show articles the
        /// user cannot see. Results are sorted by title, not by relevance.
        /// </summary>
        public IQueryable<KbArticle> SearchForArticles(bool isAdministrator, bool isOperator, List<int> articleIds, string searchTerm, string userProviderKey)
        {
            //it his article id (which was found in the lucene) or when searchterm is already in the tags of the article e.g. there are tags like FK004 and when you search FK you also find FK004...
            var result = QueryWithRights(isAdministrator,isOperator,userProviderKey).Include(x=>x.Categories).Where(a => articleIds.Contains(a.Id) || a.Flags.Any(an => an.Name.Contains(searchTerm)));
            return result.OrderBy(x => x.Title);
        }
    }
}
