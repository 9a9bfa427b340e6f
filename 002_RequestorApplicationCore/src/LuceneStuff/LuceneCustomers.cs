/*
 * Keeps a Lucene full-text index of customers in a folder under App_Data, and searches it.
 * Customers from the customer service are flattened into LuceneCustomer and then turned into
 * Documents. The index is filled either by a full rebuild in ReIndex or one change at a time
 * through AddOrUpdateCustomer and DeleteCustomers, which find documents by the CustomerId term.
 * Search turns the user's text into two queries and joins them with OR: a prefix query over text
 * fields, and a wildcard query over phone, email and ID fields. It then reads one page of the
 * sorted hits. Writers and the searcher each open the directory again from LUCENE_DIR, so all
 * members share only that path, the service and the static field maps.
 */
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;
using System.IO;
using Version = Lucene.Net.Util.LuceneVersion;
using Lucene.Net.Documents;
using Document = Lucene.Net.Documents.Document;
using Lucene.Net.Search;
using Lucene.Net.QueryParsers.Classic;
using System.Linq;
using Lucene.Net.Analysis;
using System.Web.Hosting;
using System.Text;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Analysis.Miscellaneous;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Interfaces;
using Requestor.IoC;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Core.LuceneStuff
{
    public static class LuceneCustomers
    {
        /// <summary>
        /// Resolved once, when the static class is first used, and shared by every call. ReIndex
        /// enumerates its Query() result to rebuild the index.
        /// </summary>
        private static ICustomerService _customerService = IoCWorker.Resolve<ICustomerService>();

        /// <summary>
        /// Flat, string-only shape of a customer used to build a Document. Lists such as phones,
        /// emails and custom field values arrive already joined with spaces by
        /// Customer2LuceneCustomer.
        /// </summary>
        public class LuceneCustomer
        {
            public int CustomerId { get; set; }
            public string Name { get; set; }
            public string Emails { get; set; }
            public string Phones { get; set; }
            public string TextAndTextarea { get; set; }
            public string FieldIds { get; set; }
            public string Description { get; set; }
            public string City { get; set; }
            public string Street { get; set; }
            public string PostalCode { get; set; }
            public string Web { get; set; }
        }

        /// <summary>
        /// Mapped through HostingEnvironment.MapPath on each use, so every reader and writer here
        /// works on the same physical folder.
        /// </summary>
        private const string LUCENE_DIR = "~/App_Data/LuceneCustomers/";
        /// <summary>
        /// Reported in ReIndex's log line and in its result string.
        /// </summary>
        private static int itemsCount;

        /// <summary>
        /// Funkce projde složku pro uložení indexu, pokud neexixstuje, tak ji vytvoří
        /// </summary>
        public static void PrepareFolderAndIndex()
        {
            // Only checks that the folder exists, not that it holds a readable index, so an
            // existing empty folder skips the rebuild.
            if (!new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR)).Exists)
            {
                ReIndex();
            }
        }

        /// <summary>
        /// Funkce vrací používaný analyzer
        /// </summary>
        /// <returns></returns>
        private static Analyzer GetAnalyzer()
        {
            // The same analyzer is used by the writers and, wrapped per field, by the query
            // parsers, so query text is split into the same tokens as the indexed text.
            return new StandardAnalyzer(Version.LUCENE_30);
        }

        /// <summary>
        /// Projde všechny zákazníky a přeindexuje je. Vrací textový výsledek operace
        /// </summary>
        public static string ReIndex()
        {
            // Used for the elapsed time in the result, formatted to three decimals, e.g. 1.23456 s
            // becomes "1.235 s".
            var startAt = DateTime.UtcNow;
            string errorMsg = null;

            var d = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR)); //Vytvoření složky, pokud neexistuje
            if (!d.Exists)
            {
                d.Create();
            }
            Lucene.Net.Store.Directory directory = FSDirectory.Open(d);

            Analyzer analyzer = GetAnalyzer();

            // OpenMode.CREATE throws away any existing index, so after this writer is disposed and
            // commits, the index holds exactly the customers enumerated below.
            using (IndexWriter writer = new IndexWriter(directory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE }))
            {
                // Exceptions from the service or the writer leave ReIndex uncaught, unlike
                // AddOrUpdateCustomer and DeleteCustomers, which log and swallow them.
                foreach (Customer customer in _customerService.Query())
                {
                    writer.AddDocument(GetCustomerAsDocument(Customer2LuceneCustomer(customer)));
                }

                itemsCount = 0;
            }
            Log.Logs.AddLuceneLog("Reindex LuceneCustomers byl spuštěn, položek: " + String.Format("{0}", itemsCount));

            if (errorMsg == null)
                return "SUCCESS: " + itemsCount.ToString() + " polozek" + " za " + String.Format("{0:0.000} s", (DateTime.UtcNow - startAt).TotalSeconds);
            else
                return "FAILED: " + errorMsg;
        }

        /// <summary>
        /// Vezme data z objektu a udělá z něj Document
        /// </summary>
        private static Document GetCustomerAsDocument(LuceneCustomer c)
        {
            // CustomerId is stored and not analyzed so it stays one exact term; UpdateDocument,
            // DeleteCustomers and Search all rely on it matching id.ToString().
            Document document = new Document();

            document.Add(new Field("CustomerId", c.CustomerId.ToString(),
                                Field.Store.YES, Field.Index.NOT_ANALYZED));

            // A null property adds no field at all, so such a document never matches on that field
            // and doc.Get returns null for it in Search. The Normalized copy is only searchable;
            // the Original copy is stored so Search can return the text.
            if (c.Name != null)
            {
                document.Add(new Field("NameNormalized", LuceneUtils.Normalize(c.Name),
                    Field.Store.NO, Field.Index.ANALYZED));
                document.Add(new Field("NameOriginal", c.Name,
                                   Field.Store.YES, Field.Index.ANALYZED));
                // The whole name as one term, for sorting: the analyzed copies hold one term per
                // word, and sorting on them orders by a single word of the name.
                document.Add(new Field("NameSort", c.Name,
                                   Field.Store.NO, Field.Index.NOT_ANALYZED));
            }

            if (c.Description != null)
            {
                document.Add(new Field("DescriptionNormalized", LuceneUtils.Normalize(c.Description),
                                       Field.Store.NO, Field.Index.ANALYZED));
                document.Add(new Field("DescriptionOriginal", c.Description,
                                       Field.Store.YES, Field.Index.ANALYZED));
            }

            if (c.City != null)
            {
                document.Add(new Field("CityNormalized", LuceneUtils.Normalize(c.City),
                                       Field.Store.NO, Field.Index.ANALYZED));
                document.Add(new Field("CityOriginal", c.City,
                                       Field.Store.YES, Field.Index.ANALYZED));
            }

            if (c.Street != null)
            {
                document.Add(new Field("StreetNormalized", LuceneUtils.Normalize(c.Street),
                                       Field.Store.NO, Field.Index.ANALYZED));
                document.Add(new Field("StreetOriginal", c.Street,
                                       Field.Store.YES, Field.Index.ANALYZED));
            }

            // Indexed through the writer's standard analyzer, while Search parses query text for
            // this field with a KeywordAnalyzer.
            if (c.PostalCode != null)
            {
                document.Add(new Field("PostalCode", c.PostalCode, Field.Store.YES, Field.Index.ANALYZED));
            }

            // Customer2LuceneCustomer never leaves Phones, Emails, FieldIds or TextAndTextarea
            // null (it uses "" instead), so these fields are added for every customer, possibly
            // empty.
            if (c.Phones != null)
            {
                document.Add(new Field("Phones", c.Phones, Field.Store.YES, Field.Index.ANALYZED));
            }

            if (c.Emails != null)
            {
                document.Add(new Field("Emails", c.Emails, Field.Store.YES, Field.Index.ANALYZED));
            }

            if (c.Web != null)
            {
                document.Add(new Field("Web", c.Web, Field.Store.YES, Field.Index.ANALYZED));
            }

            if (c.TextAndTextarea != null)
            {
                // The field names here must match Search's field lists character for character.
                // Neither copy is stored, so these values can be matched but never returned.
                document.Add(new Field("TextAndTextareNormalized", LuceneUtils.Normalize(c.TextAndTextarea),
                                       Field.Store.NO,
                                       Field.Index.ANALYZED));
                document.Add(new Field("TextAndTextareOriginal", c.TextAndTextarea,
                                       Field.Store.NO, Field.Index.ANALYZED));
            }

            if (c.FieldIds != null)
            {
                // Not stored; it is only matched by the keyword query in Search.
                document.Add(new Field("FieldIdsOriginal", c.FieldIds,
                                   Field.Store.NO,
                                   Field.Index.ANALYZED));
            }

            return document;
        }

        /// <summary>
        /// Rozparsuje hledaný text na uvozovkačky a text mimo uvozovky, které lze poté použít pro prohledávání v Lucene
        /// </summary>
        public static void ParseSearchQuery(string searchText, out string normalTerms, out string quotedTerms)
        {
            // Each double quote toggles inQuotes. For the input abc "x y" d "z the result is
            // normal "abc  d " and quoted x y"z, which Search splits on the quote into the phrases
            // x y and z. searchText must not be null.
            var normalTermsStringBuilder = new StringBuilder();
            var quotedTermsStringBuilder = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < searchText.Length; i++)
            {
                if (searchText[i] == '"')
                {
                    // Only a closing quote is kept, as a separator between phrases. Opening quotes
                    // and the final quote of an unclosed phrase are dropped.
                    if (inQuotes) quotedTermsStringBuilder.Append('"');
                    inQuotes = !inQuotes;
                }
                else
                {
                    if (inQuotes)
                        quotedTermsStringBuilder.Append(searchText[i]);
                    else
                        normalTermsStringBuilder.Append(searchText[i]);
                }
            }
            normalTerms = normalTermsStringBuilder.ToString();
            quotedTerms = quotedTermsStringBuilder.ToString();
        }

        /// <summary>
        /// Phones and emails are ordered by their Index and joined with spaces. FieldIds takes the
        /// TextBoxValue of custom fields of type ID, and TextAndTextarea takes those of Textbox or
        /// MultiLine fields. Entries with a null CustomerField are skipped, and a null collection
        /// gives "". Street is taken from StreetNo.
        /// </summary>
        private static LuceneCustomer Customer2LuceneCustomer(Customer c)
        {
            return new LuceneCustomer
            {
                CustomerId = c.Id,
                Name = c.Name,
                Description = c.Description,
                City = c.City,
                Street = c.StreetNo,
                Web = c.Web,
                PostalCode = c.PostalCode,
                Phones = c.Phones == null ? "" : String.Join(" ", c.Phones.OrderBy(x => x.Index).Select(x => x.Phone)),
                Emails = c.Emails == null ? "" : String.Join(" ", c.Emails.OrderBy(x => x.Index).Select(x => x.Email)),
                FieldIds = c.CustomerFieldData == null ? "" : String.Join(" ", c.CustomerFieldData.Where(wh => wh.CustomerField?.CustomFieldType == CustomFieldTypeEnum.ID).Select(sl => sl.TextBoxValue)),
                TextAndTextarea = c.CustomerFieldData == null ? "" : String.Join(" ", c.CustomerFieldData.Where(wh => wh.CustomerField?.CustomFieldType == CustomFieldTypeEnum.Textbox || wh.CustomerField?.CustomFieldType == CustomFieldTypeEnum.MultiLine).Select(sl => sl.TextBoxValue))
            };
        }

        /// <summary>
        /// Parsuje argument searchStrings a vyhledá ho v obsahu. Výsledkem je seznam nalezených IDček, které funkce vrací.
        /// </summary>
        public static List<SearchForCustomersResult> Search(string searchText, int pageIndex, int pageSize, string userProviderKey, out int totalHits, CustomerFieldTypeEnum? fieldType = null)
        {
            totalHits = 0;

            List<SearchForCustomersResult> result = new List<SearchForCustomersResult>();

            // searchText must not be null. Text made only of *, ? and + (plus whitespace) returns
            // an empty list with totalHits 0 without opening the index.
            searchText = searchText.Trim();

            string origSearchText = searchText.Trim();

            if (!String.IsNullOrWhiteSpace(searchText.Replace("*", "").Replace("?", "").Replace("+", "")))
            {
                string normalSearchText, quotedSearchText;
                ParseSearchQuery(searchText, out normalSearchText, out quotedSearchText);
                // The unquoted part is split on single spaces, and leading or trailing * and ? are
                // stripped from each piece. For example, "jan* no?vak" gives jan and no?vak,
                // keeping the inner ?. Pieces containing '_' are wrapped in quotes.
                List<string> terms = normalSearchText.Trim().Split(' ').Select(x => x.Trim().Trim('*', '?')).Where(x => !String.IsNullOrWhiteSpace(x))
                    .Select(x =>
                    {
                        if (x.IndexOf('_') != -1)
                        {
                            //QueryParser neumí query slova s podtržítkem, musíme to límcem uzavřít
                            x = "\"" + x + "\"";
                        }
                        return x;
                    })
                    .ToList();
                // Each quoted phrase becomes one quoted term, so the parser treats it as a phrase.
                List<string> quotedTerms = quotedSearchText.Trim().Split('"').Where(x => !String.IsNullOrWhiteSpace(x))
                    .Select(x => "\"" + x + "\"")
                    .ToList();

                //search *text* for matching name and code
                List<string> searchTermsForName = terms.Select(x => x + "*").Union(quotedTerms).ToList();
                // Name terms only get a trailing * (a prefix match), while code terms get * on
                // both sides (a substring match). Quoted phrases are added unchanged to both
                // lists, and Union removes duplicates. For example, jan gives jan* and *jan*.
                List<string> searchTermsForCode = terms.Select(x => "*" + x + "*").Union(quotedTerms).ToList();

                // Empty when nothing usable is left, e.g. the input "" passes the check above but
                // yields no terms, so the result is empty.
                if (searchTermsForName.Any())
                {
                    searchText = String.Join(" ", searchTermsForName);
                    // From here on, searchText feeds the text-field query and origSearchText feeds
                    // the keyword-field query.
                    origSearchText = String.Join(" ", searchTermsForCode);
                    //create a new searcher from the Lucene directory
                    using (var indexReader = DirectoryReader.Open(FSDirectory.Open(new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR)))))
                    {
                        var searcher = new IndexSearcher(indexReader);
                        #region normalizedQuery
                        //Vyhledávám ve všech polích najednou. To mi dovolí MultiFieldQueryParser(...).
                        string[] fieldsToMatch;
                        // With no fieldType, the fixed list of text fields is searched. Phone or
                        // Email leave this query without fields, and their mapped field goes to
                        // the second query. Any other fieldType uses its mapped fields here and
                        // none in the second query, and it must be a key of
                        // parentUserFieldTypeEnumToKeyInLucene or the lookup throws.
                        if (fieldType != null && !keySearch.Contains(fieldType.Value))
                            fieldsToMatch = parentUserFieldTypeEnumToKeyInLucene[fieldType.Value].ToArray();
                        else if (fieldType == null)
                            fieldsToMatch = new string[] { "NameNormalized", "NameOriginal", "TextAndTextareNormalized", "DescriptionNormalized", "DescriptionOriginal", "CityNormalized", "CityOriginal", "StreetNormalized", "StreetOriginal", "PostalCode", "Web", "TextAndTextareOriginal" };
                        else
                            fieldsToMatch = new string[0];

                        // PostalCode query text is kept as one token instead of being split and
                        // lowercased by the standard analyzer.
                        var perFieldAnalyzerWrapper = new PerFieldAnalyzerWrapper(GetAnalyzer(), new Dictionary<string, Analyzer>
                        {
                             {"PostalCode", new KeywordAnalyzer()},
                        });

                        QueryParser parser = new MultiFieldQueryParser(Version.LUCENE_30,
                               fieldsToMatch,
                               perFieldAnalyzerWrapper);
                        // Name terms only end with *, so leading wildcards are not needed for this
                        // query.
                        parser.AllowLeadingWildcard = false;
                        Query queryNormalized;
                        try
                        {
                            // Input the parser rejects, e.g. an unbalanced parenthesis, is parsed
                            // again with all special characters escaped. On that path the * added
                            // above is matched as a literal character.
                            queryNormalized = parser.Parse(searchText);
                        }
                        catch (ParseException)
                        {
                            queryNormalized = parser.Parse(QueryParser.Escape(searchText));
                        }
                        #endregion normalizedQuery

                        #region originalQuery
                        string[] fieldsToMatchOriginal;
                        // This is the reverse of the choice for the text-field query, so each
                        // fieldType goes to exactly one of the two queries.
                        if (fieldType != null && keySearch.Contains(fieldType.Value))
                            fieldsToMatchOriginal = parentUserFieldTypeEnumToKeyInLucene[fieldType.Value].ToArray();
                        else if (fieldType == null)
                            fieldsToMatchOriginal = new string[] { "Phones", "Emails", "FieldIdsOriginal" };
                        else
                            fieldsToMatchOriginal = new string[0];

                        // Phone, email and ID values keep each query term whole instead of
                        // splitting it into standard tokens.
                        var perFieldAnalyzerWrapperOrigQuery = new PerFieldAnalyzerWrapper(GetAnalyzer(),
                        new Dictionary<string, Analyzer>
                        {
                            {"Phones", new KeywordAnalyzer()},
                            {"Emails", new KeywordAnalyzer()},
                            { "FieldIdsOriginal", new KeywordAnalyzer()}
                        });

                        QueryParser origParser = new MultiFieldQueryParser(Version.LUCENE_30,
                                fieldsToMatchOriginal,
                                perFieldAnalyzerWrapperOrigQuery);
                        // Required because every code term starts with '*'.
                        origParser.AllowLeadingWildcard = true;
                        Query queryOriginal;
                        try
                        {
                            queryOriginal = origParser.Parse(origSearchText);
                        }
                        catch (ParseException)
                        {
                            queryOriginal = origParser.Parse(QueryParser.Escape(origSearchText));
                        }
                        #endregion OriginalQuery

                        // Both clauses are SHOULD, so a document matching either query is a hit,
                        // and matching both raises its score.
                        BooleanQuery query = new BooleanQuery();
                        //dalo by se i použít Must, kdyby se mělo najít slovo z obou kategorií
                        query.Add(queryNormalized, Occur.SHOULD);
                        query.Add(queryOriginal, Occur.SHOULD);
                        // Sorting is by score first. Documents with equal scores are ordered by
                        // the whole name (NameSort), descending.
                        Sort sort = new Sort(
                                new SortField[]
                                {
                                        SortField.FIELD_SCORE, //Sort by relevance
                                        new SortField("NameSort", SortFieldType.STRING, true)   //Sort by Name
                                }
                            );

                        // Example: pageIndex 2 and pageSize 10 give offset 20 and, after the
                        // increment below, hitsNeeded 31. Lucene returns the top 31 sorted hits,
                        // the loop skips the first 20 and collects up to 10.
                        int offset = pageIndex * pageSize;

                        //Aby Lucene poznala, že chci více výsledků, musím mu předhodit místo index 5, index 115
                        //Pokud ho neuchopí, tak mi vrací pořád sadu 0-100
                        int hitsNeeded = (pageIndex + 1) * pageSize;
                        hitsNeeded++;
                        // doDocScores is true, so each hit carries a real score even though the
                        // sort includes a field; maxScore is not tracked.
                        TopDocs docs = searcher.Search(query, (Filter)null, hitsNeeded, sort, true, false);

                        // Counts all matching documents, not only the fetched ones, so the caller
                        // can work out the number of pages.
                        totalHits = docs.TotalHits;

                        // MaxDoc 0 means the index has no documents, so there are no hits to read.
                        if (searcher.IndexReader.MaxDoc > 0)
                        {
                            //fill the collection with the hits
                            int count = 0;
                            for (int i = 0; i < docs.ScoreDocs.Count(); i++)
                            {
                                int docId = docs.ScoreDocs[i].Doc;
                                Document doc = searcher.Doc(docId);
                                // Every document has the stored CustomerId, so it can be parsed
                                // back.
                                int customerId = int.Parse(doc.Get("CustomerId"));
                                if (count >= offset)
                                {
                                    // Documents with the same CustomerId (e.g. a customer added
                                    // twice via AddCustomer) merge into one result. The highest
                                    // score is kept and the later document's stored fields win.
                                    // count still advances per document, so offset counts
                                    // documents, not distinct customers.
                                    SearchForCustomersResult c = result.FirstOrDefault(x => x.CustomerId == customerId);
                                    if (c == null)
                                    {
                                        c = new SearchForCustomersResult
                                        {
                                            CustomerId = customerId,
                                            Score = 0,
                                        };
                                        result.Add(c);
                                    }
                                    c.Name = doc.Get("NameOriginal");
                                    c.Description = doc.Get("DescriptionOriginal");
                                    c.City = doc.Get("CityOriginal");
                                    c.Street = doc.Get("StreetOriginal");
                                    c.PostalCode = doc.Get("PostalCode");
                                    c.Phones = doc.Get("Phones");
                                    c.Emails = doc.Get("Emails");
                                    c.Web = doc.Get("Web");
                                    c.Score = Math.Max(c.Score, docs.ScoreDocs[i].Score);
                                    // Stops once the page is full; later hits are only counted in
                                    // totalHits.
                                    if (result.Count == pageSize)
                                        break;
                                }
                                count++;
                            }
                        }
                        perFieldAnalyzerWrapper.Dispose();
                    }
                }
            }
            // OrderByDescending is stable, so results with equal scores keep Lucene's NameSort
            // order.
            return result
                .OrderByDescending(x => x.Score) //Sort by score
                .ToList();
        }


        /// <summary>
        /// Adds a document without looking for an existing one with the same id.
        /// </summary>
        public static void AddCustomer(Customer customer)
        {
            AddOrUpdateCustomer(customer, false);
        }

        /// <summary>
        /// UpdateDocument deletes every document whose CustomerId term matches and then adds the
        /// new one, so it also works when no document exists yet.
        /// </summary>
        public static void UpdateCustomer(Customer customer)
        {
            AddOrUpdateCustomer(customer, true);
        }

        private static void AddOrUpdateCustomer(Customer customer, bool update)
        {
            try
            {
                var d = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR)); //Vytvoření složky, pokud neexistuje
                if (!d.Exists)
                {
                    d.Create();
                }
                Lucene.Net.Store.Directory directory = FSDirectory.Open(d);

                Analyzer analyzer = GetAnalyzer();

                // CREATE only when no index exists yet, otherwise existing documents are kept.
                // Failures are logged below and not reported to the caller.
                using (IndexWriter writer = new IndexWriter(directory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (!DirectoryReader.IndexExists(directory)) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND }))
                {
                    Document doc = GetCustomerAsDocument(Customer2LuceneCustomer(customer));
                    if (update)
                        writer.UpdateDocument(new Term("CustomerId", customer.Id.ToString()), doc);
                    else
                        writer.AddDocument(doc);
                }
            }
            catch (Exception e)
            {
                Log.Logs.AddErrorLog(e);
            }
        }

        /// <summary>
        /// Goes through the list form, so a single id follows the same rules as a batch.
        /// </summary>
        public static void DeleteCustomer(int id)
        {
            DeleteCustomers(new List<int>() { id });
        }

        /// <summary>
        /// Smaže z indexu všechna IDčka, která jsou v seznamu ids.
        /// </summary>
        public static void DeleteCustomers(List<int> ids)
        {
            try
            {
                var d = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));
                if (!d.Exists)
                {
                    return;
                }
                FSDirectory directory = FSDirectory.Open(d);
                Analyzer analyzer = GetAnalyzer();

                using (IndexWriter writer = new IndexWriter(directory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE_OR_APPEND }))
                {
                    BooleanQuery deleteQuery = new BooleanQuery();
                    foreach (int id in ids)
                    {
                        Query query = new TermQuery(new Term("CustomerId", id.ToString()));
                        deleteQuery.Add(query, Occur.SHOULD);
                    }
                    writer.DeleteDocuments(deleteQuery);
                }
            }
            catch (Exception e)
            {
                Log.Logs.AddErrorLog(e);
            }
        }

        /// <summary>
        /// Field types searched through the keyword/wildcard query instead of the text query;
        /// Search checks this set for both field choices.
        /// </summary>
        static HashSet<CustomerFieldTypeEnum> keySearch = new HashSet<CustomerFieldTypeEnum>()
        {
            CustomerFieldTypeEnum.Phone,
            CustomerFieldTypeEnum.Email
        };

        /// <summary>
        /// One row per distinct customer on the returned page, filled from the stored fields. Score
        /// is the highest score among that customer's documents.
        /// </summary>
        public class SearchForCustomersResult
        {
            public int CustomerId;
            public string Name;
            public string Emails;
            public string Phones;
            public string Description;
            public string City;
            public string Street;
            public string PostalCode;
            public string Web;
            public float Score;
        }

        /// <summary>
        /// Maps a field type the user can pick to the index fields it searches. Search uses it for
        /// the text query or the keyword query, depending on keySearch.
        /// </summary>
        static Dictionary<CustomerFieldTypeEnum, List<string>> parentUserFieldTypeEnumToKeyInLucene = new Dictionary<CustomerFieldTypeEnum, List<string>>()
        {
            { CustomerFieldTypeEnum.Name, new List<string> { "NameNormalized", "NameOriginal" } },
            { CustomerFieldTypeEnum.Description, new List<string> { "DescriptionNormalized", "DescriptionOriginal" } },
            { CustomerFieldTypeEnum.City, new List<string> { "CityNormalized", "CityOriginal" } },
            { CustomerFieldTypeEnum.StreetNumber, new List<string> { "StreetNormalized", "StreetOriginal" } },
            { CustomerFieldTypeEnum.PostalCode, new List<string> { "PostalCode" } },
            { CustomerFieldTypeEnum.Phone, new List<string> { "Phones" } },
            { CustomerFieldTypeEnum.Email, new List<string> { "Emails" } },
            { CustomerFieldTypeEnum.Www, new List<string> { "Web" } },
        };
    }
}
