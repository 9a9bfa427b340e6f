/*
 * Describes one knowledge base article in detail: title, text with a plain-text copy, author,
 * optional last update, attachments as nested rows, and a list of GetKnowledgeBaseArticleResult
 * summaries.
 */
using System;
using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    public partial class GetKnowledgeBaseArticleDetailResult
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string PlainText { get; set; }

        public string AuthorFullName { get; set; }

        public DateTime? LastUpdate { get; set; }

        public List<KnowledgeBaseArticleAttachment> Attachments { get; set; }

        public List<GetKnowledgeBaseArticleResult> Articles { get; set; }


        public partial class KnowledgeBaseArticleAttachment
        {
            /// <summary>
            /// The attachment Id is a string, unlike the int ids used by the other results.
            /// </summary>
            public string Id { get; set; }
            public string FileName { get; set; }
            public string ContentType { get; set; }
            public int ContentLength { get; set; }
            public string RelativeUrl { get; set; }
        }
    }
}
