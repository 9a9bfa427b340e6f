/*
 * Checks helpers outside the database tests' collection. They cover Easter dates, SLA duration
 * text, ISO 8601 weeks, the password policy file, a user's CSV export, the CSV header read, the
 * Lucene indexes, priority conditions and the client address behind a proxy. Code that maps site
 * paths runs in a separate AppDomain whose ".appPath" names a new temporary folder, and InSite
 * wraps this. A cross-domain callback returns nothing, so the action leaves its answer in the
 * domain data "result". Each such domain is unloaded and its folder deleted afterwards. Statics a
 * test changes, such as the policy file name, the account storages and HttpContext.Current, are
 * restored or cleared in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Web.Routing;
using Microsoft.AspNet.Identity;
using Moq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Export;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Holidays;
using Requestor.Application.Core.LuceneStuff;
using Requestor.Application.Core.Utils;
using Requestor.Application.Security;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Xunit;

namespace Requestor.Tests
{
    public class CoreTests
    {
        [Fact]
        public void EasterHolidays_FridayAndMondayAroundEasterSunday()
        {
            // Known Easter Sundays spread over two centuries; for each year, Friday must fall two
            // days before and Monday one day after.
            var easterSundays = new Dictionary<int, DateTime>
            {
                { 1954, new DateTime(1954, 4, 18) }, { 2008, new DateTime(2008, 3, 23) }, { 2019, new DateTime(2019, 4, 21) },
                { 2024, new DateTime(2024, 3, 31) }, { 2038, new DateTime(2038, 4, 25) }, { 2095, new DateTime(2095, 4, 24) },
            };
            foreach (var pair in easterSundays)
            {
                Assert.Equal(pair.Value, EasterComputer.GetEasterSunday(pair.Key));
                Assert.Equal(pair.Value.AddDays(-2), EasterComputer.GetEasterFriday(pair.Key));
                Assert.Equal(pair.Value.AddDays(1), EasterComputer.GetEasterMonday(pair.Key));
            }
            // The Is… checks take year, month and day separately. The 2024 calls name the Monday
            // after and the Friday before that year's Sunday in the table, and the 2025 call names
            // a day that is not that year's Easter Monday.
            Assert.True(EasterComputer.IsEasterMonday(2024, 4, 1));
            Assert.True(EasterComputer.IsEasterFriday(2024, 3, 29));
            Assert.False(EasterComputer.IsEasterMonday(2025, 4, 1));
        }

        [Fact]
        public void SlaTimeout_DurationTextForms()
        {
            // Accepted forms are h:mm, hours and minutes with letters, a bare number taken as
            // minutes, and decimal hours with comma or dot in either letter case. For example,
            // "1,5h" is 1.5 × 60 = 90 minutes and "0.25H" is 15. Days, hours and minutes may also
            // be joined by spaces.
            var forms = new Dictionary<string, TimeSpan>
            {
                { "1:30", new TimeSpan(1, 30, 0) },
                { "2h15m", new TimeSpan(2, 15, 0) },
                { "90", TimeSpan.FromMinutes(90) },
                { "45m", TimeSpan.FromMinutes(45) },
                { "1,5h", TimeSpan.FromMinutes(90) },
                { "0.25H", TimeSpan.FromMinutes(15) },
                { "2d 4h 5m", new TimeSpan(2, 4, 5, 0) },
                { "3d", TimeSpan.FromDays(3) },
            };
            foreach (var pair in forms)
            {
                Assert.True(DateTimeUtils.TryParseDuration(pair.Key, out TimeSpan duration), pair.Key);
                Assert.Equal(pair.Value, duration);
            }
            // Every refused text, null and empty included, must also leave the out value at
            // TimeSpan.Zero. A decimal without a unit, a unit without a number, a word unit and a
            // negative number are among them.
            foreach (string bad in new[] { null, "", "1:300", "1.5", "h", "2 days", "-5" })
            {
                Assert.False(DateTimeUtils.TryParseDuration(bad, out TimeSpan duration), bad);
                Assert.Equal(TimeSpan.Zero, duration);
            }
        }

        [Fact]
        public void DashboardWeeks_Iso8601WeekAndYearOfWeekStart()
        {
            // ISO weeks start on Monday, and week 1 holds the year's first Thursday. The first day
            // checked is a Monday whose week holds the next January's first Thursday, so it is
            // week 1 of 2025. The Sunday opening 2021 still ends week 53 of 2020, and the Monday
            // after it opens week 1.
            Assert.Equal(1, DateTimeUtils.GetIso8601WeekOfYear(new DateTime(2024, 12, 30)));
            Assert.Equal(2025, DateTimeUtils.GetIso8601Year(new DateTime(2024, 12, 30)));
            Assert.Equal(2020, DateTimeUtils.GetIso8601Year(new DateTime(2021, 1, 3)));
            Assert.Equal(2020, DateTimeUtils.GetIso8601Year(new DateTime(2020, 12, 29)));
            Assert.Equal(53, DateTimeUtils.GetIso8601WeekOfYear(new DateTime(2021, 1, 3)));
            Assert.Equal(1, DateTimeUtils.GetIso8601WeekOfYear(new DateTime(2021, 1, 4)));
            Assert.Equal(52, DateTimeUtils.GetIso8601WeekOfYear(new DateTime(2023, 12, 31)));
        }
            [Fact]
        public void PasswordPolicy_SavedInAppDataAndReadBackWithItsRules()
        {
            // A uniquely named temporary folder stands in for App_Data; the real file name and
            // account storages are saved first and restored in finally.
            string folder = Path.Combine(Path.GetTempPath(), "App_Data-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string savedFileName = PasswordPolicyConfig.configFileName;
            var savedManagers = UserManagers.StorageManagerList;
            try
            {
                PasswordPolicyConfig.configFileName = Path.Combine(folder, "PasswordPolicyConfig.xml");
                UserManagers.StorageManagerList = new Dictionary<UserAccountStorageEnum, UserManager<User>>();

                // With no file present, Load writes one and loads the Basic defaults: length 5, 10
                // attempts, lock time 5, no user name or e-mail inside the password, and mixed
                // case not required.
                PasswordPolicyConfig.Load();
                Assert.True(File.Exists(PasswordPolicyConfig.configFileName));
                var policy = PasswordPolicyConfig.loadedConfig;
                Assert.Equal(PasswordPolicyTypeEnum.Basic, policy.PasswordPolicyType);
                Assert.Equal(5, policy.GetMinLength());
                Assert.Equal(10, policy.GetNumberOfAttemps());
                Assert.Equal(5, policy.GetLockTime());
                Assert.True(policy.GetPasswordCantContainUserNameOrEmail());
                Assert.False(policy.GetPasswordMustContainSmallAndBigCharacters());

                // For Advance the getters ignore the saved MinLength 3, NumberOfAttemps 2 and E30
                // expiration. They return 8, 10 and 0, and require mixed case, a special
                // character, and letters with numbers.
                new PasswordPolicyConfig { PasswordPolicyType = PasswordPolicyTypeEnum.Advance, MinLength = 3, NumberOfAttemps = 2, Expiration = ExpirationEnum.E30 }.Save();
                PasswordPolicyConfig.Load();
                policy = PasswordPolicyConfig.loadedConfig;
                Assert.Equal(8, policy.GetMinLength());
                Assert.Equal(10, policy.GetNumberOfAttemps());
                Assert.True(policy.GetPasswordMustContainSmallAndBigCharacters());
                Assert.True(policy.GetPasswordMustContainSpecialCharacter());
                Assert.True(policy.GetPasswordMustContainCharactesAndNumbers());
                Assert.Equal(0, policy.GetExpiration());

                // Custom takes the saved values through their enums: Min30 gives 30, E90 gives 90
                // and Diff3 gives 3. Rules left unset read false, so the user-name rule that Basic
                // had on is off here.
                new PasswordPolicyConfig
                {
                    PasswordPolicyType = PasswordPolicyTypeEnum.Custom, MinLength = 12, NumberOfAttemps = 4, LockTime = LockTimeEnum.Min30,
                    Expiration = ExpirationEnum.E90, HistoryDifference = PasswordHistoryDifferenceEnum.Diff3, PasswordMustContainSpecialCharacter = true,
                }.Save();
                PasswordPolicyConfig.Load();
                policy = PasswordPolicyConfig.loadedConfig;
                Assert.Equal(12, policy.GetMinLength());
                Assert.Equal(4, policy.GetNumberOfAttemps());
                Assert.Equal(30, policy.GetLockTime());
                Assert.Equal(90, policy.GetExpiration());
                Assert.Equal(3, policy.GetHistoryDifference());
                Assert.True(policy.GetPasswordMustContainSpecialCharacter());
                Assert.False(policy.GetPasswordMustContainCharactesAndNumbers());
                Assert.False(policy.GetPasswordCantContainUserNameOrEmail());
            }
            finally
            {
                PasswordPolicyConfig.configFileName = savedFileName;
                UserManagers.StorageManagerList = savedManagers;
                // Deleted recursively, since the policy file was written inside the folder.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Logs_WriteToAppDataWhenFirstUsedOutsideARequest()
        {
            // A timer's first log line, with no request: a domain of its own, so the log's paths are worked out afresh.
            string site = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(site, "App_Data"));
            AppDomain domain = AppDomain.CreateDomain("logs", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData(".appPath", site + Path.DirectorySeparatorChar);
                // The lambda captures nothing, so DoCallBack can hand it to the other domain.
                // There the log line lands in App_Data\info.log under the site folder.
                domain.DoCallBack(() => Requestor.Application.Core.Log.Logs.AddInfoLog("Timer started"));
                Assert.Contains("Timer started", File.ReadAllText(Path.Combine(site, "App_Data", "info.log")));
            }
            finally
            {
                // The domain is unloaded before its site folder is removed.
                AppDomain.Unload(domain);
                Directory.Delete(site, true);
            }
        }

        // A request as the host hands it over: the address connected from and the client's X-Forwarded-For header.
        private class ClientRequest : System.Web.Hosting.SimpleWorkerRequest
        {
            /// <summary>
            /// Returned as the remote address and as the one X-Forwarded-For header. MapPath gives
            /// back its argument unchanged, so no site folder is needed.
            /// </summary>
            private readonly string _remoteAddress, _forwardedFor;
            public ClientRequest(string remoteAddress, string forwardedFor) : base("", "", new StringWriter()) { _remoteAddress = remoteAddress; _forwardedFor = forwardedFor; }
            public override string GetRemoteAddress() => _remoteAddress;
            public override string MapPath(string path) => path;
            public override string[][] GetUnknownRequestHeaders() => new[] { new[] { "X-Forwarded-For", _forwardedFor } };
        }

        [Fact]
        public void CsvUserDetail_EachValueStandsUnderItsTitle()
        {
            // A user with a role, an unset text field before a set number field: Account/CsvUserDetail's file.
            var user = new User { UserName = "jnovak", Email = "jan@example.com", Phones = new List<UserPhone>(), SecondaryEmails = new List<UserSecondaryEmail>(),
                UserFieldData = new List<UserFieldData>
                {
                    new UserFieldData { UserField = new UserField { CustomFieldType = CustomFieldTypeEnum.Textbox, CustomFieldTitle = "Nickname" } },
                    new UserFieldData { UserField = new UserField { CustomFieldType = CustomFieldTypeEnum.Numeric, CustomFieldTitle = "Shoe size" }, LongValue = 44 },
                } };
            user.Roles.Add(new RequestorUserRole { Role = new RequestorRole("Operator", null) });
            var detail = new UserDetail { FirstName = "Jan", User = user, TimeZoneValue = "UTC" };

            // The mocked response writes into this stream, so the file's bytes can be read after
            // ExecuteResult.
            var body = new MemoryStream();
            var response = new Mock<HttpResponseBase>();
            response.Setup(r => r.OutputStream).Returns(body);
            var http = new Mock<HttpContextBase>();
            http.Setup(h => h.Response).Returns(response.Object);
            new CsvUserDetailResult(detail, "UserDetail.csv", ';').ExecuteResult(new ControllerContext(http.Object, new RouteData(), new Mock<ControllerBase>().Object));

            // A leading U+FEFF byte order mark is trimmed before splitting; the first line holds
            // the titles and the second the values, both split on the ';' the result was given.
            var lines = Encoding.UTF8.GetString(body.ToArray()).TrimStart('\uFEFF').Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            var titles = lines[0].Split(';');
            var values = lines[1].Split(';');
            // Equal counts show the unset Nickname still takes a cell, so the shoe size stays
            // under its own title instead of shifting left.
            Assert.Equal(titles.Length, values.Length);
            var cells = titles.Zip(values, (t, v) => new { t, v }).ToDictionary(c => c.t, c => c.v);
            // Text values come back quoted and the number bare, and the custom field's title is
            // quoted in the header as well.
            Assert.Equal("\"jnovak\"", cells[LocalizationRes.UserName]);
            Assert.Equal("\"Operator\"", cells[LocalizationRes.Roles]);
            Assert.Equal("44", cells["\"Shoe size\""]);
        }

        // Runs action in a domain of its own whose site folder is a new temporary one, in a request there, so
        // HostingEnvironment.MapPath maps "~/" into it; returns what the action left in the domain's data "result".
        private static object InSite(CrossAppDomainDelegate action)
        {
            string site = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(site);
            AppDomain domain = AppDomain.CreateDomain("site", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData(".appPath", site + Path.DirectorySeparatorChar);
                // An ".appVPath" of "/" makes "~/" the site root, so HostingEnvironment.MapPath
                // lands in the temporary folder.
                domain.SetData(".appVPath", "/");
                // A current request is set by an earlier callback in the domain, before the action
                // runs.
                domain.DoCallBack(() => HttpContext.Current = new HttpContext(new System.Web.Hosting.SimpleWorkerRequest("", "", new StringWriter())));
                domain.DoCallBack(action);
                // Whatever the action stored, or null if it stored nothing.
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(site, true);
            }
        }

        private class CsvUpload : Requestor.Application.Core.UploadHelper.BaseFileAttachment
        {
            /// <summary>
            /// The upload folder becomes the site root, where the test writes the file it then
            /// names to GetHeader.
            /// </summary>
            public CsvUpload() { ATTACHMENT_AJAX_FOLDER_WEB = "~/"; }
        }

        [Fact]
        public void CsvHeader_IsReadAndTheFileIsClosedAgain()
        {
            // The import's column step reads the uploaded file's titles; the file can be written or removed afterwards.
            Assert.Equal("Name,City", InSite(() =>
            {
                string file = HostingEnvironment.MapPath("~/customers.csv");
                // Semicolon-separated with a title row; the titles come back as Name and City and
                // are joined with commas for the comparison.
                File.WriteAllText(file, "Name;City\nAcme;Brno\n");
                string titles = string.Join(",", new CsvUpload().GetHeader("customers.csv", true, ';'));
                // Opening with FileShare.None throws IOException if GetHeader left the file open,
                // so this line checks that it was closed.
                new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
                AppDomain.CurrentDomain.SetData("result", titles);
            }));
        }

        [Fact]
        public void LuceneIndexes_EqualHitsGoByWholeName_AndAnUpdatedNoteIsFoundLikeAnAddedOne()
        {
            // Two customers whose names' words sort the other way round than the names; a sticky note with a hyphen.
            Assert.Equal("1,2 True", InSite(() =>
            {
                LuceneCustomers.AddCustomer(new Customer { Id = 1, Name = "Zeta Acme Alpha" });
                LuceneCustomers.AddCustomer(new Customer { Id = 2, Name = "Beta Acme" });
                int total;
                // Customer ids are joined in the order Search returns the hits; the total is
                // filled in but not checked.
                string order = string.Join(",", LuceneCustomers.Search("acme", 0, 10, null, out total).Select(c => c.CustomerId));
                LuceneTicketStickyNote.AddTicketStickyNote(new TicketStickyNote { Id = 7, Text = "Call the printer-vendor" });
                // The update replaces note 7's text. The search for the hyphenated term must still
                // find key 7, just as after an add.
                LuceneTicketStickyNote.UpdateTicketStickyNote(new TicketStickyNote { Id = 7, Text = "Call the printer-vendor today" });
                AppDomain.CurrentDomain.SetData("result", order + " " + LuceneTicketStickyNote.Search("printer-vendor").ContainsKey(7));
            }));
        }

        [Fact]
        public void PriorityCondition_LowerAndHigherThanCompareTheValuesIndex()
        {
            // The seeded priority's values run from "Very low" (Index 0) to "Critical" (Index 4);
            // an automation's condition "Priority is less than / greater than Medium".
            var priority = new Priority { Id = 1, PriorityType = PriorityTypeEnum.SimplePriority, PriorityValues = new List<PriorityValue>() };
            // Value ids run 10 to 14 alongside Index 0 to 4.
            for (int i = 0; i < 5; i++)
                priority.PriorityValues.Add(new PriorityValue { Id = 10 + i, Index = i, Priority = priority });
            Func<int, Ticket> ticket = index => new Ticket { TicketPriorities = new List<TicketPriority> { new TicketPriority { PriorityId = 1, Priority = priority, PriorityValue = priority.PriorityValues.Single(v => v.Index == index) } } };
            // For each index, one condition is compiled into a predicate over a ticket, and the
            // indexes it accepts are kept. Its ValueInt 12 is the id of the value at Index 2.
            Func<TicketConditionOperatorEnum, int[]> matching = op => new[] { 0, 1, 2, 3, 4 }.Where(index => TicketConditionStuff.CreatePredicateFromTree(new List<TicketCondition> {
                new AutomationEventCondition { ConditionField = TicketConditionFieldEnum.Priority, ConditionOperator = op, PriorityId = 1,
                    TicketConditionValues = new List<TicketConditionValue> { new TicketConditionValue { ValueInt = 12 } } } }).Compile()(ticket(index))).ToArray();

            // Comparison goes by Index, not id. Id 12 is Index 2, so less-than matches 0 and 1,
            // greater-than matches 3 and 4, and Index 2 itself matches neither.
            Assert.Equal(new[] { 0, 1 }, matching(TicketConditionOperatorEnum.IsLessThan));
            Assert.Equal(new[] { 3, 4 }, matching(TicketConditionOperatorEnum.IsGreaterThan));
        }

        [Fact]
        public void CurrentIpAddress_IsTheForwardedOneOnlyFromAProxyOnThisMachine()
        {
            try
            {
                // From a remote address the forwarded header is ignored, and the connecting
                // address is returned.
                HttpContext.Current = new HttpContext(new ClientRequest("192.0.2.7", "10.1.2.3"));
                Assert.Equal("192.0.2.7", IpAddressUtils.GetCurrentIpAddress());
                HttpContext.Current = new HttpContext(new ClientRequest("127.0.0.1", "10.9.9.9, 10.1.2.3"));
                Assert.Equal("10.1.2.3", IpAddressUtils.GetCurrentIpAddress());
            }
            finally
            {
                // Cleared so that no later test sees this request.
                HttpContext.Current = null;
            }
        }
    }
}
