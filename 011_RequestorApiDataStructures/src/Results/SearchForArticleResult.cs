/*
 * Defines three article types: SearchForArticleResult hits with id, title, categories, plain text
 * and last update date; GetKnowledgeBaseArticleResult summaries with id, name and UTC update date,
 * reused by the detail and paged article results; and SearchForArticlesResult, which wraps a plain
 * list of hits.
 */
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// SearchForArticles result
    /// </summary>
    public partial class SearchForArticleResult
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public List<GetKnowledgeBaseCategoryResult> Categories { get; set; }

        public string PlainText { get; set; }

        public DateTime LastUpdateDate { get; set; }
    }

    public partial class GetKnowledgeBaseArticleResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public DateTime DateLastUpdateUTC { get; set; }

     }

    /// <summary>
    /// SearchForArticles result
    /// </summary>
    public partial class SearchForArticlesResult
    {
        public List<SearchForArticleResult> Articles { get; set; }
    }
}
