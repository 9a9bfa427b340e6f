/*
 * Records one call made inside a chat session: the required session id, an indexed date, the
 * caller's key and full name, and the call length.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatCall : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [Required]
        [Column(TypeName = "varchar")]
        [ForeignKey(nameof(Session))]
        [MaxLength(50)]
        public string SessionId { get; set; }
        public virtual ChatSession Session { get; set; }

        [Index]
        public System.DateTime Date { get; set; }

        /// <summary>
        /// The caller key has no foreign key, so it is not tied to a User row, and this property is
        /// not part of any key.
        /// </summary>
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string CallerProviderKey { get; set; }

        [MaxLength(256)]
        public string CallerFullName { get; set; }

        public int CallLength { get; set; }
    }
}
