/*
 * Holds the knowledge-base homepage text and flags for showing the top, last-updated and
 * recommended article lists.
 */
namespace RequestorWebMVC.Models
{
    public class KnowledgebaseSettings
    {
        public string HomepageText { get; set; }
        public bool ShowTop10Articles { get; set; }
        public bool ShowTop10LastUpdatedArticles { get; set; }
        public bool ShowRecommended { get; set; }
    }
}
