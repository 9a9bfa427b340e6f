// Stand-in for MvcSiteMapProvider (MvcSiteMapProvider.Web.Html.Models.MetaRobotsHelperModel): the model
// of the robots meta tag's display template, holding the current site-map node.
namespace MvcSiteMapProvider.Web.Html.Models
{
    public class MetaRobotsHelperModel
    {
        /// <summary>The site-map node of the current page; null when the page is not in the site map.</summary>
        public SiteMapNodeModel CurrentNode { get; set; }
    }
}
