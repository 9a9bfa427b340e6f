/*
 * Keeps a Lucene full-text index of ticket sticky notes in App_Data so that note text can be
 * searched and mapped back to note ids. Each document holds the normalized note text as an
 * analyzed, unstored Body field and the note id as a stored, exact Id field. Add, update, delete
 * and ReIndex each open a fresh IndexWriter on the folder and commit by disposing it. The public
 * add, update and delete methods log failures instead of throwing. ReIndex rebuilds the whole
 * index from the ticket service, and Search runs a prefix query over Body and returns note ids
 * with their scores.
 */
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Transactions;
using System.IO;
using System.Linq.Dynamic;
using System.Linq.Expressions;
using Lucene.Net;
using Lucene.Net.Util;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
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
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Enumerations;
using System.Web.Hosting;

namespace Requestor.Application.Core.LuceneStuff
{
    public class LuceneTicketStickyNote
    {
        /// <summary>
        /// Resolved once, when the class is first used, and shared by all calls.
        /// </summary>
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();

        private const string LUCENE_DIR = "~/App_Data/LuceneTicketStickyNote/";

        /// <summary>
        /// Set by ReIndex to the number of notes it read.
        /// </summary>
        private static int itemsCount;

        public static void CreateEmptyFolder()
        {
           DirectoryInfo luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));

            if (!luceneDir.Exists)
            {
                luceneDir.Create();
            }

            Lucene.Net.Store.Directory fsDirectory = Lucene.Net.Store.FSDirectory.Open(luceneDir);
            Analyzer analyzer = new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
            bool exists = DirectoryReader.IndexExists(fsDirectory);
            if (!exists)
            {
               // This runs only when no index exists, so OpenMode is always CREATE here; disposing
               // the writer commits an empty index that DirectoryReader.Open in Search can then
               // open.
               using (var writer = new IndexWriter(fsDirectory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (!exists/*create or append*/) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND }))
                {}
            }
        }

        public static void AddTicketStickyNote(TicketStickyNote note)
        {
            // Exceptions from indexing are logged rather than passed to the caller; the same holds
            // for update and delete.
            try
            {
                AddOrUpdateTicketStickyNote(note, false);
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        public static void UpdateTicketStickyNote(TicketStickyNote note)
        {
            try
            {
                AddOrUpdateTicketStickyNote(note, true);
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        private static void AddOrUpdateTicketStickyNote(TicketStickyNote note, bool update)
        {
            DirectoryInfo luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
            if (!luceneDir.Exists)
            {
                luceneDir.Create();
            }

            Lucene.Net.Store.Directory fsDirectory = FSDirectory.Open(luceneDir); 
            Analyzer analyzer = new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
            bool exists = DirectoryReader.IndexExists(fsDirectory);

            // CREATE starts a new index only when none exists; otherwise CREATE_OR_APPEND keeps
            // the existing documents. Disposing the writer commits the change.
            using (IndexWriter writer = new IndexWriter(fsDirectory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (!exists/*create or append*/) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND }))
            {
                if (update)
                {
                    // UpdateDocument deletes every document whose Id term matches and then adds
                    // the new one, so the Id term must stay NOT_ANALYZED to match exactly. The
                    // body goes through the writer's analyzer, as on add and in Search.
                    writer.UpdateDocument(new Term("Id", note.Id.ToString()), GetTicketStickyNoteAsDocument(note));
                }
                else
                {

                    writer.AddDocument(GetTicketStickyNoteAsDocument(note));
                }
            }
        }

        public static void DeleteTicketStickyNote(int id)
        {
            try
            {
                DirectoryInfo luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
                if (!luceneDir.Exists)
                {
                    luceneDir.Create();
                }

                Lucene.Net.Store.Directory fsDirectory = FSDirectory.Open(luceneDir);
                Analyzer analyzer = new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
                bool exists = DirectoryReader.IndexExists(fsDirectory);

                using (var writer = new IndexWriter(fsDirectory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (!exists/*create or append*/) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND }))
                {
                    // Removes every document whose Id term equals the given id; nothing happens
                    // when none match.
                    writer.DeleteDocuments(new Term("Id", id.ToString()));
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        public static string ReIndex()
        {
            string result = null;
            try
            {
               DirectoryInfo luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
                if (!luceneDir.Exists)
                {
                    luceneDir.Create();
                }

                Lucene.Net.Store.FSDirectory fsDirectory = Lucene.Net.Store.FSDirectory.Open(luceneDir); 
                Analyzer analyzer = new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
                // CREATE discards the existing index, so the rebuilt set replaces it entirely once
                // the writer is disposed.
                using (var writer = new IndexWriter(fsDirectory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE }))
                {
                    IQueryable<TicketStickyNote> notes = _ticketService.AllTicketStickyNotes();
                    foreach (var note in notes)
                    {
                        try
                        {
                            writer.AddDocument(GetTicketStickyNoteAsDocument(note));
                        }
                        catch (Exception)
                        {
                            //dont stop the rest of the index
                        }
                    }
                    itemsCount = notes.Count();
                }
                Logs.AddLuceneLog("Reindex LuceneSearchFor byl spuštěn");
            }
            catch (Exception ex)
            {
                Logs.AddLuceneLog(ex.Message);
                result = ex.Message;
            }

            // Only a failure outside the per-note loop yields FAILED, and its message goes to the
            // Lucene log.
            return result == null ? "SUCCESS" : "FAILED";
        }

        private static Document GetTicketStickyNoteAsDocument(TicketStickyNote tum)
        {
            Document doc = new Document();
            // Body is normalized here and then split on whitespace only by the analyzer. It is
            // searchable but not stored, so a hit can give back only the Id.
            doc.Add(new Field("Body", LuceneUtils.Normalize(tum.Text), Field.Store.NO, Field.Index.ANALYZED));
            // Id is stored and kept as one exact term so that update, delete and result lookup can
            // match it.
            doc.Add(new Field("Id", tum.Id.ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));
            return doc;
        }

        public static Dictionary<int, float> Search(string searchText)
        {
            // Uses the same normalization as indexing, so matching ignores case and accents.
            // Escaping happens before the star is added, so user characters stay literal while the
            // appended star still acts as a wildcard; for example "Fix?" becomes the query text
            // "fix\?*".
            searchText = QueryParser.Escape(LuceneUtils.Normalize(searchText));
            Dictionary<int, float> result = new Dictionary<int, float>();

            Lucene.Net.Store.Directory directory = FSDirectory.Open(new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR))); 

            IndexSearcher searcher = new IndexSearcher(DirectoryReader.Open(directory));
            BooleanQuery query = new BooleanQuery();
            // Body is the default field, and the classic parser joins whitespace-separated words
            // with OR, so "a b" searches a OR b*, with the star only on the last word.
            QueryParser parser = new QueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_30, "Body", new WhitespaceAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30));
            parser.AllowLeadingWildcard = true;
            query.Add(parser.Parse(searchText + "*"), Occur.MUST);

            // An empty index is skipped, and MaxDoc serves as the hit limit so that every match is
            // returned.
            if (searcher.IndexReader.MaxDoc > 0)
            {
                TopDocs hits = searcher.Search(query, searcher.IndexReader.MaxDoc);

                for (int i = 0; i < hits.ScoreDocs.Count(); i++)
                {
                    int docId = hits.ScoreDocs[i].Doc;
                    Document doc = searcher.Doc(docId);
                    // Hits arrive in descending score order, so if an id appears twice its highest
                    // score is kept.
                    if (!result.ContainsKey(Int32.Parse(doc.Get("Id"))))
                    {
                        result.Add(Int32.Parse(doc.Get("Id")), hits.ScoreDocs[i].Score);
                    }
                }
            }
            return result;
        }
    }
}
