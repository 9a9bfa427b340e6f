/*
 * Serves the knowledge base over a Web API to the signed-in user: categories, paged article lists,
 * article details, full-text search, the latest, top and recommended lists, and attachment
 * downloads. Each action first takes the caller from GetUser. It then passes that user's
 * administrator flag, operator flag and UserProviderKey to the knowledge base service, so the
 * articles read are the ones matched for that user. Search combines a Lucene index, which yields
 * article ids with scores, with the service's query, then reorders the rows by score. Entities are
 * mapped to flat result types before being returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json;
using Requestor.Application.Core.KnowledgeBase;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using RequestorApiDataStructures.Posts;
using RequestorApiDataStructures.Results;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers.API;

[ExtendedApiAuthorize]
public class KnowledgeBaseController : BaseApiController
{
    /// <summary>
    /// Resolved from the IoC container when the field initializer runs, so each controller instance
    /// gets its own resolved service.
    /// </summary>
    private IKnowledgeBaseService _knowledgeBaseService = IoCWorker.Resolve<IKnowledgeBaseService>();

    [HttpGet]
    [ResponseType(typeof(GetKnowledgeBaseCategoriesResult))]
    public IHttpActionResult GetCategories()
    {
        var user = GetUser();
        var allCategories = _knowledgeBaseService.GetCategories();
        // CheckRule narrows the full category list to what this user may see. Each Total then
        // comes from a separate service call per category, using the same user flags.
        var result = user.CheckRule(allCategories);
        var categoryResult = new GetKnowledgeBaseCategoriesResult
        {
            Categories = result.OrderByDescending((Requestor.Domain.Model.Entities.KbCategory or) => or.LastUpdatedAtUTC).Select((Requestor.Domain.Model.Entities.KbCategory sl) => new GetKnowledgeBaseCategoryResult
            {
                Name = sl.Name,
                Id = sl.Id,
                Total = _knowledgeBaseService.GetNumberOfArticlesForCategory(sl.Id, user.IsAdministrator, user.IsOperator, user.UserProviderKey)
            }).ToList()
        };
        return Ok(categoryResult);
    }

    [HttpGet]
    [ResponseType(typeof(GetKnowledgeBaseArticlesResult))]
    public IHttpActionResult GetArticles(int id, int? pageIndex = null, int? pageSize = null, ArticlesSortingEnum sortColumn = ArticlesSortingEnum.DateLastUpdateThenDateCreate, TypeSortingEnum sortType = TypeSortingEnum.Descending)
    {
        var user = GetUser();
        // Missing paging parameters default to the first page with one item per page; pageIndex is
        // zero-based.
        var pageIndex2 = pageIndex ?? 0;
        var pageSize2 = pageSize ?? 1;
        List<KbArticle> list = _knowledgeBaseService.GetCategoryArticles(id, user.IsAdministrator, user.IsOperator, user.UserProviderKey);
        IOrderedEnumerable<KbArticle> orderedEnumerable = null;
        // Sorting happens in memory on the list the service returned, and only these two sort
        // columns are handled.
        switch (sortColumn)
        {
            case ArticlesSortingEnum.DateLastUpdateThenDateCreate:
                // Any sortType other than Ascending sorts descending; ties on LastUpdatedUTC are
                // broken by CreatedUTC in the same direction.
                orderedEnumerable = ((sortType != TypeSortingEnum.Ascending) ? (from or in list
                    orderby or.LastUpdatedUTC descending
                    select or).ThenByDescending((KbArticle or) => or.CreatedUTC) : (from or in list
                    orderby or.LastUpdatedUTC
                    select or).ThenBy((KbArticle or) => or.CreatedUTC));
                break;
            case ArticlesSortingEnum.TitleForTree:
                orderedEnumerable = ((sortType != TypeSortingEnum.Ascending) ? (from or in list
                    orderby or.TitleForTree descending
                    select or) : (from or in list
                    orderby or.TitleForTree
                    select or));
                break;
        }
        // For example, pageIndex 2 and pageSize 10 skip 20 articles and take up to 10. Name falls
        // back to Title when TitleForTree is null, and the date falls back to CreatedUTC when
        // LastUpdatedUTC is null.
        IEnumerable<GetKnowledgeBaseArticleResult> articlesResult = from sl in orderedEnumerable!.Skip(pageIndex2 * pageSize2).Take(pageSize2).ToList()
            select new GetKnowledgeBaseArticleResult
            {
                Id = sl.Id,
                Name = (sl.TitleForTree ?? sl.Title),
                DateLastUpdateUTC = (sl.LastUpdatedUTC ?? sl.CreatedUTC)
            };
        // The total comes from a fresh call with the same arguments, not from the list loaded
        // above.
        var count = _knowledgeBaseService.GetCategoryArticles(id, user.IsAdministrator, user.IsOperator, user.UserProviderKey).Count;
        // TotalPages rounds up. 25 items at pageSize 10 give 24 / 10 + 1 = 3. 0 items give -1 / 10
        // + 1 = 1, because integer division truncates toward zero.
        var result = new GetKnowledgeBaseArticlesResult
        {
            Articles = new PagedData<GetKnowledgeBaseArticleResult>
            {
                Items = articlesResult.ToList(),
                PageIndex = pageIndex2,
                PageSize = pageSize2,
                TotalItems = count,
                TotalPages = (count - 1) / pageSize2 + 1
            }
        };
        return Ok(result);
    }

    [HttpGet]
    [ResponseType(typeof(GetKnowledgeBaseArticleDetailResult))]
    public IHttpActionResult GetArticle(int id)
    {
        var user = GetUser();
        // Visibility is checked against the user's full article set before the article is loaded,
        // so an article outside that set is answered with 404, not 403.
        if (!_knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey).Any((KbArticle ar) => ar.Id == id))
        {
            return NotFound();
        }
        var article = _knowledgeBaseService.GetArticle(id);
        var result = new GetKnowledgeBaseArticleDetailResult
        {
            Title = article.Title,
            Text = article.TextHtml,
            LastUpdate = article.LastUpdatedUTC,
            AuthorFullName = article.AuthorFullname,
            PlainText = article.TextPlain
        };
        // Related articles are returned with Title only, unlike the list endpoints, which prefer
        // TitleForTree.
        result.Articles = (from sl in article.Articles
            select new GetKnowledgeBaseArticleResult
            {
                Id = sl.Id,
                Name = sl.Title
            }).ToList();
        // Id carries the stored FileName and FileName carries RealFileName, while RelativeUrl uses
        // the numeric attachment Id that GetAttachment takes.
        result.Attachments = (from x in article.Attachments
            select new GetKnowledgeBaseArticleDetailResult.KnowledgeBaseArticleAttachment
            {
                Id = x.FileName,
                FileName = x.RealFileName,
                ContentType = x.ContentType,
                ContentLength = x.ContentLength,
                RelativeUrl = "KnowledgeBase/GetAttachment/" + x.Id
            }).ToList();
        return Ok(result);
    }

    [HttpPost]
    [ResponseType(typeof(SearchForArticlesResult))]
    public IHttpActionResult SearchForArticles(SearchForArticlesPost filter)
    {
        var user = GetUser();
        var knowledgeBaseArticleList = new List<KbArticle>();
        // Search returns pairs of article id and relevance score. Only the 100 highest-scoring ids
        // are passed to the service, together with the raw search text.
        var blupiD = LuceneKnowledgeBaseIndexer.Search(filter.Text);
        var list = new List<KbArticle>();
        if (!filter.CategoryId.HasValue)
        {
            list = _knowledgeBaseService.SearchForArticles(user.IsAdministrator, user.IsOperator, (from or in blupiD
                orderby or.Value descending
                select or).Take(100).Select((KeyValuePair<int, float> sl) => sl.Key).ToList(), filter.Text, user.UserProviderKey).ToList();
        }
        else
        {
            // With a category filter, an article matches if the category is among its Categories
            // or is its MainCategoryId. The filter is added to the IQueryable before the results
            // are materialized.
            IQueryable<KbArticle> iQKbArticle = _knowledgeBaseService.SearchForArticles(user.IsAdministrator, user.IsOperator, (from or in blupiD
                orderby or.Value descending
                select or).Take(100).Select((KeyValuePair<int, float> sl) => sl.Key).ToList(), filter.Text, user.UserProviderKey).Where((KbArticle ar) => ar.Categories.Any((KbCategory an) => an.Id == filter.CategoryId.Value) || ar.MainCategoryId == filter.CategoryId.Value);
            list = iQKbArticle.ToList();
        }
        // Rebuilds the result in descending score order, because the service's rows come back in
        // its own order. Ids absent from the service result are skipped.
        foreach (KeyValuePair<int, float> item in from or in blupiD
            orderby or.Value descending
            select or)
        {
            if (list.FirstOrDefault((KbArticle fr) => fr.Id == item.Key) != null)
            {
                knowledgeBaseArticleList.Add(list.FirstOrDefault((KbArticle fr) => fr.Id == item.Key));
            }
        }
        var result = new SearchForArticlesResult();
        result.Articles = (from sl in knowledgeBaseArticleList
            select new SearchForArticleResult
            {
                PlainText = sl.TextPlain,
                Title = sl.Title,
                Id = sl.Id,
                LastUpdateDate = (sl.LastUpdatedUTC ?? sl.CreatedUTC),
                Categories = (from sl2 in sl.Categories
                    select new GetKnowledgeBaseCategoryResult
                    {
                        Id = sl2.Id,
                        Name = sl2.Name
                    }).ToList()
            }).ToList();
        return Ok(result);
    }

    [ResponseType(typeof(List<GetKnowledgeBaseArticleResult>))]
    public IHttpActionResult GetLatestArticles(int? count = 20)
    {
        var user = GetUser();
        // Newest first by creation date; count defaults to 20.
        IOrderedQueryable<KbArticle> source = _knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey).OrderByDescending((KbArticle or) => or.CreatedUTC);
        return Ok((from sl in source.Take(count!.Value)
            select new GetKnowledgeBaseArticleResult
            {
                Id = sl.Id,
                Name = (sl.TitleForTree ?? sl.Title),
                DateLastUpdateUTC = sl.CreatedUTC
            }).ToList());
    }

    /// <summary>
    /// Returns the raw file as a download. An exception from the service becomes a 500 whose reason
    /// phrase is the exception message.
    /// </summary>
    public HttpResponseMessage GetAttachment(int id)
    {
        var user = GetUser();
        KbArticleAttachment attachment;
        try
        {
            attachment = _knowledgeBaseService.GetAttachment(id);
        }
        catch (Exception ex)
        {
            return new HttpResponseMessage(HttpStatusCode.InternalServerError)
            {
                ReasonPhrase = ex.Message
            };
        }

        // The file is served only if the attachment exists and belongs to some article visible to
        // this user; otherwise the action returns null.
        if (attachment != null && _knowledgeBaseService.GetArticlesForUser(user.IsAdministrator, user.IsOperator, user.UserProviderKey).Any((KbArticle ar) => ar.Attachments.Any(at => at.Id == id)))
        {
            // The bytes are loaded by the stored FileName, and the same name is sent in the
            // Content-Disposition header.
            var stream = new MemoryStream(KnowledgeBaseAttachments.LoadFile(attachment.FileName));
            var httpResponseMessage = new HttpResponseMessage(HttpStatusCode.OK);
            httpResponseMessage.Content = new StreamContent(stream);
            httpResponseMessage.Content.Headers.ContentType = new MediaTypeHeaderValue(attachment.ContentType);
            httpResponseMessage.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
            {
                FileName = attachment.FileName
            };
            return httpResponseMessage;
        }

        return null;
    }

    [ResponseType(typeof(List<GetKnowledgeBaseArticleResult>))]
    public IHttpActionResult GetTopArticles(int? count = 20)
    {
        var user = GetUser();
        // The service chooses and orders the top articles; count defaults to 20.
        var list = _knowledgeBaseService.GetTopArticles(count.Value, user.IsAdministrator, user.IsOperator, user.UserProviderKey);
        return Ok(list.Select((KbArticle sl) => new GetKnowledgeBaseArticleResult
        {
            Id = sl.Id,
            Name = (sl.TitleForTree ?? sl.Title),
            DateLastUpdateUTC = sl.CreatedUTC
        }).ToList());
    }

    [ResponseType(typeof(List<GetKnowledgeBaseArticleResult>))]
    public IHttpActionResult GetRecommendedArticles()
    {
        var user = GetUser();
        var list = _knowledgeBaseService.GetRecommendedArticles(user.IsAdministrator, user.IsOperator, user.UserProviderKey);
        // DateLastUpdateUTC carries the creation date here, as in the latest and top lists.
        return Ok(list.Select((KbArticle sl) => new GetKnowledgeBaseArticleResult
        {
            Id = sl.Id,
            Name = (sl.TitleForTree ?? sl.Title),
            DateLastUpdateUTC = sl.CreatedUTC
        }).ToList());
    }
}
