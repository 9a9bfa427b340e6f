/*
 * Maintains and queries a file-based Lucene index of knowledge base articles. NewArticle and
 * DeleteArticle each open a writer, change documents and dispose the writer, which commits the
 * change. ReIndex rebuilds the whole index from the knowledge base service, and Search reads the
 * same directory. Both the indexed body and the search text go through LuceneUtils.Normalize and a
 * whitespace analyzer, so their words compare in the same form. Writers and readers are opened for
 * each call, and nothing is kept between calls.
 */
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Documents;
using Document = Lucene.Net.Documents.Document;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using Requestor.Application.Core.Log;
using System.Web.Hosting;

namespace Requestor.Application.Core.LuceneStuff
{
    /// <summary>
    /// Keeps a Lucene index of knowledge base articles under App_Data, with one document per
    /// article holding a normalized "Body" (title, introduction and plain text) and a stored "Id".
    /// Index writes log their errors instead of failing the article operation that triggered them.
    /// </summary>
    public class LuceneKnowledgeBaseIndexer
    {
        /// <summary>
        /// The path is resolved with HostingEnvironment.MapPath, so every method needs a hosting
        /// environment to run.
        /// </summary>
        private const string LUCENE_DIR = "~/App_Data/LuceneKnowledgeBase/";

        public static void NewArticle(KbArticle article)
        {
            try
            {
                using (IndexWriter writer = OpenWriter(false))
                {
                    // The document is added without deleting an earlier one, so calling this twice
                    // for one article leaves two documents.
                    writer.AddDocument(GetArticleAsDocument(article));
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
                using (IndexWriter writer = OpenWriter(false))
                {
                    // Id is indexed NOT_ANALYZED, so the term matches the exact text of
                    // id.ToString(), e.g. "17", and removes every document that carries it.
                    writer.DeleteDocuments(new Term("Id", id.ToString()));
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        /// <summary>
        /// Rebuilds the index from all articles; returns "SUCCESS" or "FAILED" (the error goes to the Lucene log).
        /// </summary>
        public static string ReIndex()
        {
            string result = null;
            try
            {
                // Passing true opens the index with OpenMode.CREATE, which drops all existing
                // documents before the articles are added again.
                using (IndexWriter writer = OpenWriter(true))
                {
                    foreach (var article in IoCWorker.Resolve<IKnowledgeBaseService>().QueryArticles())
                    {
                        try
                        {
                            writer.AddDocument(GetArticleAsDocument(article));
                        }
                        catch (Exception)
                        {
                            //dont stop the rest of the index
                        }
                    }
                }
                // This line is reached only after the writer has been disposed, so a failed commit
                // goes to the catch and gives "FAILED".
                Logs.AddLuceneLog("Reindex LuceneKnowledgeBase byl spuštěn");
            }
            catch (Exception ex)
            {
                Logs.AddLuceneLog(ex.Message);
                result = ex.Message;
            }

            return result == null ? "SUCCESS" : "FAILED";
        }

        /// <summary>
        /// Article ids with their scores; the last word of the search text matches as a prefix.
        /// </summary>
        public static Dictionary<int, float> Search(string searchText)
        {
            // Escaping makes query syntax in the user's text literal, so only the "*" added below
            // acts as a wildcard. For example, normalized text "print driver" becomes "print
            // driver*": the classic parser's default OR joins the two terms, and the last term
            // matches any word starting with "driver".
            searchText = QueryParser.Escape(LuceneUtils.Normalize(searchText));
            Dictionary<int, float> result = new Dictionary<int, float>();

            DirectoryInfo luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
            // A missing directory or index means nothing has been indexed yet, so an empty result
            // is returned rather than an error.
            if (!luceneDir.Exists)
            {
                return result;
            }

            Lucene.Net.Store.Directory directory = FSDirectory.Open(luceneDir);
            if (!DirectoryReader.IndexExists(directory))
            {
                return result;
            }

            using (DirectoryReader reader = DirectoryReader.Open(directory))
            {
                IndexSearcher searcher = new IndexSearcher(reader);
                BooleanQuery query = new BooleanQuery();
                QueryParser parser = new QueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_30, "Body", new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30));
                parser.AllowLeadingWildcard = true;
                query.Add(parser.Parse(searchText + "*"), Occur.MUST);

                // MaxDoc serves as the hit limit so that every match comes back, and this check
                // keeps that limit above zero for an empty index.
                if (searcher.IndexReader.MaxDoc > 0)
                {
                    TopDocs hits = searcher.Search(query, searcher.IndexReader.MaxDoc);
                    foreach (var scoreDoc in hits.ScoreDocs)
                    {
                        int id = Int32.Parse(searcher.Doc(scoreDoc.Doc).Get("Id"));
                        // Hits come sorted by descending score, so for an id indexed twice the
                        // higher score is kept.
                        if (!result.ContainsKey(id))
                        {
                            result.Add(id, scoreDoc.Score);
                        }
                    }
                }
            }
            return result;
        }

        private static IndexWriter OpenWriter(bool create)
        {
            DirectoryInfo luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
            if (!luceneDir.Exists)
            {
                luceneDir.Create();
            }

            Lucene.Net.Store.Directory fsDirectory = FSDirectory.Open(luceneDir);
            Analyzer analyzer = new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
            bool exists = DirectoryReader.IndexExists(fsDirectory);
            // Appending needs an existing index, so a missing index is created even when create is
            // false.
            return new IndexWriter(fsDirectory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (create || !exists) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND });
        }

        private static Document GetArticleAsDocument(KbArticle article)
        {
            string body = string.Join(" ", article.Title, article.Introduction, article.TextPlain);
            Document doc = new Document();
            // Body is searchable but not stored, and only Id is stored, which is the field Search
            // reads back from each hit.
            doc.Add(new Field("Body", LuceneUtils.Normalize(body), Field.Store.NO, Field.Index.ANALYZED));
            doc.Add(new Field("Id", article.Id.ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));
            return doc;
        }
    }
}
