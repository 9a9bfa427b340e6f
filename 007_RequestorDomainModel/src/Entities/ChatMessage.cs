using Requestor.Domain.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Messages have a composite key of (Id, SessionId), so Id only needs to be unique within one
    /// session.
    /// </summary>
    public class ChatMessage : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        public int Id { get; set; }

        /// <summary>
        /// This is the second key column; its order must stay 1 to match composite foreign keys
        /// that point here, such as LastUnspottedMessage.
        /// </summary>
        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [ForeignKey(nameof(Session))]
        [MaxLength(50)]
        public string SessionId { get; set; }
        public virtual ChatSession Session { get; set; }

        public ChatMessageType Type { get; set; }

        /// <summary>
        /// Indexed so that queries filtering or ordering by time avoid a table scan.
        /// </summary>
        [Index]
        /// <summary>
        /// Message creation time in UTC
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// In operator-to-operator message contain the first user provider key.
        /// In client-to-operator message contain operator's provider key.
        /// In operator-to-client message contain operator's provider key.
        /// In other condition contain the user provider key.
        /// </summary>
        [Column(Order = 2, TypeName = "varchar")]
        [MaxLength(184)]
        public string SenderProviderKey { get; set; }

        /// <summary>
        /// In client-to-operator message contain client full name.
        /// In operator-to-operator message contain the first user full name.
        /// In other condition contain user full name.
        /// </summary>
        [MaxLength(256)]
        public string SenderFullName { get; set; }

        /// <summary>
        /// In provide informatin message contain User ServerId
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// This field used only for operator-to-operator message contain the second user provider key.
        /// </summary>
        [Column(TypeName = "varchar")]
        [MaxLength(184)]
        public string User2ProviderKey { get; set; }

        /// <summary>
        /// This field used only for operator-to-operator message contain the second user full name.
        /// </summary>
        [MaxLength(256)]
        public string User2FullName { get; set; }
    }
}
