namespace Requestor.Domain.Enumerations
{
    /// <summary>
    /// Time-valued condition fields of the old automations (table AutomationConditions, column
    /// AutomationField), which ConvertAutomationsToAutomationEvents turned into ticket conditions:
    /// 10 TimeSpanSinceUpdate, 11 TimeSpanTillDeadLine, 13 TimeSpanSinceSolved, 14
    /// TimeSpanWithoutSolver. Only migrations use it.
    /// </summary>
    public enum AutomationField
    {
        Latency = 10,
        SolutionTime = 11,
        Duration = 13,
        Waiting = 14
    }
}
