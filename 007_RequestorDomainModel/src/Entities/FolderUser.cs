/*
 * Links a user key to a folder. The pair is the primary key, so each user is listed once per
 * folder.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class FolderUser : EntityBase
    {
        [Key()]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// Column Order 1 puts the folder id after the user key in the composite key.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(Folder))]
        public int FolderId { get; set; }

        public virtual Folder Folder { get; set; }
    }
}
