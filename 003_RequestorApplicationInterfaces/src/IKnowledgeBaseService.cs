/*
 * Declares the knowledge-base contract for categories, articles, attachments and tags. Many reads
 * that depend on the viewer take the same trio, isAdministrator, isOperator and a user provider
 * key, so callers must pass role flags and identity together and consistently. Reads come back
 * either as Lists or as IQueryables that callers can extend. Tags are created and edited from name
 * and colour strings rather than from entities.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Interfaces
{
    public interface IKnowledgeBaseService
    {      
        List<KbCategory> GetCategoriesForest(bool isAdministrator, bool isOperator, string userProviderKey);
        List<KbCategory> GetRootCategories();
        byte[] GetCategoryIcon(int categoryId);
        void InsertCategory(KbCategory category);
        KbCategory GetCategory(int categoryId);
        List<KbCategory> GetCategories();
        void UpdateCategory(KbCategory category);
        void DeleteCategory(int id);

        /// <summary>
        /// Article writes accept a separate list of flag strings; UpdateArticle also has an
        /// overload without that list.
        /// </summary>
        void InsertArticle(KbArticle article, List<string> flags);
        KbArticle GetArticle(int articleId);
        void UpdateArticle(KbArticle article);
        void UpdateArticle(KbArticle article, List<string> flags);
        void DeleteArticle(int id);
        /// <summary>
        /// Takes a maxItems int alongside the viewer trio, as GetTopArticles does.
        /// </summary>
        List<KbArticle> GetLatestArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey);

        List<KbArticle> GetCategoryArticles(int categoryId, bool isAdministrator, bool isOperator, string userProviderKey);

        List<KbArticle> GetTopArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey);
        KbArticle GetArticleWithCategory(int articleId);
        KbArticleAttachment GetAttachment(int id);
        IQueryable<KbArticle> QueryArticles();
        /// <summary>
        /// Takes both a list of article ids and a search term, in addition to the role flags and
        /// user key.
        /// </summary>
        IQueryable<KbArticle> SearchForArticles(bool isAdministrator, bool isOperator, List<int> articleIds, string searchTerm, string userProviderKey);
        /// <summary>
        /// Unlike the article search, takes role flags but no user key.
        /// </summary>
        List<KbCategory> SearchForCategories(bool isAdministrator, bool isOperator, string searchText);
        List<KbArticle> GetArticles();
        void DeleteAttachment(int id);

        IQueryable<KbArticle> GetArticlesForUser(bool isAdministrator, bool isOperator, string userProviderKey);

        List<KbArticleTag> AllTags();
        /// <summary>
        /// Takes a user key but no role flags, unlike the other article reads.
        /// </summary>
        List<KbArticle> GetArticlesForTag(int id, string userProviderKey);
        KbArticleTag GetTag(int id);
        void DeleteTag(int id);
        /// <summary>
        /// Tags are edited by id but created by name, and TagExist takes a name, so a caller can
        /// test for a name before calling InsertTag.
        /// </summary>
        void UpdateTag(int id, string newName, string backgroundColor, string textColor);
        void InsertTag(string name, string backgroundColor, string textColor);
        bool TagExist(string name);

        List<KbArticle> GetRecommendedArticles(bool isAdministrator, bool isOperator, string userProviderKey);
        int GetNumberOfArticlesForCategory(int categoryId, bool isAdministrator, bool isOperator, string userProviderKey);
        List<int> GetCategoriesOperatorGroups();
        List<int> GetCategoriesInternalGroups();
    }
}
