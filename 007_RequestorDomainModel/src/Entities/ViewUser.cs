/*
 * Per-user settings for one view: an ordering Index, a favourite flag and RulesVisibility. The
 * composite key (UserProviderKey, ViewId) allows exactly one row per user per view.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ViewUser : EntityBase
    {
        [Key, Column(Order = 0, TypeName = "varchar")]
        [MaxLength(184)]
        public string UserProviderKey { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("View")]
        public int ViewId { get; set; }

        public virtual View View { get; set; }

        public int Index { get; set; }

        public bool Favorite { get; set; }

        public bool RulesVisibility { get; set; }
    }
}
