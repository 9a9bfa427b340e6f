/*
 * Lists submitter box field kinds, each with an explicit value starting at one.
 */
namespace Requestor.Domain.Enumerations
{
    public enum SubmitterBoxFieldEnum
    {
        UserField = 1,
        CustomerField = 2,
        UserFullName = 3,

        CustomerGroups = 4,
        SmartUserAndEndUserUserSpecificField = 5,
        SmartUserSpecificField = 6,
    }
}
