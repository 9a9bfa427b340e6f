/*
 * Wraps one paged collection of GetKnowledgeBaseArticleResult summaries for article listings.
 */
namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetKnowledgeBaseArticles result
    /// </summary>
    public partial class GetKnowledgeBaseArticlesResult
    {
        public PagedData<GetKnowledgeBaseArticleResult> Articles { get; set; }
    }
}
