namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Workflow push result
    /// </summary>
    public class WorkflowPushResult
    {

        /// <summary>
        /// Created Ticket Unique public reference number
        /// </summary>
        public string TicketREF { get; set; }
    }
}
