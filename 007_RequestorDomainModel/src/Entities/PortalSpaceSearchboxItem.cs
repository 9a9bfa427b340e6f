namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Search box with portal items. Twitter-style search.
  /// 
  /// E.g. This space is useful for any other main content of the given space that can be managed.
  /// </summary>
  public class PortalSpaceSearchboxItem : PortalSpaceItem
  {
  }
}
