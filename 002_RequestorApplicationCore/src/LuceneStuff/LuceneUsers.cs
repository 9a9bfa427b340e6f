/*
 * Keeps a file-system Lucene index of users under App_Data and searches it. ReIndex rebuilds the
 * whole index from the user service, while AddUser, UpdateUser, DeleteUser and DeleteUsers keep it
 * in step one user at a time. Each user is flattened by User2LuceneUser into a LuceneUser of plain
 * strings, then turned by GetUserAsDocument into a Document. Search splits the input with
 * ParseSearchQuery and builds two queries: one over analyzed text fields with trailing wildcards,
 * and one over keyword-analyzed phone, email and ID fields with wildcards on both sides. It ORs
 * them, pages the hits and merges hits per UserId. Every operation opens its own reader or writer
 * on the directory and disposes it before returning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Hosting;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Analysis.Miscellaneous;
using Lucene.Net.Documents;
using Document = Lucene.Net.Documents.Document;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Requestor.Application.Core.Log;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using Version = Lucene.Net.Util.LuceneVersion;

namespace Requestor.Application.Core.LuceneStuff
{
    public static class LuceneUsers
    {
        /// <summary>
        /// Resolved once, when the class is first used, and shared by every later ReIndex call.
        /// </summary>
        private static IUserService _userService = IoCWorker.Resolve<IUserService>();

        /// <summary>
        /// Field types listed here are searched only through the second, keyword-analyzed parser in
        /// Search; every other field type goes through the first, text parser.
        /// </summary>
        private static HashSet<UserFieldTypeEnum> keySearch = new HashSet<UserFieldTypeEnum>() {
            UserFieldTypeEnum.Phone, UserFieldTypeEnum.Email
        };

        /// <summary>
        /// Maps a field type to the index field names Search queries when a fieldType is given.
        /// Text fields map to both their Normalized and Original copies. A field type missing from
        /// this map raises KeyNotFoundException in Search.
        /// </summary>
        private static Dictionary<UserFieldTypeEnum, List<string>> parentUserFieldTypeEnumToKeyInLucene = new Dictionary<UserFieldTypeEnum, List<string>>() {
            {UserFieldTypeEnum.AdditionalInformation,new List<string>(){"AdditionalInformationNormalized", "AdditionalInformationOriginal"} },
            {UserFieldTypeEnum.FirstName,new List<string>(){"FirstNameNormalized","FirstNameOriginal"} },
            {UserFieldTypeEnum.LastName,new List<string>(){"LastNameNormalized","LastNameOriginal"} },
            {UserFieldTypeEnum.NoteBesideName,new List<string>(){ "NoteBesideNameNormalized", "NoteBesideNameOriginal" }},
            {UserFieldTypeEnum.DisplayName,new List<string>(){"DisplayNameNormalized","DisplayNameOriginal"} },
            {UserFieldTypeEnum.UserName,new List<string>(){ "UserName" } },
            {UserFieldTypeEnum.Phone,new List<string>() { "Phones" }},
            {UserFieldTypeEnum.Email,new List<string>() { "Emails" }},
        };

        #region Nested classes

        /// <summary>
        /// Flat string form of a user, ready for indexing. Phones, Emails, FieldIds and
        /// TextAndTextare hold several values joined by single spaces.
        /// </summary>
        public class LuceneUser
        {
            public string UserId { get; set; }
            public string UserName { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
            public string Phones { get; set; }
            public string Emails { get; set; }
            public string DisplayName { get; set; }
            public string NoteBesideName { get; set; }

            public string AdditionalInformation { get; set; }
            public string FieldIds { get; set; }
            public string TextAndTextare { get; set; }
        }

        /// <summary>
        /// One row of a search page, filled from stored fields. Score is the highest score among
        /// all hits that carry the same UserId.
        /// </summary>
        public class SearchForUsersResult
        {
            public string UserId;
            public string FirstName;
            public string LastName;
            public string Phones;
            public string Emails;
            public string DisplayName;
            public string NoteBesideName;
            public string AdditionalInformation;
            public string FieldIds;
            public string TextAndTextare;
            public string UserName;
            public float Score;
        }

        #endregion

        private const string LUCENE_DIR = "~/App_Data/LuceneUsers/";

        /// <summary>
        /// The same analyzer type is used for indexing and as the default for query parsing, so
        /// query tokens are produced the same way as indexed tokens.
        /// </summary>
        private static Analyzer GetAnalyzer()
        {
            return new StandardAnalyzer(Version.LUCENE_30);
        }

        public static string ReIndex()
        {
            var start = DateTime.UtcNow;
            string error_message = null;

            // MapPath resolves the app-relative path against the hosting environment, so this only
            // works inside a hosted web application.
            var dirInfo = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));

            if (!dirInfo.Exists)
            {
                dirInfo.Create();
            }
            var dir = FSDirectory.Open(dirInfo);
            var analyzer = GetAnalyzer();
            var counter = 0;
            // OpenMode.CREATE discards any existing index, so the loop below writes the full user
            // set from scratch. Disposing the writer at the end of the using block commits the
            // documents.
            using (var writer = new IndexWriter(dir, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE }))
            {

                foreach (var item in _userService.GetAllUsersAsQueryable())
                {
                    writer.AddDocument(GetUserAsDocument(User2LuceneUser(item)));
                    counter++;
                }
            }

            Logs.AddLuceneLog(string.Format("Reindex LuceneUsers byl spuštěn, položek: {0}", counter));
            if (error_message == null)
            {
                // Reports the count and the elapsed time with three decimals, e.g. 250 users in
                // 1.2345 s gives "SUCCESS: 250 polozek za 1.235 s" (the exact decimal separator
                // depends on the current culture).
                return "SUCCESS: " + counter + " polozek za " + string.Format("{0:0.000} s", (DateTime.UtcNow - start).TotalSeconds);
            }

            return "FAILED: " + error_message;

        }

        /// <summary>
        /// Builds the indexed form of a user. Each free-text value gets a Normalized copy and an
        /// Original copy. The Normalized copy is indexed but not stored and is only for matching.
        /// The Original copy is stored and supplies the values shown in results. Null values add no
        /// field.
        /// </summary>
        private static Document GetUserAsDocument(LuceneUser user)
        {
            var doc = new Document();

            // NOT_ANALYZED keeps the id as one exact term. UpdateDocument and the TermQuery in
            // DeleteUsers depend on this, because they match on the whole id.
            doc.Add(new Field("UserId", user.UserId.ToString(), Field.Store.YES, Field.Index.NOT_ANALYZED));

            doc.Add(new Field("UserName", user.UserName, Field.Store.YES, Field.Index.ANALYZED));

            if (user.FirstName != null)
            {
                doc.Add(new Field("FirstNameNormalized", LuceneUtils.Normalize(user.FirstName), Field.Store.NO, Field.Index.ANALYZED));
                doc.Add(new Field("FirstNameOriginal", user.FirstName, Field.Store.YES, Field.Index.ANALYZED));
            }
            if (user.LastName != null)
            {
                doc.Add(new Field("LastNameNormalized", LuceneUtils.Normalize(user.LastName), Field.Store.NO, Field.Index.ANALYZED));
                doc.Add(new Field("LastNameOriginal", user.LastName, Field.Store.YES, Field.Index.ANALYZED));
            }
            if (user.DisplayName != null)
            {
                doc.Add(new Field("DisplayNameNormalized", LuceneUtils.Normalize(user.DisplayName), Field.Store.NO, Field.Index.ANALYZED));
                doc.Add(new Field("DisplayNameOriginal", user.DisplayName, Field.Store.YES, Field.Index.ANALYZED));
            }
            if (user.AdditionalInformation != null)
            {
                doc.Add(new Field("AdditionalInformationNormalized", LuceneUtils.Normalize(user.AdditionalInformation), Field.Store.NO, Field.Index.ANALYZED));
                doc.Add(new Field("AdditionalInformationOriginal", user.AdditionalInformation, Field.Store.YES, Field.Index.ANALYZED));
            }
            if (user.NoteBesideName != null)
            {
                doc.Add(new Field("NoteBesideNameNormalized", LuceneUtils.Normalize(user.NoteBesideName), Field.Store.NO, Field.Index.ANALYZED));
                doc.Add(new Field("NoteBesideNameOriginal", user.NoteBesideName, Field.Store.YES, Field.Index.ANALYZED));
            }

            // Phones and Emails have no normalized copy. Search reads them with a KeywordAnalyzer,
            // which treats the query text as a single token.
            if (user.Phones != null)
            {
                doc.Add(new Field("Phones", user.Phones, Field.Store.YES, Field.Index.ANALYZED));
            }

            if (user.Emails != null)
            {
                doc.Add(new Field("Emails", user.Emails, Field.Store.YES, Field.Index.ANALYZED));
            }

            // Custom text values are indexed for matching but not stored, so they never appear in
            // SearchForUsersResult.
            if (user.TextAndTextare != null)
            {
                doc.Add(new Field("TextAndTextareNormalized", LuceneUtils.Normalize(user.TextAndTextare), Field.Store.NO, Field.Index.ANALYZED));
                doc.Add(new Field("TextAndTextareOriginal", user.TextAndTextare, Field.Store.NO, Field.Index.ANALYZED));
            }

            if (user.FieldIds != null)
            {
                doc.Add(new Field("FieldIdsOriginal", user.FieldIds, Field.Store.NO, Field.Index.ANALYZED));
            }

            return doc;
        }

        /// <summary>
        /// Splits the input into text outside double quotes and text inside them. Quote characters
        /// are dropped, except that each closing quote is copied to quotedTerms, so it separates
        /// phrases. For example, ab "c d" e gives normalTerms "ab  e" and quotedTerms c d". An
        /// unclosed quote sends the rest of the text to quotedTerms with no trailing quote.
        /// </summary>
        public static void ParseSearchQuery(string searchText, out string normalTerms, out string quotedTerms)
        {
            StringBuilder Left = new StringBuilder(), Right = new StringBuilder();
            bool IsQuoted = false;
            for (int i = 0; i < searchText.Length; i++)
            {
                if (searchText[i] == '"')
                {
                    if (IsQuoted)
                        Right.Append('"');

                    IsQuoted = !IsQuoted;
                }
                else
                {
                    if (IsQuoted)
                        Right.Append(searchText[i]);
                    else
                        Left.Append(searchText[i]);
                }

            }

            normalTerms = Left.ToString();
            quotedTerms = Right.ToString();
        }

        private static LuceneUser User2LuceneUser(User user)
        {
            // Secondary addresses come first and the primary Email is appended last. An empty
            // primary Email is skipped.
            var emails = user.SecondaryEmails?.Select(sl => sl.Email).ToList();
            if (emails == null)
            {
                emails = new List<string>();
            }

            if (!string.IsNullOrEmpty(user.Email))
            {
                emails.Add(user.Email);
            }
            var retVal = new LuceneUser
            {
                UserId = user.Id,
                UserName = user.UserName,
                FirstName = user.UserDetail?.FirstName,
                LastName = user.UserDetail?.LastName,
                Phones = string.Join(" ", user?.Phones?.OrderBy(x => x.Index).Select(x => x.Phone).ToList() ?? new List<string>()),
                Emails = string.Join(" ", emails),
                DisplayName = user.UserDetail?.DisplayName,
                NoteBesideName = user.UserDetail?.NoteBesideName,
                AdditionalInformation = user.UserDetail?.AdditionalInformation,
                FieldIds = string.Join(" ", user.UserFieldData.Where(wh => wh.UserField != null && wh.UserField.CustomFieldType == CustomFieldTypeEnum.ID).Select(sl => sl.TextBoxValue)),
                TextAndTextare = string.Join(" ", user.UserFieldData.Where(wh => wh.UserField != null && (wh.UserField.CustomFieldType == CustomFieldTypeEnum.Textbox || wh.UserField.CustomFieldType == CustomFieldTypeEnum.MultiLine)).Select(sl => sl.TextBoxValue))
            };

            return retVal;
        }

        /// <summary>
        /// Returns one page of matching users plus the total hit count. If fieldType is given, only
        /// that field is searched; otherwise a fixed set of fields is used. When equality is false,
        /// words are matched as prefixes (text fields) or substrings (key fields). When it is true,
        /// no wildcards are added.
        /// </summary>
        public static List<SearchForUsersResult> Search(string searchText, int pageIndex, int pageSize,out int totalHits, UserFieldTypeEnum? fieldType = null, bool equality = false)
        {
            totalHits = 0;
            List<SearchForUsersResult> retVal = new List<SearchForUsersResult>();

            if (string.IsNullOrWhiteSpace(searchText))
            {
                return retVal;
            }

            searchText = searchText.Trim();

            var searchParts = searchText.Trim();
            // Input made only of wildcard or plus characters, such as "**?", returns an empty page
            // before any index access.
            if (string.IsNullOrWhiteSpace(searchText.Replace("*", "").Replace("?", "").Replace("+", "")))
            {
                return retVal;
            }

            string normalTerms;
            string quotedTerms;
            ParseSearchQuery(searchText, out normalTerms, out quotedTerms);

            //split normal 
            List<string> normalUnQuoted = normalTerms.Trim().Split(' ')
                .Select(x => x.Trim().Trim('*', '?')).Where(x => !string.IsNullOrWhiteSpace(x)).Select(x =>
                {
                    // A word containing an underscore is wrapped in quotes, so it is parsed as one
                    // phrase. Without equality it then becomes "a_b"* after the asterisk is
                    // appended.
                    if (x.IndexOf('_') != -1)
                    {
                        x = "\"" + x + "\"";
                    }

                    return x;
                }).ToList();
            // Splitting on the closing quotes that ParseSearchQuery kept gives one entry per
            // phrase. Each entry is rewrapped in quotes so it is parsed as a phrase query.
            List<string> normalQuoted = quotedTerms.Trim().Split('"').Where(x => !string.IsNullOrWhiteSpace(x)).Select(x =>
             {
                 return $"\"{x}\"";
             }).ToList();

            string asterisk = !equality ? "*" : "";
            // Example: input jan "novak k" without equality gives searchTerms jan* "novak k" and
            // wordsNormal *jan* "novak k". Union also removes repeated words.
            List<string> searchTerms = normalUnQuoted.Select(x => x + asterisk).Union(normalQuoted).ToList();
            List<string> wordsNormal = normalUnQuoted.Select(x => asterisk + x + asterisk).Union(normalQuoted).ToList();

            if (!searchTerms.Any()) return retVal;

            searchText = string.Join(" ", searchTerms);
            searchParts = string.Join(" ", wordsNormal);

            using (var indexReader = DirectoryReader.Open(FSDirectory.Open(new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR)))))
            {
                var searcher = new IndexSearcher(indexReader);

                string[] header;

                // The text parser gets the field list from the mapping for a non-key fieldType, or
                // the full text field list when no fieldType is given. It gets no fields when a
                // Phone or Email fieldType is requested.
                if (fieldType != null && !keySearch.Contains(fieldType.Value))
                {
                    header = parentUserFieldTypeEnumToKeyInLucene[fieldType.Value].ToArray();
                }
                else if (fieldType == null)
                {
                    header = new string[] { "FirstNameNormalized", "FirstNameOriginal", "LastNameNormalized", "LastNameOriginal", "DisplayNameNormalized", "DisplayNameOriginal", "AdditionalInformationNormalized", "AdditionalInformationOriginal", "NoteBesideNameNormalized", "NoteBesideNameOriginal", "TextAndTextareNormalized", "TextAndTextareOriginal", "UserName" };
                }
                else
                {
                    header = new string[0];
                }

                var analyzer = new PerFieldAnalyzerWrapper(GetAnalyzer());

                var parser = new MultiFieldQueryParser(Version.LUCENE_30, header, analyzer)
                {
                    AllowLeadingWildcard = false
                };

                Query query;

                try
                {
                    query = parser.Parse(searchText);
                }
                catch (Lucene.Net.QueryParsers.Classic.ParseException)
                {
                    // On a syntax error the whole text is escaped and parsed again. Escaping turns
                    // the wildcards and quotes into literal characters, so this fallback searches
                    // for the words as typed.
                    query = parser.Parse(QueryParser.Escape(searchText));
                }



                string[] header2;

                // Mirror of the first field choice: the key parser searches the requested Phone or
                // Email field, the three key fields when no fieldType is given, and nothing
                // otherwise.
                if (fieldType != null && keySearch.Contains(fieldType.Value))
                {
                    header2 = parentUserFieldTypeEnumToKeyInLucene[fieldType.Value].ToArray();
                }
                else if (fieldType == null)
                {
                    header2 = new string[] { "Phones", "Emails", "FieldIdsOriginal" };
                }
                else
                {
                    header2 = new string[0];
                }


                // KeywordAnalyzer keeps each query word whole, including characters such as @, +
                // or digits, instead of splitting them as StandardAnalyzer would. Phone numbers
                // and addresses can then match with the surrounding wildcards.
                var searchAnalyzer = new PerFieldAnalyzerWrapper(GetAnalyzer(), new Dictionary<string, Analyzer>() {
                    {"Phones",new KeywordAnalyzer() },
                    {"Emails", new KeywordAnalyzer() },
                    {"FieldIdsOriginal", new KeywordAnalyzer() }
                });

                // Leading wildcards are allowed here because wordsNormal puts an asterisk in front
                // of every unquoted word.
                var parser2 = new MultiFieldQueryParser(Version.LUCENE_30, header2, searchAnalyzer)
                {
                    AllowLeadingWildcard = true
                };
                Query query2;
                try
                {
                    query2 = parser2.Parse(searchParts);
                }
                catch (Lucene.Net.QueryParsers.Classic.ParseException)
                {
                    query2 = parser2.Parse(QueryParser.Escape(searchParts));
                }

                // Both clauses are SHOULD, so a user matching either the text query or the key
                // query is a hit. A user matching both gets the combined score.
                BooleanQuery qs = new BooleanQuery();

                qs.Add(query, Occur.SHOULD);
                qs.Add(query2, Occur.SHOULD);

                // Hits are ranked by score first. Equal scores are then ordered by UserName in
                // reverse order, because the true flag reverses that sort field.
                Sort sort = new Sort(SortField.FIELD_SCORE, new SortField("UserName", SortFieldType.STRING, true));

                // Without doDocScores (the true passed to Search), sorting by fields would leave hit scores unset (NaN), and
                // Score depends on them.

                var startIndex = (pageIndex + 1) * pageSize;
                var skipIndex = pageIndex * pageSize;
                // Example: pageIndex 2 and pageSize 10 give startIndex 30, planned 31 and
                // skipIndex 20. At most 31 hits are fetched, the first 20 are skipped, and
                // collection stops once 10 distinct users are gathered.
                int planned = startIndex + 1;

                TopDocs docs =
                searcher.Search(qs, null, planned, sort, true, false);

                totalHits = docs.TotalHits;

                // An empty index has no documents to read, so the page stays empty.
                if (searcher.IndexReader.MaxDoc > 0)
                {
                    int count = 0;
                    for (int i = 0; i < docs.ScoreDocs.Count(); i++)
                    {
                        int docId = docs.ScoreDocs[i].Doc;
                        var doc = searcher.Doc(docId);


                        var userId = doc.Get("UserId");

                        // count advances for every hit, including hits merged into an existing
                        // row. Skipping is therefore by hit position, not by distinct user.
                        if (count >= skipIndex)
                        {
                            // Several documents can share a UserId, because AddUser appends
                            // without removing earlier ones. Their hits collapse into one row that
                            // keeps the highest score.
                            var item =
                                retVal.FirstOrDefault(x => x.UserId == userId);

                            if (item == null)
                            {
                                item = new SearchForUsersResult()
                                {
                                    UserId = userId,
                                    Score = 0
                                };
                                retVal.Add(item);
                            }

                            item.UserName = doc.Get("UserName");
                            item.FirstName = doc.Get("FirstNameOriginal");
                            item.LastName = doc.Get("LastNameOriginal");
                            item.Phones = doc.Get("Phones");
                            item.Emails = doc.Get("Emails");
                            item.DisplayName = doc.Get("DisplayNameOriginal");
                            item.AdditionalInformation = doc.Get("AdditionalInformationOriginal");
                            item.NoteBesideName = doc.Get("NoteBesideNameOriginal");
                            item.Score = Math.Max(item.Score, docs.ScoreDocs[i].Score);

                            // The page is complete once it holds pageSize distinct users.
                            // Otherwise the loop ends when the fetched hits run out.
                            if (retVal.Count == pageSize)
                                break;
                        }
                        count++;
                    }
                }
                analyzer.Dispose();
            }

            // The final sort is stable, so rows with equal scores keep their hit order from the
            // Lucene sort.
            return retVal.OrderByDescending(x => x.Score).ToList();
        }

        #region [x] AddUser(User user)
        /// <summary>
        /// Appends a new document without removing any existing one for the same id.
        /// </summary>
        public static void AddUser(User user)
        {
            AddOrUpdateUser(user, false);
        }
        #endregion

        #region [x] UpdateUser(User user)
        /// <summary>
        /// Replaces every document whose UserId term equals the user's id.
        /// </summary>
        public static void UpdateUser(User user)
        {
            AddOrUpdateUser(user, true);
        }
        #endregion

        #region [x] AddOrUpdateUser(User user, bool update)
        private static void AddOrUpdateUser(User user, bool update)
        {
            try
            {
                var dirInfo = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));

                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
                var directory = FSDirectory.Open(dirInfo);
                var analyzer = GetAnalyzer();
                // CREATE is used only when no index exists yet in the directory; otherwise
                // existing documents are kept and changes are appended.
                using (var writer = new IndexWriter(directory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = (!DirectoryReader.IndexExists(directory)) ? OpenMode.CREATE : OpenMode.CREATE_OR_APPEND }))
                {
                    var newUser = User2LuceneUser(user);
                    var doc = GetUserAsDocument(newUser);

                    if (update)
                    {
                        // UpdateDocument deletes all documents matching the id term and then adds
                        // the new one as a single operation. If no document matches, it just adds
                        // the user.
                        writer.UpdateDocument(new Term("UserId", user.Id.ToString()), doc);
                    }
                    else
                    {
                        writer.AddDocument(doc);
                    }
                }

            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }
        #endregion

        #region [o] DeleteUser(string id)
        public static void DeleteUser(string id)
        {
            DeleteUsers(new List<string>() { id });
        }
        #endregion

        #region [x] DeleteUsers(List<string> ids)
        public static void DeleteUsers(List<string> ids)
        {
            try
            {
                var dirInfo = new DirectoryInfo(HostingEnvironment.MapPath(LUCENE_DIR));

                // With no index directory there is nothing to delete, so the method returns
                // without creating one.
                if (!dirInfo.Exists)
                {
                    return;
                }
                var directory = FSDirectory.Open(dirInfo);
                var analyzer = GetAnalyzer();
                using (var writer = new IndexWriter(directory, new IndexWriterConfig(Lucene.Net.Util.LuceneVersion.LUCENE_48, analyzer) { OpenMode = OpenMode.CREATE_OR_APPEND }))
                {
                    // One SHOULD clause per id, so a document matching any id is deleted. An empty
                    // list gives a query that matches nothing. Lucene's default limit of 1024
                    // clauses bounds how many ids one call can hold; exceeding it throws, and the
                    // exception is caught and logged below.
                    var qs = new BooleanQuery();
                    foreach (var id in ids)
                    {
                        Query q = new TermQuery(new Term("UserId", id.ToString()));
                        qs.Add(q, Occur.SHOULD);
                    }
                    //Usage: Removes existing documents in writer matching any of the specified queries.

                    writer.DeleteDocuments(qs);
                }

            }
            catch (Exception ex)
            {
                Logs.AddErrorLog(ex);
            }
        }
        #endregion
    }
}
