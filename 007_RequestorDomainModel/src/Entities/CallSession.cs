/*
 * Records one phone call, keyed by a varchar unique id. It holds the caller and called numbers,
 * line, ringing time, operator and linked user, plus call-detail columns such as source,
 * destination, duration, disposition, hangup cause and peer addresses. Several lookup columns are
 * indexed. Navigation collections tie the session to tickets, per-field custom values and category
 * items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class CallSession : EntityBase
    {
        /// <summary>
        /// UniqueId is the primary key that CallFieldData and CallSessionInTicket refer to, and its
        /// varchar(50) type and length must stay in line with theirs.
        /// </summary>
        [Key]
        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string UniqueId { get; set; }

        /// <summary>
        /// Indexed so that queries selecting processed or unprocessed sessions can use the index.
        /// </summary>
        [Index]
        public bool Processed { get; set; }

        [Index]
        [MaxLength(20)]
        public string From { get; set; }

        [MaxLength(20)]
        public string To { get; set; }

        [MaxLength(256)]
        public string Email { get; set; }

        [MaxLength(16)]
        [Column(TypeName = "varchar")]
        public string Line { get; set; }

        [Required]
        [Index]
        public DateTime RingingDateUtc { get; set; }

        /// <summary>
        /// OperatorKey has no foreign key, unlike UserProviderKey below, so it is not tied to a
        /// User row.
        /// </summary>
        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string OperatorKey { get; set; }

        [MaxLength(256)]
        public string OperatorFullName { get; set; }

        [Index]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        [ForeignKey(nameof(User))]
        public string UserProviderKey { get; set; }

        public virtual User User { get; set; }

        [Index]
        public DateTime? CallDate { get; set; }

        public string CLID { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string SRC { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string DST { get; set; }

        /// <summary>
        /// A non-nullable int, so a session with no duration recorded holds 0.
        /// </summary>
        public int Duration { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string Disposition { get; set; }

        public string FileName { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string Way { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string HangupCause { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string PeerIp { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string RecvIp { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string UserAgent { get; set; }

        public DateTime? Stamp { get; set; }

        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string LinkedId { get; set; }

        /// <summary>
        /// Id is an ordinary varchar column, separate from the UniqueId key, and plays no key role.
        /// </summary>
        [MaxLength(50)]
        [Column(TypeName = "varchar")]
        public string Id { get; set; }

        [MaxLength(100)]
        [Column(TypeName = "varchar")]
        public string CallId { get; set; }

        public string Note { get; set; }

        public virtual ICollection<CallSessionInTicket> CallSessionInTickets { get; set; }

        public virtual ICollection<CallFieldData> CallFieldData { get; set; }

        public virtual ICollection<CategoryItem> CategoryItems { get; set; }
    }
}
