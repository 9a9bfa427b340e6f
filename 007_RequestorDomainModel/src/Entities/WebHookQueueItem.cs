using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A web hook call queued by an automation event, kept with its state after it was sent.
    /// </summary>
    public class WebHookQueueItem : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(AutomationEvent))]
        public int AutomationEventId { get; set; }
        public virtual AutomationEvent AutomationEvent { get; set; }

        public DateTime CreatedUtc { get; set; }

        /// <summary>
        /// When the call was last sent; null while it has not been sent.
        /// </summary>
        [Index]
        public DateTime? LastSentUtc { get; set; }

        [Index]
        public WebHookQueueItemStateEnum State { get; set; }

        public string Url { get; set; }

        public FormMethodEnum FormMethod { get; set; }

        public ContentTypeEnum? ContentType { get; set; }

        public string Body { get; set; }

        public bool Authentication { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
