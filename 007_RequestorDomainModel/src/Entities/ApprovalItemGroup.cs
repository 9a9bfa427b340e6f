namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Represents a ApprovalItemGroup Type
    /// </summary>
    public class ApprovalItemGroup : ApprovalItem
    {
    }

}
