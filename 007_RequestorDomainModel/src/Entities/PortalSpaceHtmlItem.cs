namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Place for HTML with all tags. Visitor is not able to manage it in any way on the web. Html content is fully controlled by admin
  /// and operators in Administration Web App.
  /// 
  /// E.g. This space is useful for slideshows, links, texts, etc.
  /// </summary>
  public class PortalSpaceHtmlItem: PortalSpaceItem
  {
    /// <summary>
    /// HTML content of this space.
    /// </summary>
    public string Html { get; set; }
  }
}
