namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Space consists of listed portal items by defined order.
  /// 
  /// This space enables visitor to manage (search, sort, search by category, filter,...) and click it.
  /// 
  /// E.g. This space is useful for any other main content of the given space that can be managed.
  /// </summary>
  public class PortalSpacePortalItem : PortalSpaceItem
  {
  }
}
