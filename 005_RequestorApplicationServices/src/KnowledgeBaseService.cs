/*
 * An application service for the knowledge base that sits over the category, article, attachment
 * and tag repositories and commits through one shared unit of work. Most reads pass the
 * administrator and operator flags and the user provider key to repository queries that apply
 * access rights. Writes stage changes on the repositories and then call SaveChanges, some of them
 * more than once to fix the order of updates and deletions. Article inserts and deletes also call
 * LuceneKnowledgeBaseIndexer once saving succeeds. Category updates copy visibility and access
 * lists down to children and articles that inherit from their parent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Requestor.Application.Core.KnowledgeBase;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;

namespace Requestor.Application.Services
{
    public class KnowledgeBaseService : IKnowledgeBaseService
    {
        private IKbCategoryRepository _categoryRepository;
        private IKbArticleRepository _articleRepository;
        private IKbArticleAttachmentRepository _attachmetnRepository;
        private IKbArticleTagRepository _kbArticleTagRepository;

        /// <summary>
        /// Every SaveChanges in this class goes through this one unit of work, after the changes
        /// have been staged on the repositories.
        /// </summary>
        private IUnitOfWork _unitOfWork;

        public KnowledgeBaseService(IKbCategoryRepository categoryRepository, IKbArticleRepository articleRepository, IKbArticleAttachmentRepository attachmetnRepository, IKbArticleTagRepository kbArticleTagRepository, IUnitOfWork unitOfWork)
        {
            _kbArticleTagRepository = kbArticleTagRepository;
            _categoryRepository = categoryRepository;
            _articleRepository = articleRepository;
            _attachmetnRepository = attachmetnRepository;
            
            _unitOfWork = unitOfWork;
        }

        public List<KbCategory> GetCategoriesForest(bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return _categoryRepository.GetCategoriesForest(isAdministrator, isOperator, userProviderKey);
        }

        public List<KbCategory> GetRootCategories()
        {
            // Root categories are the ones with no parent, returned in name order.
            var d = _categoryRepository.Query().Where(c => c.ParentId == null).OrderBy(c => c.Name);
            return d.ToList();
        }

        public byte[] GetCategoryIcon(int categoryId)
        {
            // Only the IconPng column is projected, so the whole category is not loaded to fetch
            // its icon.
            var d = _categoryRepository.Query().Where(c => c.Id == categoryId).Select(c => c.IconPng);
            var picture = d.SingleOrDefault();
            if (picture != null)
            {
                return picture;    
            }

            // A missing category and a category without an icon both reach this default image.
            // Mapping the path uses HttpContext.Current, so this fallback works only while an HTTP
            // request is in progress.
            return File.ReadAllBytes(HttpContext.Current.Server.MapPath("~/Images/Shared/KB.png"));
        }

        public void InsertCategory(KbCategory category)
        {
            // This only stages the insert and does not call SaveChanges here.
            _categoryRepository.Insert(category);
        }

        public KbCategory GetCategory(int categoryId)
        {
            return _categoryRepository.Get(categoryId);
        }

        public List<KbCategory> GetCategories()
        {
            return _categoryRepository.GetAll();
        }

        public void UpdateCategory(KbCategory category)
        {
            // The category's own changes are saved before anything is copied down. If the copy
            // then fails, the category update is already committed.
            _categoryRepository.Update(category);
            _unitOfWork.SaveChanges();
            SetChildrenRestrictVisibility(category);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// The recursion goes down only through children that inherit from their parent. A child
        /// that does not inherit stops the descent, so its descendants keep their settings even
        /// when they inherit. Only MainArticles of each visited category are changed; articles that
        /// list the category only among their Categories are not. The parent's KbCategoryUsers must
        /// not be null, because Select is called on it directly.
        /// </summary>
        private void SetChildrenRestrictVisibility(KbCategory category)
        {
            foreach (var cat in category.Children)
            {
                if (cat.InheritsFromParentDocument)
                {
                    if (cat.Customers != null)
                        cat.Customers.Clear();
                    if (cat.OperatorGroups != null)
                        cat.OperatorGroups.Clear();
                    if (cat.InternalGroups != null)
                        cat.InternalGroups.Clear();
                    if (cat.KbCategoryUsers != null)
                        cat.KbCategoryUsers.Clear();


                    // The customer and group collections are given the parent's collection
                    // references.
                    cat.Customers = category.Customers;
                    cat.OperatorGroups = category.OperatorGroups;
                    cat.InternalGroups = category.InternalGroups;
                    // User rows are rebuilt for each child rather than shared. Example: a parent
                    // with users A and B and an inheriting child with id 7 gives the child two new
                    // rows, (A, 7) and (B, 7).
                    cat.KbCategoryUsers = category.KbCategoryUsers.Select(sl => new KbCategoryUser()
                    {
                        UserProviderKey = sl.UserProviderKey,
                        KbCategoryId = cat.Id
                    }).ToList();

                    cat.Visibility = category.Visibility;

                    SetChildrenRestrictVisibility(cat);
                }
            }
            foreach (var art in category.MainArticles)
            {
                if (art.InheritsFromParentDocument)
                {
                    if (art.Customers != null)
                        art.Customers.Clear();
                    if (art.OperatorGroups != null)
                        art.OperatorGroups.Clear();
                    if (art.InternalGroups != null)
                        art.InternalGroups.Clear();
                    if (art.KbArticleUsers != null)
                        art.KbArticleUsers.Clear();
                    art.Customers = category.Customers;
                    art.OperatorGroups = category.OperatorGroups;
                    art.InternalGroups = category.InternalGroups;
                    // Articles get KbArticleUser rows that are built from the category's user list
                    // and point at the article's own id.
                    art.KbArticleUsers = category.KbCategoryUsers.Select(sl => new KbArticleUser()
                    {
                        UserProviderKey = sl.UserProviderKey,
                        KbArticleId = art.Id
                    }).ToList();

                    art.Visibility = category.Visibility;
                }
            }
        }

        public void DeleteCategory(int id)
        {
            // The articles whose main category this is go with it.
            _articleRepository.Query().Where(wh => wh.MainCategoryId == id).Select(sl => sl.Id).ToList().ForEach(DeleteArticle);
            // The ids are read into a list before any article is deleted, and each article is
            // removed with its own saves and index removal. The category delete itself is only
            // staged here.
            _categoryRepository.Delete(id);
        }

        public void InsertArticle(KbArticle article,List<string> flags)
        {
            // One SaveChanges covers both the article and its tag links. The indexer runs only if
            // that save does not throw.
            _articleRepository.Insert(article);
            SetTagsToArticle(article, flags);
            _unitOfWork.SaveChanges();

            LuceneKnowledgeBaseIndexer.NewArticle(article);
        }

        public KbArticle GetArticle(int articleId)
        {
            return _articleRepository.Get(articleId);
        }

        public void UpdateArticle(KbArticle article,List<string> flags)
        {
            // Clearing Flags first means the new list replaces the old tags instead of adding to
            // them. The inner overload saves once with no tags, and SetTagsToArticle plus the
            // second save then attach the new ones.
            article.Flags.Clear();
            UpdateArticle(article);
            SetTagsToArticle(article, flags);
            _unitOfWork.SaveChanges();
        }

       

        /// <summary>
        /// Neither update overload calls the Lucene indexer.
        /// </summary>
        public void UpdateArticle(KbArticle article)
        {
            foreach (var a in article.Attachments)
            {
                // An attachment with Id 0 is taken to be new: it is linked to this article and
                // inserted. Attachments that already exist are saved as part of the article
                // update.
                if (a.Id == 0)
                {
                    a.ArticleId = article.Id;
                    _attachmetnRepository.Insert(a);
                }
            }

            _articleRepository.Update(article);

            _unitOfWork.SaveChanges();
        }

        public void DeleteArticle(int id)
        {
            // An unknown id leaves a null here, so the loop below throws.
            var a = _articleRepository.Get(id);
          
            // The article is removed from the related list of each related article, and then its
            // own links are cleared and saved. This way the link rows are gone before the row
            // itself is deleted in a second save, and the index entry is removed last.
            foreach (var r in a.Articles)
            {
                r.Articles.Remove(r.Articles.FirstOrDefault(fr=>fr.Id == id));
            }
            a.Articles.Clear();
            a.Flags.Clear();
            a.KbArticleUsers.Clear();
            a.Customers.Clear();
            a.InternalGroups.Clear();
            a.OperatorGroups.Clear();
            _articleRepository.Update(a);
            _unitOfWork.SaveChanges();

            
           
            _articleRepository.Delete(id);
            _unitOfWork.SaveChanges();

            LuceneKnowledgeBaseIndexer.DeleteArticle(id);
        }

        /// <summary>
        /// These readers only forward the role flags and key, and the rights filtering happens in
        /// the repository.
        /// </summary>
        public List<KbArticle> GetLatestArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return _articleRepository.GetLatestArticles(maxItems, isAdministrator, isOperator, userProviderKey);
        }

        public List<KbArticle> GetCategoryArticles(int categoryId, bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return _articleRepository.GetCategoryArticles(categoryId, isAdministrator, isOperator, userProviderKey);
        }

        public List<KbArticle> GetTopArticles(int maxItems, bool isAdministrator, bool isOperator, string userProviderKey)
        {
            return _articleRepository.GetTopArticles(maxItems, isAdministrator, isOperator, userProviderKey);
        }

        public KbArticle GetArticleWithCategory(int articleId)
        {
            return _articleRepository.GetArticleWithCategory(articleId);
        }

        public IQueryable<KbArticle> QueryArticles()
        {
            return _articleRepository.Query();
        }

        public IQueryable<KbArticle> SearchForArticles(bool isAdministrator, bool isOperator, List<int> articleIds, string searchTerm, string userProviderKey)
        {
            return _articleRepository.SearchForArticles(isAdministrator,isOperator, articleIds, searchTerm, userProviderKey);
        }

        public List<KbCategory> SearchForCategories(bool isAdministrator, bool isOperator, string searchText)
        {
            // Both sides are lowercased, so the match is a case-insensitive substring. Example:
            // "net" matches "Network Setup". A null searchText throws.
            var cat = _categoryRepository.Query().Where(c => c.Name.ToLower().Contains(searchText.ToLower()));

            if (!isOperator)
            {
                // Callers that are not operators only see categories whose visibility is Everyone.
                cat = cat.Where(x => x.Visibility == KnowledgeBaseVisibilityTypeEnum.Everyone);
            }

            return cat.OrderBy(x => x.Name).ToList();
        }

        public KbArticleAttachment GetAttachment(int id)
        {
            return _attachmetnRepository.Get(id);
        }

        public void DeleteAttachment(int id)
        {
            // This does not call SaveChanges.
            _attachmetnRepository.DeleteQuiet(id);
        }

        public List<KbArticle> GetArticles()
        {
            return _articleRepository.GetAll();
        }

        public IQueryable<KbArticle> GetArticlesForUser(bool isAdministrator, bool isOperator, string userProviderKey)
        {
            // The query is returned unexecuted, so callers can still add filters and paging before
            // it runs.
            return _articleRepository.QueryWithRights(isAdministrator, isOperator, userProviderKey);
        }
        public List<KbArticleTag> AllTags()
        {
            return _kbArticleTagRepository.GetAll();
        }

        /// <summary>
        /// A null list leaves the article's tags unchanged. Tags are looked up by exact Name here,
        /// while TagExist compares NameLower. New tags are created with the article already in
        /// their list. Nothing is saved here, because both callers save afterwards.
        /// </summary>
        private void SetTagsToArticle(KbArticle article,List<string> flags)
        {
            if (flags != null)
                foreach (var flag in flags)
                {
                    var tag = _kbArticleTagRepository.Query().FirstOrDefault(fr => fr.Name == flag);
                    if (tag == null)
                    {
                        _kbArticleTagRepository.Insert(new KbArticleTag()
                        {
                            Name = flag,
                            NameLower = flag.ToLower(),
                            Articles = new List<KbArticle>() { article }
                        });
                    }
                    else
                    {
                        tag.Articles.Add(article);
                    }
                }


        }

        public List<KbArticle> GetArticlesForTag(int id, string userProviderKey)
        {
            // An unknown tag id makes FirstOrDefault return null, so reading Articles throws.
            var d= _kbArticleTagRepository.Query().FirstOrDefault(fr => fr.Id == id).Articles;

            var result = new List<KbArticle>();
            foreach (var art in d)
            {
                // The user is looked up again for each article. Only articles that pass the user's
                // own rule are considered further.
                if (MembershipR.GetUserByUserProviderKey(userProviderKey).CheckRule(art))
                {
                    // A permitted main category is enough. Otherwise the first permitted category
                    // among the others adds the article, and the break keeps it from being added
                    // twice. Example: the main category fails and the second of three categories
                    // passes, so the article is added once.
                    if (KnowledgeBaseCategoryExtensions.CheckRule(userProviderKey, art.MainCategory))
                    {
                        result.Add(art);
                        continue;
                    }

                    foreach (var c in art.Categories)
                    {
                        if (KnowledgeBaseCategoryExtensions.CheckRule(userProviderKey, c))
                        {
                            result.Add(art);
                            break;
                        }
                    }

                }

            }

            return result;
        }

        public KbArticleTag GetTag(int id)
        {
            return _kbArticleTagRepository.Get(id);
        }

        public void DeleteTag(int id)
        {
            // Unlike the category and attachment deletes, this saves right away.
            _kbArticleTagRepository.Delete(id);
            _unitOfWork.SaveChanges();
        }

        public void UpdateTag(int id, string newName, string backgroundColor, string textColor)
        {
            // When another tag already has the new name, ignoring case, the two tags are merged.
            // The existing tag takes the new colours, gets the old tag's articles, and the old tag
            // is deleted. Example: renaming tag 3 to "Printers" while tag 5 is "printers" moves
            // tag 3's articles to tag 5 and removes tag 3.
            if (TagExist(newName, id))
            {
                var oldTag = _kbArticleTagRepository.Get(id);
                var newTag = _kbArticleTagRepository.Query().FirstOrDefault(fr => fr.Name == newName);
                newTag.BackgroundColor = backgroundColor;
                newTag.TextColor = textColor;
                // ToList takes a snapshot of the article list before the old tag is deleted.
                foreach (var article in oldTag.Articles.ToList())
                {
                    newTag.Articles.Add(article);
                }
                _kbArticleTagRepository.Delete(oldTag);
            }
            else
            {
                // Without a clash the tag is renamed in place, and NameLower is kept in step for
                // the case-insensitive checks.
                var oldTag = _kbArticleTagRepository.Get(id);
                oldTag.Name = newName;
                oldTag.NameLower = newName.ToLower();
                oldTag.TextColor = textColor;
                oldTag.BackgroundColor = backgroundColor;
                _kbArticleTagRepository.Update(oldTag);
            }
           _unitOfWork.SaveChanges();
        }

        public void InsertTag(string name, string backgroundColor, string textColor)
        {
            // An existing name, in any letter case, makes this a silent no-op.
            if (!TagExist(name))
            {
                _kbArticleTagRepository.Insert(new KbArticleTag() { Name = name, NameLower = name.ToLower(), TextColor = textColor, BackgroundColor = backgroundColor });
                _unitOfWork.SaveChanges();
            }
        }

        private bool TagExist(string name, int id)
        {
            // The tag's own id is left out, so changing only the case of a name is not treated as
            // a clash. Example: renaming tag 3 from "vpn" to "VPN" finds nothing, and the tag is
            // renamed in place.
            return _kbArticleTagRepository.Query().FirstOrDefault(fr => fr.NameLower == name.ToLower() && fr.Id != id) != null;
        }

        public bool TagExist(string name)
        {
            return _kbArticleTagRepository.Query().FirstOrDefault(tg => tg.NameLower == name.ToLower()) != null;
        }

        public List<KbArticle> GetRecommendedArticles(bool isAdministrator, bool isOperator, string userProviderKey)
        {
            // Recommended articles come after the rights filter, newest first by CreatedUTC.
            return _articleRepository.QueryWithRights(isAdministrator, isOperator, userProviderKey).Where(ar => ar.Recommended == true).OrderByDescending(or => or.CreatedUTC).ToList();
        }

        public int GetNumberOfArticlesForCategory(int categoryId, bool isAdministrator, bool isOperator, string userProviderKey)
        {
            // The count includes articles that use the category as their main one or as an extra
            // one. Because the predicate is checked once per article, an article that has it in
            // both places counts once.
            return _articleRepository.QueryWithRights(isAdministrator, isOperator, userProviderKey).Where(an => an.Categories.Any(a => a.Id == categoryId) || an.MainCategoryId == categoryId).Count();
        }

        public List<int> GetCategoriesOperatorGroups()
        {
            var result = new List<int>();

            // Every category is enumerated and its groups are read one by one. Example: groups {1,
            // 2} and {2, 3} give a result with 1, 2 and 3 once each.
            foreach (var cat in _categoryRepository.Query())
            {
                if (cat.OperatorGroups != null && cat.OperatorGroups.Any())
                {
                    result.AddRange(cat.OperatorGroups.Select(g => g.Id));
                }
            }

            return result.Distinct().ToList();
        }
        public List<int> GetCategoriesInternalGroups()
        {
            var result = new List<int>();

            // The internal groups are collected the same way and have their duplicates removed in
            // the same way.
            foreach (var cat in _categoryRepository.Query())
            {
                if (cat.InternalGroups != null && cat.InternalGroups.Any())
                {
                    result.AddRange(cat.InternalGroups.Select(g => g.Id));
                }
            }

            return result.Distinct().ToList();
        }
    }
}
