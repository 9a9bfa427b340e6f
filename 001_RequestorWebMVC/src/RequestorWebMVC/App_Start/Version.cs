using System;
using System.IO;

namespace RequestorWebMVC.App_Start
{
    /// <summary>
    /// Version of the web application, read from its assembly: shown in the log at start and
    /// appended to script and style URLs (?ver=...) so browsers fetch them again after an update.
    /// </summary>
    public class Version
    {
        public static readonly Version _Current = new Version();

        private static readonly Lazy<DateTime> built = new Lazy<DateTime>(() =>
        {
            var location = typeof(Version).Assembly.Location;
            return string.IsNullOrEmpty(location) ? DateTime.MinValue : File.GetLastWriteTimeUtc(location);
        });

        /// <summary>
        /// The assembly version, e.g. "5.2.0.0".
        /// </summary>
        public string GetVersion()
        {
            return typeof(Version).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// When the assembly was built (the time its file was written).
        /// </summary>
        public string GetToolTip()
        {
            return string.Format("built {0:yyyy-MM-dd HH:mm} UTC", built.Value);
        }

        /// <summary>
        /// Token for the ?ver= query string: the version and the build time, so it changes with every build.
        /// </summary>
        public string VersionQueryString
        {
            get
            {
                return Uri.EscapeDataString(GetVersion() + "." + built.Value.ToString("yyyyMMddHHmm"));
            }
        }
    }
}
