namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// Kind of an approving object offered in the approval form: the form's values read
    /// "kind:value", SpecialObjectValue with a member of ApprovalItemApprovingObjectSpecialValueEnum.
    /// </summary>
    public enum ApprovalItemApprovingObjectEnum
    {
        SpecialObjectValue = 1
    }
}
