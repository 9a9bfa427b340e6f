namespace Requestor.Application.Core.Call
{
    /// <summary>
    /// An operator's membership in a switchboard queue: whether the operator is logged in to the
    /// queue and whether the queue is paused for them.
    /// </summary>
    public class QueueRelation
    {
        public string Name { get; set; }
        public bool IsLogged { get; set; }
        public bool IsPaused { get; set; }
    }
}
