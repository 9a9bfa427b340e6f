using System.Collections.Generic;
using System.ServiceModel.Syndication;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// News shown beside the log-on form (Account/_LogOnRss): the newest items of the updates feed.
    /// </summary>
    public class LogOnRssModel
    {
        public LogOnRssModel()
        {
            Rss = new List<SyndicationItem>();
        }

        public List<SyndicationItem> Rss { get; set; }
    }
}
