/*
 * Writes timestamped text lines to separate log files under App_Data, one per concern: errors,
 * info, debug, SMTP, e-mail download, Lucene, API, Azure, API execution and PBX events. Each
 * public method formats its message and funnels it into AddLog. AddLog appends under one
 * process-wide lock and catches any failure, so a failed write never throws into the caller.
 * Exception overloads spell out entity validation errors as property and message lines, and only
 * the general error log prefixes entries with the static version string.
 */
using Requestor.Application.Core.Call.Domain;
using Requestor.Application.Core.Config;
using System;
using System.Data.Entity.Validation;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace Requestor.Application.Core.Log
{
    public static class Logs
    {
        /// <summary>
        /// Written only into general error log entries; while unassigned it is null and prints as
        /// empty brackets.
        /// </summary>
        public static string version;

        /// <summary>
        /// These paths are worked out when the class is first used, from the hosting
        /// environment, so no active request is needed.
        /// </summary>
        private static string errorLogFile = LogFilePath("errors.log");
        private static string infoLogFile = LogFilePath("info.log");
        private static string debugLogFile = LogFilePath("debug.log");
        private static string errorEmailSmtpLogFile = LogFilePath("smtp-errors.log");
        private static string infoEmailSmtpLogFile = LogFilePath("smtp-success.log");
        private static string errorDownloadEmailLogFile = LogFilePath("download-email-errors.log");
        private static string luceneLogFile = LogFilePath("lucene.log");
        private static string apiLogFile = LogFilePath("api.log");
        private static string FENROMEXLogFile = LogFilePath("FENROMEX.log");
        private static string azureLogFile = LogFilePath("Azure.log");
        private static string APIExecutionLogFile = LogFilePath("API_Execution.log");

        /// <summary>
        /// Under Mono HostingEnvironment.MapPath answers null outside a request; the file is then
        /// taken from App_Data under the application's own folder.
        /// </summary>
        private static string LogFilePath(string fileName)
        {
            // If both MapPath and AppDomainAppPath give null, the path is null and every write to
            // that file ends in AddLog's catch.
            string appPath = HttpRuntime.AppDomainAppPath;
            return HostingEnvironment.MapPath("~/App_Data/" + fileName) ?? (appPath == null ? null : Path.Combine(appPath, "App_Data", fileName));
        }

        /// <summary>
        /// One lock for all log files, so writes from all threads are serialized even when they
        /// target different files.
        /// </summary>
        private static readonly object lockObject = new object();

        public static void AddErrorLog(Exception ex)
        {
            var error = new StringBuilder(ex.ToString());

            if (ex.InnerException != null)
            {
                error.AppendLine(ex.InnerException.ToString());

                // The text of a DbEntityValidationException does not list the failing properties,
                // so they are appended separately.
                if (ex.InnerException is DbEntityValidationException)
                {
                    error.AppendLine(EntityValidationErrors2String(ex.InnerException as DbEntityValidationException));
                }
            }

            if (ex is DbEntityValidationException)
            {
                error.AppendLine(EntityValidationErrors2String(ex as DbEntityValidationException));
            }

            AddErrorLog(error.ToString());
        }

        private static string EntityValidationErrors2String(DbEntityValidationException ex)
        {
            // Produces the exception text, a "Validation errors:" line, then one "Property -
            // message" line per failure, for example "Email - The Email field is required."
            string validationErrors = string.Format("{0}{1}Validation errors:{1}{2}", ex, Environment.NewLine,
                string.Join(Environment.NewLine,
                    ex.EntityValidationErrors.Select(e => string.Join(Environment.NewLine,
                    e.ValidationErrors.Select(v => string.Format("{0} - {1}", v.PropertyName, v.ErrorMessage))))));
            return validationErrors;
        }

        public static void AddErrorLog(string title, Exception ex)
        {
            var error = new StringBuilder();
            // The first line holds the title and message for quick scanning, followed by the full
            // exception text.
            error.AppendLine(string.Format("{0}: {1}", title, ex.Message));
            error.AppendLine(ex.ToString());
            AddErrorLog(error.ToString());
        }

        public static void AddErrorLog(string message)
        {
            AddLog(message, errorLogFile, true);
        }
        public static void AddInfoLog(string message)
        {
            AddLog(message, infoLogFile, false);
        }
        public static void AddDebugLog(string message)
        {
            AddLog(message, debugLogFile, false);
        }

        public static void AddFENROMEXLog(PbxEvent pbxEvent)
        {
            // The entry format is chosen by which fields are set: events with an id, queue events,
            // and a fallback naming only the event.
            if (pbxEvent.UniqueId != null)
            {
                AddLog($"{pbxEvent.EventName} from {pbxEvent.From} to {pbxEvent.To} ({pbxEvent.Line}); id:{pbxEvent.UniqueId}", FENROMEXLogFile, false);
            }
            else if (pbxEvent.Queue != null)
            {
                AddLog($"{pbxEvent.EventName}: {pbxEvent.Line} - {pbxEvent.Queue}", FENROMEXLogFile, false);
            }
            else
            {
                AddLog($"unknown, name: {pbxEvent.EventName}", FENROMEXLogFile, false);
            }
        }

        private static void AddLog(string message, string filename, bool addVersion = false)
        {
            try
            {
                lock (lockObject)
                {
                    // Append mode creates the file when it is missing, but the App_Data folder
                    // must already exist.
                    using (FileStream streamWriter = new FileStream(filename, FileMode.Append, FileAccess.Write))
                    {
                        using (StreamWriter streamReader = new StreamWriter(streamWriter))
                        {
                            // Fixed en-US formatting keeps the d.M.yyyy HH:mm:ss.fff timestamp
                            // independent of the request culture.
                            var cultureUs = new CultureInfo("en-US");
                            var date = DateTime.Now;
                            // With addVersion the entry reads "timestamp [version] message";
                            // otherwise argument 1 is skipped and it reads "timestamp message".
                            var logMessage = string.Format(addVersion ? "{0} [{1}] {2}" : "{0} {2}",
                                 date.ToString("d.M.yyyy HH:mm:ss.fff", cultureUs), version, message);

                            streamReader.WriteLine(logMessage);
                            // A multi-line entry is followed by a blank line so entries stay
                            // visually separated.
                            if (logMessage.Contains(Environment.NewLine))
                            {
                                streamReader.WriteLine();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are only echoed to the console, so the caller never sees an exception
                // from a write.
                Console.WriteLine("Cannot write to log file. Error: " + ex.Message);
            }
        }

        public static void AddSmtpErrorLog(Exception ex)
        {
            // A config flag suppresses SMTP error entries entirely.
            if (RequestorConfig.loadedConfig.DisableSmtpErrorLog) { }//just dont log when this was activated in config   
            else
                AddLog(ex.ToString(), errorEmailSmtpLogFile);
        }

        public static void AddDownloadEmailErrorLog(Exception ex)
        {
            // Same expansion as AddErrorLog(Exception), but written to the download error log
            // without the version prefix.
            var error = new StringBuilder(ex.ToString());

            if (ex.InnerException != null)
            {
                error.AppendLine(ex.InnerException.ToString());

                if (ex.InnerException is DbEntityValidationException)
                {
                    error.AppendLine(EntityValidationErrors2String(ex.InnerException as DbEntityValidationException));
                }
            }
            if (ex is DbEntityValidationException)
            {
                error.AppendLine(EntityValidationErrors2String(ex as DbEntityValidationException));
            }

            AddDownloadEmailErrorLog(error.ToString());
        }

        public static void AddDownloadEmailErrorLog(string message)
        {
            AddLog(message, errorDownloadEmailLogFile);
        }

        public static void AddLuceneLog(string message)
        {
            AddLog(message, luceneLogFile);
        }

        public static void AddApiLog(string ipaddress, string message)
        {
            // Entries read "ipaddress - message".
            AddLog(string.Format("{0} - {1}", ipaddress, message), apiLogFile);
        }

        public static void AddApiLog(string ipaddress, Exception ex)
        {
            AddApiLog(ipaddress, ex.ToString());
        }

        public static void AddAzureLog(string message)
        {
            AddLog(message, azureLogFile);
        }

        public static void AddAPIExecutionLog(string message)
        {
            AddLog(message, APIExecutionLogFile);
        }
    }
}
