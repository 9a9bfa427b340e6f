/*
 * Returns knowledge base categories as a plain list rather than a paged one. Each
 * GetKnowledgeBaseCategoryResult item holds an id, a name and a Total count.
 */
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// GetKnowledgeBaseCategories result
    /// </summary>
    public partial class GetKnowledgeBaseCategoriesResult
    {
        public List<GetKnowledgeBaseCategoryResult> Categories { get; set; }
    }

        
    /// <summary>
    /// GetKnowledgeBaseCategories result
    /// </summary>
    public partial class GetKnowledgeBaseCategoryResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Total { get; set; }
    }
}
