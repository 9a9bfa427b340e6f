using System.IO;

namespace RequestorWebMVC.Models
{
    /// <summary>The log files (*.log) in App_Data that the administrator can open.</summary>
    public class LogsModel
    {
        public FileInfo[] LogFiles { get; set; }
    }
}
