/*
 * Renders a knowledge base article list from a KnowledgeBaseArticlesModel in one of two layouts,
 * chosen by whether the model carries search scores. With scores, it writes a bordered table whose
 * header repeats the search text and article count, then one link row per article: scored articles
 * first by descending score, then the unscored ones in list order. Without scores, each article
 * becomes a block holding a title link, its introduction and its creation time. The user record is
 * read once at the start, and only the block layout uses it, to shift creation times into that
 * user's time zone.
 */
namespace ASP
{
    using RequestorWebMVC;
    #line 1 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
    using System;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
    using System.Linq;
    
    #line default
    #line hidden
    using Requestor.Application.Core.Users;
    
    #line 2 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
    using System.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.Mvc.Html;
    
    #line 8 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
    using Requestor.Domain.Model.Entities;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Strongly typed view page; Model is the KnowledgeBaseArticlesModel supplied by the rendering
    /// action, and Execute writes the whole output in a single pass.
    /// </summary>
    public class _Page_Views_KnowledgeBase__ArticlePreview_cshtml : System.Web.Mvc.WebViewPage<RequestorWebMVC.Models.KnowledgeBaseArticlesModel>
    {
        public _Page_Views_KnowledgeBase__ArticlePreview_cshtml()
        {
        }
        /// <summary>
        /// Casts the running application object to global_asax, so reading this throws
        /// InvalidCastException if the host application is of another type.
        /// </summary>
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(Context.ApplicationInstance));
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 1 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
            
  
    // Fetched before any markup so the block layout can reuse it for every article's time
    // conversion.
    var selectedUserData = MembershipR.GetUser();

            
            #line default
            #line hidden
WriteLiteral("\r\n");

WriteLiteral("\r\n");

            
            #line 8 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
 // A non-null score map selects the search-result table; a null map falls through to the plain
 // article blocks.
 if (Model.SearchScore != null)
{

            
            #line default
            #line hidden
WriteLiteral("    <table");

WriteLiteral(" class=\"table table-bordered table-background-header\"");

WriteLiteral(">\r\n        <tr>\r\n            <th>\r\n                <i");

WriteLiteral(" class=\"fa fa-search\"");

WriteLiteral("></i> ");

            
            #line 13 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                           Write(LocalResources.KnowledgeBase.Index.SearchingFor);

            
            #line default
            #line hidden
WriteLiteral(" \"");

            
            #line 13 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                                                              // Write HTML-encodes the dynamic search text before
                                                              // output.
                                                              Write(ViewBag.SearchText);

            
            #line default
            #line hidden
WriteLiteral("\": ");

            
            #line 13 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                                                                                        // Counts every article in the list, including any
                                                                                        // that have no entry in the score map.
                                                                                        Write(Model.Articles.Count);

            
            #line default
            #line hidden
WriteLiteral("\r\n            </th>\r\n        </tr>\r\n");

            
            #line 15 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                     
                    // Scores are sorted high to low and copied to a list first. For example,
                    // scores {1: 0.2, 5: 0.9} with articles 1, 3 and 5 give rows 5 and 1 here,
                    // then row 3 from the second loop.
                    foreach (var item in Model.SearchScore.OrderByDescending(or => or.Value).ToList())
                    {
                        // A scored id with no matching article yields null and writes no row; if
                        // ids repeat, only the first match is used.
                        KbArticle article = Model.Articles.FirstOrDefault(fr => fr.Id == item.Key);
                        if (article != null)
                        {
                
            
            #line default
            #line hidden
WriteLiteral("                <tr>\r\n                    <td>\r\n");

WriteLiteral("                        ");

            
            #line 24 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                   // Links to the Article action, passing the article id as the route value.
                   Write(Html.ActionLink(article.Title, "Article", new { id = article.Id }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");

            
            #line 27 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                        }
                    }
                
            
            #line default
            #line hidden
WriteLiteral("        ");

            
            #line 29 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
            
                // Second pass over the article list, in its own order, so articles the search did
                // not score still appear below the ranked ones.
                foreach (KbArticle article in Model.Articles)
                {
                    if (!Model.SearchScore.ContainsKey(article.Id))
                    {
                        if (article != null)
                        {
            
            
            #line default
            #line hidden
WriteLiteral("                    <tr>\r\n                        <td>\r\n");

WriteLiteral("                            ");

            
            #line 36 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                       Write(Html.ActionLink(article.Title, "Article", new { id = article.Id }));

            
            #line default
            #line hidden
WriteLiteral("\r\n                        </td>\r\n                    </tr>\r\n");

            
            #line 39 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                        }
                    }
                }
            
            
            #line default
            #line hidden
WriteLiteral("    </table>\r\n");

            
            #line 42 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
}
else
{
    // With no scores and a null list, nothing at all is rendered.
    if (Model.Articles != null)
    {
        foreach (var article in Model.Articles)
        {
        
            
            #line default
            #line hidden
WriteLiteral("        <article");

WriteLiteral(" class=\"block\"");

WriteLiteral(">\r\n            <div");

WriteLiteral(" class=\"block-header-big\"");

WriteLiteral(">\r\n                <h3>");

            
            #line 49 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
               Write(Html.ActionLink(article.Title, "Article", new { id = article.Id }));

            
            #line default
            #line hidden
WriteLiteral("</h3>\r\n            </div>\r\n\r\n            <div");

WriteLiteral(" class=\"block-body\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"article-text\"");

WriteLiteral(">\r\n                    <p>\r\n");

WriteLiteral("                        ");

            
            #line 53 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                   // Goes through Write, so it is HTML-encoded unless the value is already an HTML
                   // string.
                   Write(article.Introduction);

            
            #line default
            #line hidden
WriteLiteral("\r\n                    </p>\r\n                </div>\r\n\r\n                ");

WriteLiteral("\r\n\r\n                <p");

WriteLiteral(" class=\"article-footer\"");

WriteLiteral(">\r\n");

WriteLiteral("                    ");

            
            #line 60 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
               Write(LocalResources.KnowledgeBase.Index.CreatedOn);

            
            #line default
            #line hidden
WriteLiteral(" ");

            
            #line 60 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
                                               // Converts the stored UTC creation time into the
                                               // user's zone, then formats it with "G" (short date
                                               // plus long time) in the current culture.
                                               Write(String.Format("{0:G}", TimeZoneInfo.ConvertTimeFromUtc(article.CreatedUTC, selectedUserData.TimeZone)));

            
            #line default
            #line hidden
WriteLiteral(" ");

WriteLiteral("\r\n                </p>\r\n                <div");

WriteLiteral(" style=\"clear:right;\"");

WriteLiteral("></div>\r\n            </div>\r\n        </article>\r\n");

            
            #line 65 "..\..\Views\KnowledgeBase\_ArticlePreview.cshtml"
        }
    }
} 
            
            #line default
            #line hidden
        }
    }
}
