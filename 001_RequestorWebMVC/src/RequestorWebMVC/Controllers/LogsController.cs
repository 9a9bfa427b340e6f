/*
 * Lists the .log files at the top level of App_Data and streams a chosen one back as a plain-text
 * download. Only administrators can reach it.
 */
using System;
using System.IO;
using System.Text;
using System.Web.Mvc;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Attributes;

namespace RequestorWebMVC.Controllers
{    
    [ExtendedAuthorize(Roles = "Administrator")]
    public class LogsController : Controller
    {
        public ActionResult Index()
        {
            var directoryInfo = new DirectoryInfo(HttpContext.Server.MapPath("~/App_Data/"));

            var logsModel = new LogsModel{ LogFiles = directoryInfo.GetFiles("*.log" , SearchOption.TopDirectoryOnly)};
            return View(logsModel);
        }

     

        public ActionResult Show(string id)
        {
            var logDirectory = Path.GetFullPath(HttpContext.Server.MapPath("~/App_Data/"));
            var fi = new FileInfo(HttpContext.Server.MapPath("~/App_Data/" + id));
            // The three checks together admit only an existing file that sits directly in App_Data
            // and whose extension is exactly ".log". That comparison is case-sensitive, so "x.LOG"
            // fails.
            if (IsDirectlyInDirectory(fi, logDirectory) && fi.Extension == ".log" && fi.Exists)
            {
                // The download name adds ".txt" to the id as given, so "app.log" downloads as
                // "app.log.txt".
                return  File(Encoding.UTF8.GetBytes(System.IO.File.ReadAllText(fi.FullName)), "text/plain", string.Format("{0}.txt", id));
            }
            return Content("Bad filename!");
        }

        /// <summary>
        /// Compares the file's full parent path with the directory, ignoring trailing separators
        /// and letter case. For example, App_Data\sub\x.log has the parent App_Data\sub and fails.
        /// </summary>
        private static bool IsDirectlyInDirectory(FileInfo file, string directory)
        {
            if (file.DirectoryName == null) return false;
            var separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            return string.Equals(Path.GetFullPath(file.DirectoryName).TrimEnd(separators),
                directory.TrimEnd(separators), StringComparison.OrdinalIgnoreCase);
        }
    }
}
