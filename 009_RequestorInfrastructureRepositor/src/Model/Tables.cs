namespace Requestor.Infrastructure.Repository.EF.Model
{
    /// <summary>
    /// Names of the database tables that migrations write into their SQL by name (as in the
    /// entities' Table attributes and the context's sets).
    /// </summary>
    public static class Tables
    {
        public const string AutomationEventActions = "AutomationEventActions";
        public const string CustomFormFieldItemsData = "CustomFormFieldItemsData";
        public const string CustomFormFieldsInData = "CustomFormFieldsInData";
    }
}
