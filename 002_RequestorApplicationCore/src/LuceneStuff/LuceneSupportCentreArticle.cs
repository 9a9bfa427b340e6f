/*
 * Holds an on-disk Lucene index in step with support centre articles. NewArticle, UpdateArticle
 * and DeleteArticle each open their own writer through OpenWriter, make one change and dispose the
 * writer when the using block ends. GetArticleAsDocument builds the document that is added or
 * swapped in, and the Id term ties that document to its article.
 */
using Requestor.Domain.Model.Entities;
using System;
using System.IO;
using System.Linq;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Documents;
using Document = Lucene.Net.Documents.Document;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Requestor.Application.Core.Log;
using System.Web.Hosting;

namespace Requestor.Application.Core.LuceneStuff
{
    /// <summary>
    /// Keeps a Lucene index of support centre articles under App_Data, with one document per
    /// article holding a normalized "Body" (names and plain-text descriptions of every language)
    /// and a stored "Id". Errors are logged and swallowed, so a failed index write never fails the
    /// article operation that triggered it.
    /// </summary>
    public class LuceneSupportCentreArticle
    {
        /// <summary>
        /// App-relative path, turned into a disk path by HostingEnvironment.MapPath, so this needs
        /// a hosted web application.
        /// </summary>
        private const string LUCENE_DIR = "~/App_Data/LuceneSupportCentreArticle/";

        public static void NewArticle(SupportCentreArticle article)
        {
            try
            {
                using (IndexWriter writer = OpenWriter())
                {
                    writer.AddDocument(GetArticleAsDocument(article));
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        public static void UpdateArticle(SupportCentreArticle article)
        {
            try
            {
                using (IndexWriter writer = OpenWriter())
                {
                    // The Id term is NOT_ANALYZED, so it matches the article's document exactly.
                    writer.UpdateDocument(new Term("Id", article.Id.ToString()), GetArticleAsDocument(article));
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        public static void DeleteArticle(int id)
        {
            try
            {
                using (IndexWriter writer = OpenWriter())
                {
                    // Removes every document whose Id term equals the id; an id with no document
                    // leaves the index unchanged.
                    writer.DeleteDocuments(new Term("Id", id.ToString()));
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        private static IndexWriter OpenWriter()
        {
            DirectoryInfo luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
            if (!luceneDir.Exists)
            {
                // The folder is created on first use so FSDirectory.Open has a place to write.
                luceneDir.Create();
            }

            Lucene.Net.Store.Directory fsDirectory = FSDirectory.Open(luceneDir);
            // Splits only at whitespace and does not lowercase, so any case folding must already
            // be in the text it gets.
            Analyzer analyzer = new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
            bool exists = DirectoryReader.IndexExists(fsDirectory);
            // CREATE starts a new index when none exists; otherwise CREATE_OR_APPEND keeps the
            // stored documents.
            return new IndexWriter(fsDirectory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = !exists ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND });
        }

        private static Document GetArticleAsDocument(SupportCentreArticle article)
        {
            // Null resources give an empty body; resources ("A","x") and ("B","y") give "A x B y".
            string body = string.Join(" ", (article.SupportCentreArticleResources ?? Enumerable.Empty<SupportCentreArticleResource>())
                .Select(r => r.Name + " " + r.DescriptionPlainText));
            Document doc = new Document();
            // Not stored, so it can be searched but not read back from a hit.
            doc.Add(new Field("Body", LuceneUtils.Normalize(body), Field.Store.NO, Field.Index.ANALYZED));
            doc.Add(new Field("Id", article.Id.ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));
            return doc;
        }
    }
}
