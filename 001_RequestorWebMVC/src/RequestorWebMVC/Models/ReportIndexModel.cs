namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Page model of the reports overview.
    /// </summary>
    public class ReportIndexModel
    {
        /// <summary>
        /// Number of stored custom reports.
        /// </summary>
        public int MyReportsCount { get; set; }
    }
}
