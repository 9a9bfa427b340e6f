// Stand-in for MvcSiteMapProvider (MvcSiteMapProvider.Web.Html.Models.SiteMapNodeModel): the view model
// of one site-map node, as the helpers' display templates read it.
namespace MvcSiteMapProvider.Web.Html.Models
{
    public class SiteMapNodeModel
    {
        /// <summary>The content of the node's robots meta tag (e.g. "noindex,nofollow"); empty when none is set.</summary>
        public string MetaRobotsContent { get; set; }
    }
}
