/*
 * Entity holding one indexed varchar primary key of up to 184 characters, named UserProviderKey.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class AfterLoggingChangePassword : EntityBase
    {
        [Key]
        [MaxLength(184)]
        [Index]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }
    }
}
