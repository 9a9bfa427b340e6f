/*
 * Keeps a Lucene full-text index of tickets and their user messages in a folder under the
 * application's App_Data, and searches it while applying per-user visibility. ReIndex rebuilds the
 * whole index from the ticket service. The Add, Update and Delete methods change single documents,
 * each opening its own IndexWriter on the same folder. Every entity passes through a converter
 * into LuceneTicket or LuceneTicketUserMessage and then into a Document. Both document kinds share
 * the TicketId, CreatedUtc, text and name fields and differ by the Discriminator field, so one
 * query can hit both and Search groups the hits by ticket. Search splits the user text into prefix
 * and quoted terms, runs a multi-field query in growing windows, checks rights through the ticket
 * service unless the caller is a super operator, pages by distinct ticket and finally loads ticket
 * details from the database.
 */
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Cz;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Analysis.Miscellaneous;
using Lucene.Net.Queries;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Document = Lucene.Net.Documents.Document;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Support;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Log;
using Requestor.Application.Core.Utils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Hosting;

namespace Requestor.Application.Core.LuceneStuff
{
    /// <summary>
    /// All members are static, and every call opens and disposes its own writer or reader on the
    /// index folder, so no Lucene object is held between calls.
    /// </summary>
    public class LuceneTickets
    {
        /// <summary>
        /// Virtual application path that HostingEnvironment.MapPath turns into a physical folder on
        /// every call, so these methods need a hosted ASP.NET environment.
        /// </summary>
        private const string LUCENE_DIR = "~/App_Data/LuceneTickets/";
        /// <summary>
        /// Resolved once through IoCWorker when the class is first used, then shared by every
        /// static method.
        /// </summary>
        private static ISchedulerService _schedulerLogService = IoCWorker.Resolve<ISchedulerService>();
        private static ITicketService _ticketService = IoCWorker.Resolve<ITicketService>();
        /// <summary>
        /// Shared static count reported by ReIndex in its log entry, its scheduler log and its
        /// result string.
        /// </summary>
        private static int itemsCount;

        /// <summary>
        /// Inicializace analyzéru podle jazyku aplikace
        /// </summary>
        private static Analyzer GetAnalyzer()
        {
            // A Czech default language gets CzechAnalyzer and every other language gets
            // StandardAnalyzer. The same choice is used both for writing documents and, wrapped,
            // for parsing queries, so after a language change the older documents only match again
            // after ReIndex.
            if (RequestorConfig.loadedConfig.DefaultLanguage == LanguageEnum.cs)
            {
                return new CzechAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30);
            }
            else
            {
                return new StandardAnalyzer(Lucene.Net.Util.LuceneVersion.LUCENE_30); 
            }
        }


        /// <summary>
        /// Ticket.GetTicketREF is called twice, and its last flag selects the form with or without
        /// leading zeros. Only the form without zeros and TicketTypeIdREF become index fields in
        /// GetTicketAsDocument.
        /// </summary>
        private static LuceneTicket Ticket2LuceneTicket(Ticket t)
        {
            return new LuceneTicket
            {
                TicketId = t.Id,
                Text = t.Subject,
                UserFullName = t.SubmitterFullName,
                CreatedUtc = t.CreatedUTC,
                TicketREF = Ticket.GetTicketREF(t.Id, t.TicketType, t.TicketTypeIdREF, false),
                TicketTypeIdREF = t.TicketTypeIdREF,
                TicketREFNoLeadingZeros = Ticket.GetTicketREF(t.Id, t.TicketType, t.TicketTypeIdREF, true)
            };
        }

        /// <summary>
        /// The body is cut by the Truncate extension to 1024*1024 characters before indexing, and
        /// the Private flag is carried over so it can be indexed as 0 or 1.
        /// </summary>
        private static LuceneTicketUserMessage TicketUserMessage2LuceneTicketUserMessage(TicketUserMessage tum)
        {
            return new LuceneTicketUserMessage
            {
                TicketMessageId = tum.Id,
                TicketId = tum.TicketId,
                Text = tum.Body.Truncate(1024 * 1024),
                UserFullName = tum.FullName,
                CreatedUtc = tum.CreatedUTC,
                Private = tum.Private
            };
        }

        #region METODY PRO VYTVORENI/AKTUALIZACI INDEXU

        /// <summary>
        /// Znovu vytvoří celý index ticketů a jejich zpráv
        /// </summary>
        public static string ReIndex()
        {
            // The start time feeds both the duration sent to the scheduler log and the seconds in
            // the returned string.
            var time = DateTime.UtcNow;
            var logException = (string)null;

            // The folder is created when absent so that FSDirectory.Open always gets an existing
            // directory.
            var luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
            if (!luceneDir.Exists)
            {
                luceneDir.Create();
            }
            var dir = FSDirectory.Open(luceneDir);

            //create an analyzer to process the text 
            var analyzer = GetAnalyzer();

            //create an index writer
            using (var writer = new IndexWriter(dir, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE }))
            {
                // Because the writer uses OpenMode.CREATE, the old index content is discarded and
                // only the documents added in this block remain after the writer is disposed. Only
                // tickets with a non-empty subject are read, projected to the few columns that the
                // converter needs, and rebuilt into a Ticket so that Ticket2LuceneTicket can be
                // reused.
                var tickets = _ticketService.Query()
                                .Where(x => !string.IsNullOrEmpty(x.Subject))
                                .Select(x => new { x.Id, x.TicketType, x.TicketTypeIdREF, x.Subject, x.SubmitterFullName, x.CreatedUTC });
                foreach (var t in tickets)
                {
                    var nt = new Ticket { Id = t.Id, TicketType = t.TicketType, TicketTypeIdREF = t.TicketTypeIdREF, Subject = t.Subject, SubmitterFullName = t.SubmitterFullName, CreatedUTC = t.CreatedUTC };
                    writer.AddDocument(GetTicketAsDocument(Ticket2LuceneTicket(nt)));
                }

                // Deleted messages and messages with an empty body are left out. The projection
                // limits the fetched columns, and the body is shortened with the same 1024*1024
                // length that the converter's Truncate applies.
                var tum = _ticketService.QueryTicketUserMessages()
                                .Where(x => !x.Deleted && !string.IsNullOrEmpty(x.Body))
                                .Select(x => new { x.Id, x.TicketId, Body = x.Body.Substring(0, 1024 * 1024), x.FullName, x.CreatedUTC, x.Private });
                foreach (var m in tum)
                {
                    var nm = new TicketUserMessage { Id = m.Id, TicketId = m.TicketId, Body = m.Body, FullName = m.FullName, CreatedUTC = m.CreatedUTC, Private = m.Private };
                    writer.AddDocument(GetTicketUserMessageAsDocument(TicketUserMessage2LuceneTicketUserMessage(nm)));
                }

                itemsCount = 0;
            }

            //Logovani povedene indexace
            Logs.AddLuceneLog($"Reindex LuceneSearchForTickets byl spuštěn, položek: {itemsCount}");

            //Записываем в DataBase дату последнего обновления
            _schedulerLogService.UpdateSchedulerLog(SchedulerLogTypeEnum.LuceneSearchForIndexer, logException ?? "OK", DateTime.UtcNow - time, itemsCount, time);

            // On success the result reads "SUCCESS: n polozek za s.sss s" with the seconds
            // formatted to three decimals, so 2.5 seconds prints as 2.500.
            return logException == null ? "SUCCESS: " + itemsCount + " polozek za " + string.Format("{0:0.000}", (DateTime.UtcNow - time).TotalSeconds) + " s" : "FAILED: " + logException;
        }


        /// <summary>
        /// Prevadi ticket na spravny format pro LuceneDokument
        /// </summary>
        private static Document GetTicketAsDocument(LuceneTicket t)
        {
            // A ticket document carries the Discriminator value "Ticket". TicketId is stored and
            // not analyzed, so the exact term deletes in AddOrUpdateTicket and DeleteTickets can
            // find it and Search can read it back with doc.Get.
            var doc = new Document();
            doc.Add(new Field("Discriminator", DiscriminatorEnum.Ticket.ToString(), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));

            doc.Add(new Field("TicketId", t.TicketId.ToString(), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));
            // The reference fields are indexed for matching only and are not stored.
            doc.Add(new Field("TicketTypeIdREF", t.TicketTypeIdREF.ToString(), Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));
            doc.Add(new Field("TicketREFNoLeadingZeros", t.TicketREFNoLeadingZeros, Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));

            //TEXT-BODY prida tokenizovany s diakritikou(original) i bez diakritiky(normalized)
            if(t.Text != null)
            {
                // The subject is indexed twice, once normalized by LuceneUtils.Normalize and once
                // as written. Neither copy is stored, so Search takes the subject from the
                // database and not from the index.
                doc.Add(new Field("TextNormalized", LuceneUtils.Normalize(t.Text), Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));
                doc.Add(new Field("TextOriginal", t.Text, Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));
            }

            // A null name adds no name fields at all, and the document can still match through its
            // other fields.
            if (t.UserFullName != null)
            {
                doc.Add(new Field("UserFullNameNormalized", LuceneUtils.Normalize(t.UserFullName), Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));
                doc.Add(new Field("UserFullNameOriginal", t.UserFullName, Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));
            }

            // DateTools at SECOND resolution writes the date as yyyyMMddHHmmss text. The value is
            // stored so that Search can read it back with StringToDate.
            doc.Add(new Field("CreatedUtc", DateTools.DateToString(t.CreatedUtc, DateResolution.SECOND), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));

            return doc;
        }

        /// <summary>
        /// Prevadi ticketMessage na spravny format pro LuceneDokument
        /// </summary>
        private static Document GetTicketUserMessageAsDocument(LuceneTicketUserMessage tum)
        {
            var doc = new Document();
            // A message document carries the Discriminator value "Comment" plus both TicketId and
            // TicketMessageId. TicketId lets ticket deletion remove the ticket's messages, and
            // TicketMessageId lets message update and delete find the message.
            doc.Add(new Field("Discriminator", DiscriminatorEnum.Comment.ToString(), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));

            doc.Add(new Field("TicketId", tum.TicketId.ToString(), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));
            doc.Add(new Field("TicketMessageId", tum.TicketMessageId.ToString(), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));

            if (tum.Text != null)
            {
                doc.Add(new Field("TextNormalized", LuceneUtils.Normalize(tum.Text), Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));
                // Unlike the ticket document, the original text and name are stored here, because
                // Search returns them as the message snippet and its author.
                doc.Add(new Field("TextOriginal", tum.Text, Field.Store.YES, Lucene.Net.Documents.Field.Index.ANALYZED));
            }

            if (tum.UserFullName != null)
            {
                doc.Add(new Field("UserFullNameNormalized", LuceneUtils.Normalize(tum.UserFullName), Field.Store.NO, Lucene.Net.Documents.Field.Index.ANALYZED));
                doc.Add(new Field("UserFullNameOriginal", tum.UserFullName, Field.Store.YES, Lucene.Net.Documents.Field.Index.ANALYZED));
            }
            doc.Add(new Field("CreatedUtc", DateTools.DateToString(tum.CreatedUtc, DateResolution.SECOND), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));

            // Stored as "1" or "0". The FieldCacheTermsFilter in Search drops documents with "1"
            // for non-operators, and ticket documents have no Private field.
            doc.Add(new Field("Private", Convert.ToInt32(tum.Private).ToString(), Field.Store.YES, Lucene.Net.Documents.Field.Index.NOT_ANALYZED));

            return doc;
        }

        /// <summary>
        /// Rozparsuje hledaný text na fráze uzavřené v uvozovkách a ostatní normální slova
        /// </summary>
        public static void ParseSearchQuery(string searchText, out string normalTerms, out string quotedTerms)
        {
            // Each double quote toggles the quoted state. Characters outside quotes go to
            // normalTerms and characters inside go to quotedTerms, and a closing quote is appended
            // as a separator. For abc "x y" d the result is normal "abc  d" and quoted x y", while
            // an unclosed quote keeps its text without a trailing quote. searchText must not be
            // null.
            var normal = new System.Text.StringBuilder();
            var quoted = new System.Text.StringBuilder();

            var quotesOpen = false;

            for (var i = 0; i < searchText.Length; ++i)
            {
                if (searchText[i] == '\"')
                {
                    if (quotesOpen) quoted.Append('\"');
                    quotesOpen = !quotesOpen;
                }
                else
                {
                    if (quotesOpen) quoted.Append(searchText[i]);
                    else normal.Append(searchText[i]);
                }
            }

            normalTerms = normal.ToString();
            quotedTerms = quoted.ToString();
        }
        #endregion

        #region SEARCH
        /// <summary>
        /// Metoda pro hledani v indexu
        /// </summary>
        /// <param name="searchText">Hledaná fráze</param>
        /// <param name="pageIndex">Index hledané stránky</param>
        /// <param name="pageSize">Počet položek na stránce</param>
        /// <param name="userProviderKey">Prihlaseny uzivatel (admin zobrazi ticket i public i private, anonym jen public, uzivatel jen svuj ...)</param>
        public static List<SearchForTicketsResult> Search(string searchText, int pageIndex, int pageSize, string userProviderKey, bool isOperator, bool isSuperOperator, out bool isNextPage)
        {
            // isNextPage and the empty result are returned unchanged when no search runs.
            isNextPage = false;

            var result = new List<SearchForTicketsResult>();

            // A query made only of *, ?, + and whitespace runs no search and returns an empty
            // list.
            searchText = searchText.Trim();

            //Neprohledáváme dle vyhledávacích znaků
            if (!string.IsNullOrWhiteSpace(searchText.Replace("*", "").Replace("?", "").Replace("+", "")))
            {
                #region PRIPRAVA VSTUPNI HLEDACI QUERY

                //ziskame frazi v uvozovkach a zvlast cisty text a pripravime k hledani textu
                string normalTerms;
                string quotedTerms;
                // Quoted phrases are kept apart so that the wildcard suffix below is not attached
                // to them.
                ParseSearchQuery(searchText, out normalTerms, out quotedTerms);

                // Terms are split on single spaces, and * and ? are trimmed from both ends because
                // * is appended to every term later. A term containing an underscore is wrapped in
                // quotes, so foo* a_b becomes foo and "a_b", which later turn into foo* and
                // "a_b"*.
                var normalTermsList = normalTerms.Trim().Split(' ')
                    .Select(x => x.Trim().Trim('*', '?'))   //konce pořežeme, protože hvězdičku budeme přidávat ke každé položce
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x =>
                    {
                        if (x.IndexOf('_') != -1) x="\""+x+"\""; //vyhledávací mechanismus nerozumí _, proto doslovný string v ""
                        return x;
                    })
                    .ToList();

                // Splitting on the quote character and wrapping each non-blank piece again turns x
                // y" back into the single phrase "x y".
                var quotedTermsList = quotedTerms.Trim().Split('\"')
                    .Where(x => !string.IsNullOrWhiteSpace(x))
                    .Select(x => "\"" + x + "\"")
                    .ToList();

                // Extra forms go into a separate list because normalTermsList is being enumerated.
                // A numeric term is normalized through int.TryParse, so 00123 adds 123, and a
                // ticket reference accepted by Ticket.ParseTicketREF adds its form without leading
                // zeros, which matches the TicketREFNoLeadingZeros field.
                var normalTermsListNumbersAdd = new List<string>();
                foreach (var searchTerm in normalTermsList)
                {
                    int ii;
                    if(int.TryParse(searchTerm,out ii))
                    {
                        normalTermsListNumbersAdd.Add(ii.ToString());
                    }

                    //V pripade, ze nam prijde oznaceni ticketu, pridame i jeho tvar bez uvodnich nul
                    TicketTypeEnum ticketType;
                    int ticketIdREF;
                    if(Ticket.ParseTicketREF(searchTerm, out ticketType, out ticketIdREF))
                    {
                        normalTermsListNumbersAdd.Add(Ticket.GetTicketREF(ticketType, ticketIdREF, true));
                    }
                }
                // The added forms also become prefix terms in the next step.
                normalTermsList.AddRange(normalTermsListNumbersAdd);

                // Union drops duplicates. The input 123 yields 123 twice in normalTermsList, and
                // after the * suffix only one 123* remains.
                var normalTermsList2 = normalTermsList.Select(x => x + "*").Union(quotedTermsList).ToList();

                #endregion

                // When every term was blank, for example an empty pair of quotes, nothing is
                // searched.
                if (normalTermsList2.Any())
                {
                    //Текст для поиска будем брать из queries
                    searchText = string.Join(" ", normalTermsList2);

                    using (var indexReader = DirectoryReader.Open(FSDirectory.Open(new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR)))))
                    {
                        var indexSearcher = new IndexSearcher(indexReader);
                        #region PARSOVANI QUERY TEXTU

                        //defaultně jako hledací logiku zvolíme OR místo AND
                        //TicketTypeIdREF a TicketREFNoLeadingZeros se neanalyzuji (KeywordAnalyzer), ostatni pole dle GetAnalyzer
                        string[] fieldsToSearch = new string[] { "TextOriginal", "TextNormalized", "UserFullNameOriginal", "UserFullNameNormalized", "TicketTypeIdREF", "TicketREFNoLeadingZeros" };
                        // The two reference fields use KeywordAnalyzer at query time, so each
                        // query term is kept as one token, and all other fields use the language
                        // analyzer.
                        var analyzer = new PerFieldAnalyzerWrapper(GetAnalyzer(), new Dictionary<string, Analyzer> { { "TicketTypeIdREF", new KeywordAnalyzer() }, { "TicketREFNoLeadingZeros", new KeywordAnalyzer() } });
                        // MultiFieldQueryParser expands each term over all six fields and combines
                        // the terms with OR, so any single matching term makes a hit.
                        var parser = new MultiFieldQueryParser(Lucene.Net.Util.LuceneVersion.LUCENE_30, fieldsToSearch, analyzer);//použijeme MultiFieldQueryParser pro hledání ve více sloupcích
                        // Normal terms have already lost their leading * and ?, so this mainly
                        // concerns the escaped second parse.
                        parser.AllowLeadingWildcard = false; //neumožňujeme hledat s hvězdičkou na začátku (pomalé)

                        Query query;
                        // When the text fails to parse, for example with unbalanced parentheses,
                        // the whole text is escaped and parsed again, which also turns the quotes
                        // and the * suffixes into literal characters. A ParseException from the
                        // second parse reaches the caller.
                        try
                        {
                            query = parser.Parse(searchText);
                        }
                        catch (ParseException)
                        {
                            query = parser.Parse(QueryParser.Escape(searchText));
                        }

                        // A sort is passed to Search, and without doDocScores (the true passed to
                        // Search below) Lucene leaves ScoreDoc.Score unset; the scores are needed
                        // for Score and for the final ordering.

                        #endregion

                        #region VYTVOŘENÍ FILTRŮ A PŘÍPRAVA STRÁNKOVÁNÍ

                        //pro uzivatele, kteri nejsou operatory, odfiltrujeme privatni TicketUserMessages
                        Filter filter = null;
                        // For non-operators the filter keeps only documents whose Private value is
                        // not "1", so ticket documents and public messages remain.
                        if (!isOperator)
                        {
                            filter = new BooleanFilter();
                            ((BooleanFilter)filter).Add(new FilterClause(new FieldCacheTermsFilter("Private", new string[] { "1" }), Occur.MUST_NOT));
                        }

                        //nasobek velikosti hledaneho okna (super operator vidi vse, ostatnim se vysledky dodatecne filtruji dle prav)
                        var iterations = (isSuperOperator) ? 1 : 100;

                        var required = (pageIndex + 1) * pageSize;          //pocet polozek potrebnych az po konec pozadovane stranky
                        var iteration = 0;                                  //cislo iterace hledani (s kazdou iteraci se okno zvetsuje)
                        var resultCounter = 0;                              //pocitadlo povolenych nalezenych polozek
                        var skipCount = (pageIndex) * pageSize;             //pocet polozek predchozich stranek, ktere se preskakuji
                        // Paging works by distinct ticket, not by hit. A ticket's position in this
                        // first-appearance list is compared with skipCount.
                        var seenTicketIds = new List<int>();                //povolene tickety v poradi prvniho vyskytu

                        #endregion

                        #region OPAKUJEME HLEDANI SE ZVETSUJICIM SE OKNEM, DOKUD NEMAME DOST VYSLEDKU

                        TopDocs docs;
                        int maxItems;
                        do
                        {
                            // The window grows linearly, from iterations*required on the first
                            // pass to twice that on the second.
                            maxItems = iterations * required * (iteration + 1);     //velikost okna pro aktualni iteraci

                            // Each pass searches from the top again, sorted by score and then
                            // CreatedUtc descending. The two trailing flags are doDocScores and
                            // doMaxScore.
                            docs = indexSearcher.Search(query, filter, maxItems, new Lucene.Net.Search.Sort(new SortField[] { SortField.FIELD_SCORE, new SortField("CreatedUtc", SortFieldType.INT64, true) }), true, false);

                            // An index with no documents yields no hits, and the loop then ends
                            // because the window was not filled.
                            if (indexSearcher.IndexReader.MaxDoc > 0)
                            {
                                #region KONTROLA PRAV K NALEZENYM POLOZKAM (V PRIPADE, ZE NENI SUPER OPERATOR)

                                List<TicketIdMessageIdPrivate> allowedTicketIdMessageId = null;

                                //pouze pro uzivatele, kteri nejsou super operatory .. ti vidi vse
                                if (!isSuperOperator)
                                {
                                    //nejdriv si pripravime seznam vysledku od Lucene (ticketId, messageId, private)
                                    var resultTicketIdMessageId = new List<TicketIdMessageIdPrivate>();
                                    // Positions below the previous window were already handled on
                                    // an earlier pass. With windows of 4000 and then 8000, the
                                    // second pass reads positions 4000 to 7999.
                                    for (var i = iterations * required * iteration; i < docs.ScoreDocs.Count(); ++i)      //cykly přeskakují položky zpracované v předchozích iteracích
                                    {
                                        var docId = docs.ScoreDocs[i].Doc;
                                        var doc = indexSearcher.Doc(docId);
                                        // Ticket documents lack TicketMessageId and Private, so
                                        // those values become null.
                                        var d_ticketId = int.Parse(doc.Get("TicketId"));
                                        var d_messageIdString = doc.Get("TicketMessageId");
                                        var d_messageId = (d_messageIdString==null) ? default(int?) : int.Parse(d_messageIdString);
                                        var d_private = (doc.Get("Private") == null) ? default(bool?) : Convert.ToBoolean(int.Parse(doc.Get("Private")));
                                        resultTicketIdMessageId.Add(new TicketIdMessageIdPrivate { TicketId = d_ticketId, MessageId = d_messageId, IsPrivate = d_private });
                                    }

                                    //Vytvorime kolekci ticketId polozek, kde budeme kontrolovat prava
                                    var ticketsIdToCheck = resultTicketIdMessageId.Select(x => x.TicketId).Distinct().ToList();

                                    //pak připravíme tickety, ke kterým má uživatel právo
                                    var allowedTicketIdsFromDbAsQueryable = _ticketService.QueryWithRights(userProviderKey, isOperator, isSuperOperator).Select(x => x.Id);
                                    // With fewer than 1000 candidate ids, Contains is sent to the
                                    // database query. Otherwise all of the user's allowed ticket
                                    // ids are fetched and filtered in memory.
                                    List<int> allowedTicketIds = (ticketsIdToCheck.Count < 1000) ? allowedTicketIdsFromDbAsQueryable.Where(x => ticketsIdToCheck.Contains(x)).ToList() : allowedTicketIdsFromDbAsQueryable.AsEnumerable().Where(x => ticketsIdToCheck.Contains(x)).ToList();

                                    //nejdriv nafiltrujeme pole tickets na polozky, které jsou dostupné
                                    allowedTicketIdMessageId = resultTicketIdMessageId.Where(x => allowedTicketIds.Contains(x.TicketId)).ToList();

                                    //Vytvorime si kolekci privatnich zprav, u kterych je potreba overit pravo
                                    var messagesIdsToCheck = allowedTicketIdMessageId.Where(x => x.MessageId.HasValue && x.IsPrivate.HasValue && x.IsPrivate.Value == true).Select(x => x.MessageId.Value).ToList();
                                    // Messages the user may see come from QueryTicketMessages and
                                    // are narrowed to the private candidates.
                                    var allowedMessagesIds = _ticketService.QueryTicketMessages(userProviderKey, isOperator, isSuperOperator).OfType<TicketUserMessage>().Where(x => messagesIdsToCheck.Contains(x.Id)).Select(x => x.Id).ToList();

                                    //ponechame tickety a zpravy, ktere uzivatel smi videt
                                    allowedTicketIdMessageId = allowedTicketIdMessageId.Where(x => !x.MessageId.HasValue || (x.IsPrivate.HasValue && x.IsPrivate.Value == false) || allowedMessagesIds.Contains(x.MessageId.Value)).ToList();
                                }

                                #endregion

                                #region VYPLNENI MODELU

                                // The same position range is read again, and the allowed list
                                // decides for each hit whether it enters the page.
                                for (var i = iterations * required * iteration; i < docs.ScoreDocs.Count(); ++i)      //cykly přeskakují položky zpracované v předchozích iteracích
                                {
                                    var docId = docs.ScoreDocs[i].Doc;
                                    var doc = indexSearcher.Doc(docId);
                                    var ticketId = int.Parse(doc.Get("TicketId"));
                                    var messageIdString = doc.Get("TicketMessageId");
                                    var messageId = (messageIdString == null) ? default(int?) : int.Parse(messageIdString);
                                    // The Discriminator is stored as the enum name, so Enum.Parse
                                    // maps it back to Ticket or Comment.
                                    var rowType = (DiscriminatorEnum)Enum.Parse(typeof(DiscriminatorEnum), doc.Get("Discriminator"));

                                    //super operator vidi vsechny polozky, ostatni pouze povolene
                                    if (isSuperOperator || allowedTicketIdMessageId.Any(x => x.TicketId == ticketId && x.MessageId == messageId))
                                    {
                                        //preskocime polozky predchozich stranek
                                        if (!seenTicketIds.Contains(ticketId)) seenTicketIds.Add(ticketId);
                                        // Tickets at positions below skipCount belong to earlier
                                        // pages. With pageIndex 2 and pageSize 10, skipCount is
                                        // 20, so the ticket at position 20 is the first on this
                                        // page.
                                        if (seenTicketIds.IndexOf(ticketId) >= skipCount)
                                        {
                                            // Several hits on one ticket merge into one result,
                                            // the ticket hit and each message hit.
                                            var res = result.FirstOrDefault(x => x.TicketId == ticketId);
                                            if (res == null)
                                            {
                                                // A new ticket that arrives when the page already
                                                // holds pageSize results is not added. It only
                                                // proves that a next page exists.
                                                res = new SearchForTicketsResult { TicketId = ticketId, Score = 0 };
                                                //stranka je plna, existuje dalsi stranka
                                                if (result.Count() == pageSize)
                                                {
                                                    isNextPage = true;
                                                    // This breaks out of the for loop only, and the
                                                    // do-while condition then ends the search because
                                                    // isNextPage is true.
                                                    break;  //breaknout se z for cyklu
                                                }
                                                else
                                                {
                                                    result.Add(res);
                                                }
                                            }

                                            //vkladam polozku do vysledku...
                                            var createdUtc = DateTools.StringToDate(doc.Get("CreatedUtc"));
                                            // Ticket documents do not store these two fields, so
                                            // they are null for ticket hits and are used only in
                                            // the Comment branch.
                                            var text = doc.Get("TextOriginal");
                                            var fullName = doc.Get("UserFullNameOriginal");
                                            switch (rowType)
                                            {
                                                case DiscriminatorEnum.Ticket:
                                                    res.TicketId = ticketId;
                                                    res.HitTicket = true;
                                                    break;
                                                case DiscriminatorEnum.Comment:
                                                    res.TicketId = ticketId;
                                                    if (res.TicketUserMessages == null) res.TicketUserMessages = new List<SearchForTicketsMessageResult>();
                                                    res.TicketUserMessages.Add(new SearchForTicketsMessageResult { FullName = fullName, Text = text});
                                                    res.HitTicketUserMessage = true;
                                                    break;
                                            }
                                            // A ticket's score is the best score among its hits.
                                            res.Score = Math.Max(res.Score, docs.ScoreDocs[i].Score);
                                        }

                                        ++resultCounter;                         //celkové počítadlo povolených položek
                                    }
                                }

                                #endregion
                            }

                            // Another pass runs only while the page is not complete, no next page
                            // was seen, and the last search filled its whole window, which means
                            // more hits may exist.
                            ++iteration;
                        }
                        while (result.Count() < pageSize + 1 && isNextPage == false && docs.ScoreDocs.Count() == maxItems);//dokud nemáme plně obsazeno

                        #endregion

                        // The analyzer is disposed here and the reader by its using block.
                        analyzer.Dispose();
                    }

                    //doplnime udaje o ticketech do vysledku
                    var foundTicketIds = result.Select(y => y.TicketId).ToList();
                    // Ticket details come from the database in one query for the page's ids. A
                    // ticket missing from the database keeps only its id, score and hit data.
                    var foundTickets = _ticketService.Query().Where(x => foundTicketIds.Contains(x.Id)).Select(x => new { x.Id, x.TicketType, x.TicketTypeIdREF, x.Subject, x.SubmitterKey, x.SubmitterFullName, x.TicketState, x.TicketSummaryState, x.TicketSource, x.Closed, x.Archived, x.CreatedUTC, x.CustomerId, CustomerName = x.Customer.Name, x.ServiceId, ServiceName = x.Service.Name }).ToList();

                    foreach (var ltg in result)
                    {
                        var ltic = foundTickets.FirstOrDefault(x => x.Id == ltg.TicketId);
                        if (ltic != null)
                        {
                            ltg.Subject = ltic.Subject;
                            ltg.TicketREF = Ticket.GetTicketREF(ltic.Id, ltic.TicketType, ltic.TicketTypeIdREF, false);
                            ltg.CreatedUtc = ltic.CreatedUTC;
                            ltg.SubmitterKey = ltic.SubmitterKey;
                            ltg.SubmitterFullName = ltic.SubmitterFullName;
                            ltg.CustomerId = ltic.CustomerId;
                            ltg.CustomerName = ltic.CustomerName;
                            ltg.TicketState = ltic.TicketState;
                            ltg.TicketSummaryState = ltic.TicketSummaryState;
                            ltg.Closed = ltic.Closed;
                            ltg.Archived = ltic.Archived;
                            ltg.ServiceId = ltic.ServiceId;
                            ltg.ServiceName = ltic.ServiceName;

                            ltg.TicketType = ltic.TicketType;
                            ltg.TicketSource = ltic.TicketSource;
                        }
                    }
                }
            }


            // Results are ordered by best score. Because OrderByDescending is stable, equal scores
            // keep the order in which they were found.
            return result.OrderByDescending(x => x.Score).ToList();
        }

        #endregion

        #region METODY PRO PRIDAVANI/ODEBIRANI/UPDATE INDEXU

        public static void AddTicket(Ticket ticket)
        {
            // A plain add performs no duplicate check. A second AddTicket for the same id leaves
            // two documents, which Search merges under one ticket.
            AddOrUpdateTicket(ticket, false);
        }

        public static void UpdateTicket(Ticket ticket)
        {
            AddOrUpdateTicket(ticket, true);
        }

        /// <summary>
        /// Any exception is logged and swallowed, so callers never learn that the index was not
        /// changed.
        /// </summary>
        private static void AddOrUpdateTicket(Ticket ticket, bool update)
        {
            try
            {
                var luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
                if (!luceneDir.Exists)
                {
                    luceneDir.Create();
                }
                var dir = FSDirectory.Open(luceneDir);

                var analyzer = GetAnalyzer();

                // A missing index is created and an existing one is appended to.
                using (var writer = new IndexWriter(dir, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (!DirectoryReader.IndexExists(dir)) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND }))
                {
                    var doc = GetTicketAsDocument(Ticket2LuceneTicket(ticket));

                    if (update)
                    {
                        //Update -> smazat puvodni a vlozit novy do indexu
                        BooleanQuery q = new BooleanQuery();
                        // Requiring both TicketId and the Ticket discriminator deletes only the
                        // ticket's own document and keeps its message documents, which share the
                        // TicketId.
                        q.Add(new TermQuery(new Term("TicketId", ticket.Id.ToString())), Occur.MUST);                           //Je nutné splnit,
                        q.Add(new TermQuery(new Term("Discriminator", DiscriminatorEnum.Ticket.ToString())), Occur.MUST);       //Je nutné splnit,

                        writer.DeleteDocuments(q);

                        // The delete and the add go through the same writer and reach the index
                        // together when it is disposed.
                        writer.AddDocument(doc);
                    }
                    else
                    {
                        //Add -> pridat novy na zadane misto v indexu
                        writer.AddDocument(doc);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        public static void DeleteTicket(int id)
        {
            // Delegates to the list form with a single id.
            DeleteTickets(new List<int> { id });
        }

        public static void DeleteTickets(List<int> ids)
        {
            try
            {
                // Without an index folder there is nothing to delete, so the method returns.
                var luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
                if (!luceneDir.Exists)
                {
                    return;
                }
                var dir = FSDirectory.Open(luceneDir);

                var analyzer = GetAnalyzer();

                using (var writer = new IndexWriter(dir, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE_OR_APPEND }))
                {
                    // Each id is a SHOULD clause, so a document matching any id is deleted, both
                    // the ticket document and all of its messages. An empty list gives an empty
                    // query that matches nothing. More ids than BooleanQuery allows, 1024 by
                    // default, throw when added, and the exception is caught and logged.
                    BooleanQuery queries = new BooleanQuery();
                    foreach (var id in ids)
                    {
                        Query q = new TermQuery(new Term("TicketId", id.ToString()));
                        queries.Add(q, Occur.SHOULD);
                    }

                    writer.DeleteDocuments(queries);
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }


        public static void AddTicketUserMessage(TicketUserMessage message)
        {
            AddOrUpdateTicketUserMessage(message, false);
        }

        public static void UpdateTicketUserMessage(TicketUserMessage message)
        {
            AddOrUpdateTicketUserMessage(message, true);
        }

        /// <summary>
        /// Exceptions are logged and swallowed, as in AddOrUpdateTicket.
        /// </summary>
        private static void AddOrUpdateTicketUserMessage(TicketUserMessage message, bool update)
        {
            try
            {
                var luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
                if (!luceneDir.Exists)
                {
                    luceneDir.Create();
                }
                var dir = FSDirectory.Open(luceneDir);

                var analyzer = GetAnalyzer();

                using (var writer = new IndexWriter(dir, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (!DirectoryReader.IndexExists(dir)) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND }))
                {
                    var doc = GetTicketUserMessageAsDocument(TicketUserMessage2LuceneTicketUserMessage(message));

                    if (update)
                    {
                        //Update -> smazat puvodni a vlozit novy do indexu
                        writer.UpdateDocument(new Term("TicketMessageId", message.Id.ToString()), doc);
                    }
                    else
                    {
                        //Add -> pridat novy na zadane misto v indexu
                        writer.AddDocument(doc);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        public static void DeleteTicketMessage(int id)
        {
            DeleteTicketMessages(new List<int> { id });
        }

        /// <summary>
        /// Works like DeleteTickets but matches TicketMessageId, so the ticket document and its
        /// other messages remain.
        /// </summary>
        public static void DeleteTicketMessages(List<int> ids)
        {
            try
            {
                var luceneDir = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
                if (!luceneDir.Exists)
                {
                    return;
                }
                var dir = FSDirectory.Open(luceneDir);

                var analyzer = GetAnalyzer();

                using (var writer = new IndexWriter(dir, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE_OR_APPEND }))
                {
                    BooleanQuery queries = new BooleanQuery();
                    foreach (var id in ids)
                    {
                        Query q = new TermQuery(new Term("TicketMessageId", id.ToString()));
                        queries.Add(q, Occur.SHOULD);

                     
                    }

                    writer.DeleteDocuments(queries);
                }
            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }

        #endregion



        #region DEFINICE POLOZEK INDEXU A VYSLEDKU

        /// <summary>
        /// Definice polozek dle ktereho se ridi vyhledani
        /// </summary>
        public abstract class LuceneTicketBase
        {
            /// <summary>
            /// These common fields are written by both document builders as TicketId, the text and
            /// name pairs, and CreatedUtc.
            /// </summary>
            public int TicketId;
            public string Text;
            public string UserFullName;
            public DateTime CreatedUtc;
        }


        /// <summary>
        /// Konkretni definice
        /// </summary>
        public class LuceneTicket : LuceneTicketBase
        {
            /// <summary>
            /// Filled by Ticket2LuceneTicket but not written to the document, since only the form
            /// without zeros is indexed.
            /// </summary>
            public string TicketREF;
            public int TicketTypeIdREF;
            public string TicketREFNoLeadingZeros;
        }

        /// <summary>
        /// Konkretni definice
        /// </summary>
        public class LuceneTicketUserMessage : LuceneTicketBase
        {
            /// <summary>
            /// Indexed as "0" or "1" and used by the Private filter and the rights check in Search.
            /// </summary>
            public int TicketMessageId;
            public bool Private;
        }

        /// <summary>
        /// Rozser o skore
        /// </summary>
        public class LuceneTicketResult
        {
            public LuceneTicketBase LuceneResult;
            public float Score;
        }

        /// <summary>
        /// One row per ticket on a search page. It combines the merged index hits with details
        /// loaded from the database.
        /// </summary>
        public class SearchForTicketsResult
        {
            /// <summary>
            /// Ticket spravne info
            /// </summary>
            public int TicketId;
            public string Subject;
            public string TicketREF;
            public string SubmitterKey;
            public string SubmitterFullName;
            public DateTime CreatedUtc;
            public TicketStateEnum TicketState;
            public TicketSummaryStateEnum TicketSummaryState;
            public bool Closed;
            public bool Archived;
            public int? CustomerId;
            public string CustomerName;
            /// <summary>
            /// Ticket helper info
            /// </summary>
            public bool HitTicket;
            /// <summary>
            /// HitTicketUserMessage is set when any allowed message of the ticket matched.
            /// TicketUserMessages then holds each such message's stored text and author in the
            /// order the hits were read.
            /// </summary>
            public bool HitTicketUserMessage;
            public List<SearchForTicketsMessageResult> TicketUserMessages;
            /// <summary>
            /// The highest score among the ticket's hits, which is used for the final ordering.
            /// </summary>
            public float Score;

            /// <summary>
            /// Ticket dalsi info
            /// </summary>
            public int? ServiceId;
            public string ServiceName;
            public TicketTypeEnum TicketType;
            public TicketSourceEnum TicketSource;
        }

        /// <summary>
        /// The stored original text and author name of one matching message.
        /// </summary>
        public class SearchForTicketsMessageResult
        {
            public string FullName;
            public string Text;
        }

        /// <summary>
        /// One index hit reduced for the rights check. MessageId and IsPrivate are null for ticket
        /// documents.
        /// </summary>
        private class TicketIdMessageIdPrivate
        {
            public int TicketId;
            public int? MessageId;
            public bool? IsPrivate;
        }

        #endregion

        /// <summary>
        /// Written into the Discriminator field by name through ToString and read back with
        /// Enum.Parse, so renaming a member leaves existing documents unreadable until ReIndex.
        /// </summary>
        public enum DiscriminatorEnum
        {
            Ticket = 1,
            Comment = 2
        }
    }
}
