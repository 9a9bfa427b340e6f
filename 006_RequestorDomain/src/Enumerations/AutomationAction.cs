namespace Requestor.Domain.Enumerations
{
    /// <summary>
    /// Action kinds of the old automations (table AutomationActions, column Action). 1 (e-mail),
    /// 3 (subject prefix) and 4 (close) were carried over by ConvertAutomationsToAutomationEvents;
    /// the assignee change was not. Only migrations use it.
    /// </summary>
    public enum AutomationAction
    {
        ChangeAssignee = 2
    }
}
