/*
 * Runs a web installer as a chain of form steps: a file-permission check, SQL Server login,
 * database choice or creation, optional Active Directory login, license upload, and a finish step
 * that writes the config files. Each step's POST checks its input against the real resource (file
 * system, SQL Server, LDAP, license loader) and, on success, stores its model in Session and
 * redirects to the next step. Later steps read the earlier models back from the "SqlServerModel",
 * "DatabaseModel" and "ActiveDirectoryModel" session keys. Finish combines them into
 * connectionStrings.config, authentication.config and a saved RequestorConfig.
 */
using Requestor.Infrastructure.Repository.EF;
using Requestor.Application.Security;
using RequestorWebMVC.Models;
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Web.Hosting;
using Requestor.Application.Core.Install;
using Requestor.Application.Core.Config;

namespace RequestorWebMVC.Controllers
{
    /// <summary>
    /// Keeps no fields; all state between requests lives in Session, so a lost or expired session
    /// sends the Database step back to Index and makes Finish report a timeout.
    /// </summary>
    public class InstallController : Controller
    {
        #region Index
        /// <summary>
        /// Runs the permission probes in a fixed order, and each runs only if no earlier one
        /// failed. The view therefore shows just the first failure, with the process identity and
        /// application folder in the message so the admin knows which account needs which right.
        /// </summary>
        public ActionResult Index()
        {
            // install permission test
            InstallPermissionModel model = new InstallPermissionModel
            {
                Identity = WindowsIdentity.GetCurrent().Name,
                ApplicationPath = HostingEnvironment.MapPath("~/")
            };

            try
            {
                // Any exception here, even a plain access error on reading
                // connectionStrings.config, is reported as a corrupted installer, because this
                // probe runs first.
                TestApplicationIsComplete();
            }
            catch (Exception ex)
            {
                model.ErrorMessage = "CORRUPTED INSTALLER. Please contact support to get new installer, thank you.";
                model.ErrorMessage += " Error details: " + ex.Message;
                model.Error = true;
            }

            if (!model.Error)
            {
                try
                {
                    TestApplicationRightReadHelp();
                }
                catch (Exception ex)
                {
                    model.ErrorMessage = "The " + model.Identity + " account is not granted with Read permission on folder " + model.ApplicationPath + ". The application needs to have a read permission on this folder and all its subfolders.";
                    model.ErrorMessage += " Error details: " + ex.Message;
                    model.Error = true;
                }
            }
            // create App_Data folder if it doesn't exist
            if (!model.Error)
            {
                try
                {
                    // App_Data must exist before the next probe writes a file into it. A failure
                    // here therefore stops the chain before the write test can give a misleading
                    // error.
                    TestApplicationCreateAppData();
                }
                catch (Exception ex)
                {
                    model.ErrorMessage = "The " + model.Identity + " account is not granted with Create permission on folder " + model.ApplicationPath + "App_Data. The application needs to have a create folder permission to create the App_Data folder OR you can create it by yourself.";
                    model.ErrorMessage += " Error details: " + ex.Message;
                    model.Error = true;
                }
            }

            // create / rewrite files
            if (!model.Error)
            {
                try
                {
                    TestApplicationWriteAppData();
                }
                catch (Exception ex)
                {
                    model.ErrorMessage = "The " + model.Identity + " account is not granted with Modify permission on folder " + model.ApplicationPath + "App_Data. The application needs to have full rights permission on this folder and all its subfolders.";
                    model.ErrorMessage += " Error details: " + ex.Message;
                    model.Error = true;
                }
            }
            if (!model.Error)
            {
                try
                {
                    // Runs last because it may rewrite the live connectionStrings.config, so it
                    // only runs once read and App_Data access are known to work.
                    TestApplicationWriteConnectionStrings();
                }
                catch (Exception ex)
                {
                    model.ErrorMessage = "The " + model.Identity + " account is not granted with Modify permission on file " + model.ApplicationPath + "connectionStrings.config. The application needs to have full rights permission on this file to write database connection settings.";
                    model.ErrorMessage += " Error details: " + ex.Message;
                    model.Error = true;
                }
            }

            // The same view serves success and failure; the view tells them apart by model.Error,
            // because this action never redirects.
            return View(model);
        }

        /// <summary>
        /// Only reads connectionStrings.config to see whether reading throws; the content is
        /// discarded. A missing file is not an error, so a fresh install passes this probe.
        /// </summary>
        private void TestApplicationIsComplete()
        {
            FileInfo fileinfo;

            fileinfo = new FileInfo(HostingEnvironment.MapPath("~/connectionStrings.config"));
            if (fileinfo.Exists)
            {
                System.IO.File.ReadAllText(fileinfo.FullName);
            }

        }

        /// <summary>
        /// Proves read access by reading the English help page as UTF-8 and discarding the text. If
        /// the file is absent nothing is read and the probe passes.
        /// </summary>
        private void TestApplicationRightReadHelp()
        {
            FileInfo fileinfo;

            fileinfo = new FileInfo(HostingEnvironment.MapPath("~/Views/HelpManual/help.en.html"));
            if (fileinfo.Exists)
            {
                System.IO.File.ReadAllText(fileinfo.FullName, Encoding.UTF8);
            }
        }

        /// <summary>
        /// Creates App_Data only when it is absent, so running Index again on an installed site
        /// leaves the existing folder alone.
        /// </summary>
        private void TestApplicationCreateAppData()
        {
            DirectoryInfo directoryinfo;

            directoryinfo = new DirectoryInfo(HostingEnvironment.MapPath("~/App_Data"));
            if (!directoryinfo.Exists)
            {
                directoryinfo.Create();
            }
        }

        /// <summary>
        /// Proves create, write and delete rights in App_Data in one pass. A failure at any of the
        /// three calls throws, and Index reports it as a missing Modify permission.
        /// </summary>
        private void TestApplicationWriteAppData()
        {
            FileInfo fileinfo;

            fileinfo = new FileInfo(HostingEnvironment.MapPath("~/App_Data/test-write.txt"));
            System.IO.File.WriteAllText(fileinfo.FullName, "Installation - testing write rights.");
            // Deleting the probe file also tests delete rights and leaves App_Data as it was.
            fileinfo.Delete();
        }

        /// <summary>
        /// Tests modify rights on connectionStrings.config itself, which Finish later overwrites.
        /// An existing file is rewritten with its own text, so its settings are kept. A missing
        /// file is created and then removed, so Finish still starts from no file.
        /// </summary>
        private void TestApplicationWriteConnectionStrings()
        {
            FileInfo fileinfo;
            string content;

            fileinfo = new FileInfo(HostingEnvironment.MapPath("~/connectionStrings.config"));
            if (fileinfo.Exists)
            {
                // overwrite with old content, not adding new line
                content = System.IO.File.ReadAllText(fileinfo.FullName);
                System.IO.File.WriteAllText(fileinfo.FullName, content);
            }
            else
            {
                // create, write and delete one line
                content = "TestApplicationWriteConnectionStrings";
                System.IO.File.WriteAllText(fileinfo.FullName, content);
                fileinfo.Delete();
            }
        }
        #endregion

        #region SqlServer
        /// <summary>
        /// Pre-fills the form from any SqlServerModel already in Session, so coming back to this
        /// step shows the values entered before.
        /// </summary>
        public ActionResult SqlServer()
        {
            SqlServerModel model = new SqlServerModel();

            FillSqlServerModel(ref model);
            return View(model);
        }

        /// <summary>
        /// Username and password are only required when integrated authentication is off. They are
        /// checked by hand after the attribute validation, and ModelState is checked a second time
        /// so these added errors block the connection test.
        /// </summary>
        [HttpPost]
        public ActionResult SqlServer(SqlServerModel model)
        {
            string errors;

            if (ModelState.IsValid)
            {
                // additional validation for integrated authentication
                if (!model.IntegratedAuthentication)
                {
                    // username and password are required
                    if (string.IsNullOrEmpty(model.Username))
                    {
                        ModelState.AddModelError("Username", "Username is required.");
                    }
                    if (string.IsNullOrEmpty(model.Password))
                    {
                        ModelState.AddModelError("Password", "Password is required.");
                    }
                }

                if (ModelState.IsValid)
                {
                    // Connects to the server with no database and a 5-second timeout. A wrong
                    // server name therefore fails fast, and the out errors text goes into the
                    // message shown to the user.
                    if (InstallStuff.TestServerConnection(MakeConnectionString(model.ServerName, model.IntegratedAuthentication, model.Username, model.Password, null, false, 5) , out errors))
                    {
                        // Stored only after a successful connection. Later steps depend on this
                        // key, and Database sends the user back to Index when it is missing.
                        Session["SqlServerModel"] = model;
                        return RedirectToAction("Database");
                    }
                    else
                    {
                        model.Error = true;
                        model.ErrorMessage = string.Format("Cannot connect to server \"{0}\". Error details: {1}", model.ServerName, errors);
                    }
                }
            }

            // On failure the posted values are replaced with the stored session values when a
            // model was saved before, and Identity is refreshed for display.
            FillSqlServerModel(ref model);
            return View(model);
        }

        /// <summary>
        /// Always sets Identity to the Windows account the process runs as. It copies all four
        /// connection fields from Session only when a SqlServerModel is stored there, overwriting
        /// whatever the model held.
        /// </summary>
        private void FillSqlServerModel(ref SqlServerModel model)
        {
            model.Identity = WindowsIdentity.GetCurrent().Name;

            if (Session["SqlServerModel"] != null)
            {
                SqlServerModel stored = Session["SqlServerModel"] as SqlServerModel;
                if (stored != null)
                {
                    model.ServerName = stored.ServerName;
                    model.IntegratedAuthentication = stored.IntegratedAuthentication;
                    model.Username = stored.Username;
                    model.Password = stored.Password;
                }
            }
        }

        /// <summary>
        /// Builds a SqlClient connection string from separate parts; leaving out database or
        /// timeout drops that key entirely. When integratedAuthentication is false, username and
        /// password must not be null, because Trim is called on them.
        /// </summary>
        private string MakeConnectionString(string serverName, bool integratedAuthentication, string username, string password, string databasename, bool multipleActiveResultSets, int? connectionTimeout)
        {
            // Example: server " db01 ", integrated true, database null, MARS false, timeout 5
            // gives "server=db01;Integrated security=true;Connection Timeout=5;". With user "u"
            // and password "p" instead, the second part becomes "User Id=u;Password=p;".
            string connection = string.Format("server={0};" +
                    "{1}" +
                    "{2}" +
                    "{3}" +
                    "{4}",
                    serverName.Trim(),
                    integratedAuthentication ? "Integrated security=true;" : string.Format("User Id={0};Password={1};", username.Trim(), password.Trim()),
                    databasename != null ? string.Format("Database={0};", databasename.Trim()) : "",
                    multipleActiveResultSets ? "MultipleActiveResultSets=True;" : "",
                    connectionTimeout.HasValue ? string.Format("Connection Timeout={0};", connectionTimeout.Value) : ""
                    );

            return connection;
        }
        #endregion

        #region Database
        /// <summary>
        /// Guards the step on the SqlServerModel from the previous step. Without it the user is
        /// sent back to Index to start over.
        /// </summary>
        public ActionResult Database()
        {
            SqlServerModel sqlServerModel = Session["SqlServerModel"] as SqlServerModel;

            if (sqlServerModel == null)
            {
                return RedirectToAction("Index");
            }

            // The constructor is given true only when the stored login is exactly "sa", compared
            // with case.
            DatabaseModel model = new DatabaseModel(sqlServerModel.Username == "sa");

            FillSqlServerModel(ref model);
            return View(model);
        }

        /// <summary>
        /// Either tests an existing database or creates a new one and then connects to it. Both
        /// paths end with a create-and-drop table test on the chosen database before the model is
        /// saved and the wizard moves on.
        /// </summary>
        [HttpPost]
        public ActionResult Database(DatabaseModel model)
        {
            SqlServerModel sqlServerModel = Session["SqlServerModel"] as SqlServerModel;
            string errors;
            bool ok;

            if (sqlServerModel == null)
            {
                return RedirectToAction("Index");
            }

            // remove validation (obligatory) for the field which is not in use
            if (model.UseExistingDatabase)
            {
                // Only one of the two name fields is shown in use. Its unused partner may be
                // blank, so its required-field error is removed here or it would always make
                // ModelState invalid.
                ModelState.Remove("CreateNewDatabaseName");
            }
            else
            {
                ModelState.Remove("UseExistingDatabaseName");
            }
            if (ModelState.IsValid)
            {
                ok = false;
                string connectionString;
                if (model.UseExistingDatabase)
                {
                    // Connects to the named database with MultipleActiveResultSets on and a
                    // 5-second timeout; a failed test leaves ok false and sets the error message.
                    connectionString = MakeConnectionString(sqlServerModel.ServerName, sqlServerModel.IntegratedAuthentication, sqlServerModel.Username, sqlServerModel.Password, model.UseExistingDatabaseName, true, 5);
                    if (InstallStuff.TestDatabaseConnection(connectionString, out errors))
                    {
                        ok = true;
                    }
                    else
                    {
                        model.Error = true;
                        model.ErrorMessage = string.Format("Cannot connect to database \"{0}\" on server {1}. Error details: {2}", model.UseExistingDatabaseName, sqlServerModel.ServerName, errors);
                    }
                }
                else
                {
                    // Creating a database needs a server-level connection, so no database name is
                    // given here.
                    connectionString = MakeConnectionString(sqlServerModel.ServerName, sqlServerModel.IntegratedAuthentication, sqlServerModel.Username, sqlServerModel.Password, null, true, 5);
                    if (InstallStuff.CreateDatabase(connectionString, model.CreateNewDatabaseName, out errors))
                    {
                        // Rebuilds the connection string with the new database name. This matters
                        // because TestCreateDropTable below uses whatever connectionString was
                        // last assigned.
                        connectionString = MakeConnectionString(sqlServerModel.ServerName, sqlServerModel.IntegratedAuthentication, sqlServerModel.Username, sqlServerModel.Password, model.CreateNewDatabaseName, true, 5);
                        if (InstallStuff.TestDatabaseConnection(connectionString, out errors))
                        {
                            ok = true;
                        }
                        else
                        {
                            model.Error = true;
                            model.ErrorMessage = string.Format("Database \"{0}\" on server {1} has been created, but cannot connect to it. Error details: {2}", model.CreateNewDatabaseName, sqlServerModel.ServerName, errors);
                        }
                    }
                    else
                    {
                        model.Error = true;
                        model.ErrorMessage = string.Format("Cannot create new database \"{0}\" on server {1}. Error details: {2}", model.CreateNewDatabaseName, sqlServerModel.ServerName, errors);
                    }
                }
                if (ok)
                {
                    // Checks that the login can create and drop a table in the chosen database. A
                    // database that connects but refuses DDL is therefore caught here, not later
                    // in the installed application.
                    if (InstallStuff.TestCreateDropTable(connectionString, out errors))
                    {
                        // Stored only after every database check passes; Finish reads it to pick
                        // the database name.
                        Session["DatabaseModel"] = model;
                        return RedirectToAction("ActiveDirectory");
                    }
                    else
                    {
                        model.Error = true;
                        model.ErrorMessage = string.Format("Cannot create and drop new table on server {0}. Error details: {1}", sqlServerModel.ServerName, errors);
                    }
                }
            }

            // Puts the server name back on the model for the view after any failure; Session was
            // already checked for SqlServerModel above.
            FillSqlServerModel(ref model);
            return View(model);
        }

        /// <summary>
        /// Assumes a SqlServerModel is in Session; both callers check that first, because a missing
        /// model here would throw on the property access.
        /// </summary>
        private void FillSqlServerModel(ref DatabaseModel model)
        {
            SqlServerModel sqlServerModel = Session["SqlServerModel"] as SqlServerModel;

            model.ServerName = sqlServerModel.ServerName;
        }
        #endregion

        #region ActiveDirectory
        /// <summary>
        /// Pre-fills from any ActiveDirectoryModel already in Session, the same way the SQL Server
        /// step does.
        /// </summary>
        public ActionResult ActiveDirectory()
        {
            ActiveDirectoryModel model = new ActiveDirectoryModel();

            FillActiveDirectoryModel(ref model);
            return View(model);
        }

        /// <summary>
        /// When Active Directory is turned off, the model is saved and the user goes straight to
        /// License with no further checks. When it is on, every field is checked and then the
        /// administrator account is looked up on the given LDAP server.
        /// </summary>
        [HttpPost]
        public ActionResult ActiveDirectory(ActiveDirectoryModel model)
        {
            bool ok = false;

            if (ModelState.IsValid)
            {
                if (model.UseActiveDirectory)
                {
                    // additional validation
                    if (string.IsNullOrEmpty(model.LdapString))
                    {
                        ModelState.AddModelError("LdapString", "LDAP string is required.");
                    }
                    else if (!model.LdapString.ToLower().StartsWith("ldap://"))
                    {
                        ModelState.AddModelError("LdapString", "LDAP string is not a valid one.");
                    }
                    if (string.IsNullOrEmpty(model.Username))
                    {
                        ModelState.AddModelError("Username", "Username is required.");
                    }
                    if (string.IsNullOrEmpty(model.Password))
                    {
                        ModelState.AddModelError("Password", "Password is required.");
                    }
                    if (string.IsNullOrEmpty(model.AdministratorUsername))
                    {
                        ModelState.AddModelError("AdministratorUsername", "User name from Active Directory for Requestor Administrator account is required.");
                    }
                    else if(!Regex.IsMatch(model.AdministratorUsername, @".+\\.+"))
                    {
                        ModelState.AddModelError("AdministratorUsername", "User name must include domain, so please type domain\\username.");
                    }
                }
                else 
                {
                    Session["ActiveDirectoryModel"] = model;
                    return RedirectToAction("License");
                }

                if (ModelState.IsValid)
                {
                    // logon on AD server
                    try
                    {
                        // Binds with the entered service account. A bad path or rejected
                        // credentials throw, which the catch below reports as a connection
                        // failure, not as "user not found".
                        using (var entry = new DirectoryEntry(model.LdapString, model.Username, model.Password))
                        {
                            using (var searcher = new DirectorySearcher(entry))
                            {
                                searcher.SearchScope = SearchScope.Subtree;
                                // Takes the second backslash-separated part, so "CORP\jdoe"
                                // searches for "jdoe"; with "A\B\C" only "B" is used.
                                string adUsername = model.AdministratorUsername.Split('\\')[1];
                                // The name is escaped before it goes into the filter, so
                                // characters such as * or ( in the typed name are matched as
                                // literal text.
                                searcher.Filter = "SAMAccountName=" + EscapeLdapFilterValue(adUsername);

                                // search user from AD
                                if (searcher.FindOne() == null)
                                {
                                    // The bind worked but no entry under the LDAP path has that
                                    // account name.
                                    model.Error = true;
                                    model.ErrorMessage = string.Format("The AD username \"{0}\" cannot be found.", model.AdministratorUsername);
                                }
                                else
                                {
                                    ok = true;
                                }
                                entry.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        model.Error = true;
                        model.ErrorMessage = string.Format("Cannot connect to active directory server \"{0}\". Error details: {1}", model.LdapString, ex.Message);
                    }

                    if (ok)
                    {
                        // Saved only after the account is found; Finish later reads LdapString,
                        // the credentials and AdministratorUsername from this session entry.
                        Session["ActiveDirectoryModel"] = model;
                        return RedirectToAction("License");
                    }
                }
            }

            FillActiveDirectoryModel(ref model);
            return View(model);
        }

        /// <summary>
        /// Replaces the LDAP filter special characters backslash, *, (, ) and NUL with a backslash
        /// and their two-digit hex code, and copies every other character unchanged. Example:
        /// "j(x)*" becomes "j\28x\29\2a".
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Always refreshes Identity. All five AD fields are taken from Session when a stored model
        /// exists, so the posted values are replaced by the stored ones when the form is shown
        /// again.
        /// </summary>
        private void FillActiveDirectoryModel(ref ActiveDirectoryModel model)
        {
            model.Identity = WindowsIdentity.GetCurrent().Name;

            if (Session["ActiveDirectoryModel"] != null)
            {
                ActiveDirectoryModel stored = Session["ActiveDirectoryModel"] as ActiveDirectoryModel;
                if (stored != null)
                {
                    model.UseActiveDirectory = stored.UseActiveDirectory;
                    model.LdapString = stored.LdapString;
                    model.Username = stored.Username;
                    model.Password = stored.Password;
                    model.AdministratorUsername = stored.AdministratorUsername;
                }
            }
        }
        #endregion

        #region License
        /// <summary>
        /// Does not check Session, so this step can be opened directly; Finish is where missing
        /// earlier steps are detected.
        /// </summary>
        public ActionResult License()
        {
            LicenseModel model = new LicenseModel();            

            return View(model);
        }

        /// <summary>
        /// Saves the upload, then loads it through the license component. Only when both succeed
        /// does the wizard go to Finish; any exception from either is turned into a message on the
        /// same view.
        /// </summary>
        [HttpPost]
        public ActionResult License(LicenseModel model)
        {
            if (ModelState.IsValid)
            {
                // A missing upload and an empty file are treated the same, as no file given.
                if (model.File != null && model.File.ContentLength > 0)
                {
                    // save file
                    try
                    {
                        // Overwrites whatever file is at the license path; an upload that later
                        // fails to load stays on disk.
                        model.File.SaveAs(RequestorLicense.License.licenseFileFullname);
                    }
                    catch (Exception ex)
                    {
                        model.Error = true;
                        model.ErrorMessage = string.Format("Cannot save license file. Error details: {0}", ex.Message);
                    }

                    if (!model.Error)
                    {
                        // check license
                        try
                        {
                            // Validity is judged only by whether loading throws. The exception
                            // message is shown as the reason.
                            RequestorLicense.License.LoadLicense();
                        }
                        catch (Exception ex)
                        {
                            model.Error = true;
                            model.ErrorMessage = string.Format("The license file is not valid. Error details: {0}", ex.Message);
                        }
                        if (!model.Error)
                        {
                            return RedirectToAction("Finish");
                        }
                    }
                }
                else
                {
                    model.Error = true;
                    model.ErrorMessage = "The path to your license file is required.";
                }

            }

            return View(model);
        }
        #endregion

        #region Finish
        /// <summary>
        /// Needs all three session models before the confirm page is shown, and copies the AD
        /// choice onto the model so the view can show it.
        /// </summary>
        public ActionResult Finish()
        {
            FinishModel model = new FinishModel();

            try
            {
                SqlServerModel sqlServerModel = Session["SqlServerModel"] as SqlServerModel;
                DatabaseModel databaseModel = Session["DatabaseModel"] as DatabaseModel;
                ActiveDirectoryModel activeDirectoryModel = Session["ActiveDirectoryModel"] as ActiveDirectoryModel;

                if (sqlServerModel == null || databaseModel == null || activeDirectoryModel == null)
                {
                    // Thrown so the catch below turns a missing step, usually an expired session,
                    // into the shared error message.
                    throw new Exception("Timeout — please repeat all steps again.");
                }

                model.UseActiveDirectory = activeDirectoryModel.UseActiveDirectory;
            }
            catch (Exception ex)
            {
                model.Error = true;
                model.ErrorMessage = string.Format("Error occurred: {0}", ex.Message);
            }

            return View(model);
        }

        /// <summary>
        /// Writes the configuration in a fixed order: connection strings, then authentication
        /// settings, then the saved RequestorConfig. Only a successful Save leads on to the
        /// administration welcome page; any exception is shown on this view.
        /// </summary>
        [HttpPost]
        public ActionResult Finish(FinishModel model)
        {
            try
            {
                SqlServerModel sqlServerModel = Session["SqlServerModel"] as SqlServerModel;
                DatabaseModel databaseModel = Session["DatabaseModel"] as DatabaseModel;
                ActiveDirectoryModel activeDirectoryModel = Session["ActiveDirectoryModel"] as ActiveDirectoryModel;

                if (sqlServerModel == null || databaseModel == null)
                {
                    throw new Exception("Timeout — please repeat all steps again.");
                }

                // Uses the existing or new database name as chosen in the Database step. There is
                // no connection timeout, so the SqlClient default applies, and
                // MultipleActiveResultSets is on.
                string connectionString = MakeConnectionString(sqlServerModel.ServerName, sqlServerModel.IntegratedAuthentication, sqlServerModel.Username, sqlServerModel.Password, databaseModel.UseExistingDatabase ? databaseModel.UseExistingDatabaseName : databaseModel.CreateNewDatabaseName, true, null);
                string adConnectionString = activeDirectoryModel.LdapString;

                // Write connection strings to connectionStrings.config
                FileInfo fileinfo;
                string connectionStrings;

                fileinfo = new FileInfo(HostingEnvironment.MapPath("~/connectionStrings.config"));
                connectionStrings =
                      @"<?xml version=""1.0""?>" + Environment.NewLine +
                      @"<!--" + Environment.NewLine +
                      @"  Connection strings." + Environment.NewLine +
                      @"-->" + Environment.NewLine +
                      @"<connectionStrings>" + Environment.NewLine +
                      @"  <add name=""Requestor.Infrastructure.Repository.EF.RequestorDBContext""" + Environment.NewLine +
                      @"       connectionString=""%CONNECTIONSTRING%""" + Environment.NewLine +
                      @"       providerName=""System.Data.SqlClient""" + Environment.NewLine +
                      @"       />" + Environment.NewLine +
                      @"</connectionStrings>";
                // The connection string is XML-escaped because it sits inside an attribute value;
                // for example a password "a&b" is written as "a&amp;b". The file is overwritten,
                // not merged.
                System.IO.File.WriteAllText(fileinfo.FullName, connectionStrings.Replace("%CONNECTIONSTRING%", System.Security.SecurityElement.Escape(connectionString)).Replace("%ADCONNECTIONSTRING%", adConnectionString));

                // Write authentication config with autogenerated cookie name
                fileinfo = new FileInfo(HostingEnvironment.MapPath("~/authentication.config"));
                string authenticationConfig =
                      @"<?xml version=""1.0""?>" + Environment.NewLine +
                      @"<!--" + Environment.NewLine +
                      @"  Authentication settings." + Environment.NewLine +
                      @"-->" + Environment.NewLine +
                      @"<authentication mode=""Forms"">" + Environment.NewLine +
                      @"  <forms requireSSL=""false"" name=""%REQUESTORAUTHCOOKIE%"" timeout=""527040"" loginUrl=""~/LogOn"" defaultUrl=""~/Desktop/Index"">" + Environment.NewLine +
                      @"  </forms>" + Environment.NewLine +
                      @"</authentication>";
                string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
                var random = new Random();
                // Draws 4 letters, each picked at random from the 26 capitals, so the cookie name
                // comes out like "RequestorAuthQKZD".
                var result = new string(Enumerable.Repeat(chars, 4).Select(s => s[random.Next(s.Length)]).ToArray());
                // A new random suffix is made on every run of this action, so finishing the wizard
                // again changes the cookie name, and cookies issued under the old name no longer
                // match it.
                System.IO.File.WriteAllText(fileinfo.FullName, authenticationConfig.Replace("%REQUESTORAUTHCOOKIE%", "RequestorAuth" + result));

                RequestorConfig config = new RequestorConfig
                {
                    BaseUrl = "http://requestor.yourcompany.com",
                    EmailFromAddress = "noreply@yourcompany.com",
                    EmailFromFriendlyName = "Requestor"
                };

                // save authentification modules to technical settings
                config.AuthentificationModules.Sql.Active = true;
                if (activeDirectoryModel.UseActiveDirectory)
                {
                    // Split on the backslash, "CORP\jdoe" gives domain "CORP". The AD step already
                    // required a backslash in this name.
                    string[] userParts = activeDirectoryModel.AdministratorUsername.Split('\\');
                    string domain = userParts[0];

                    config.ActiveDirectoryRequestorAdminUsername = activeDirectoryModel.AdministratorUsername;
                    config.AuthentificationModules.ActiveDirectoryLdap.Active = activeDirectoryModel.UseActiveDirectory;
                    config.AuthentificationModules.ActiveDirectoryLdap.DomainControllers = new List<DomainController>()
                    {
                        new DomainController()
                        {
                            // Exactly one domain controller entry is saved, holding the LDAP
                            // string and service account checked in the AD step.
                            LDAPConnectionString = activeDirectoryModel.LdapString,
                            LDAPUserName = activeDirectoryModel.Username,
                            LDAPPassword = activeDirectoryModel.Password,
                            LDAPDomain = domain
                        }
                    };
                }

                // save technical settings
                if (config.Save(true))
                {
                    // TEST CONFIG
                    Install.CheckWebConfig();
                    return RedirectToAction("Welcome", "Administration");
                }
                else
                {
                    // Reached when Save returns false. The two .config files written above have
                    // already been overwritten.
                    model.Error = true;
                    model.ErrorMessage = "Error occurred: Cannot save Requestor Configuration file.";
                }
            }
            catch (Exception ex)
            {
                model.Error = true;
                model.ErrorMessage = string.Format("Error occurred: {0}", ex.Message);
            }

            return View(model);
        }
        #endregion
    }
}
