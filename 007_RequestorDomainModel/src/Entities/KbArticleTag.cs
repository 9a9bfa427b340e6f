/*
 * Defines a knowledge base tag with a name, display colors and its articles. A unique index on
 * NameLower stops two tags with the same stored lower-case name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class KbArticleTag : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        [MaxLength(120)]
        public string Name { get; set; }
        /// <summary>
        /// Nothing in this class derives NameLower from Name, so the code that saves a tag must set
        /// it. For example, Name "VPN" should give NameLower "vpn".
        /// </summary>
        [Required]
        [Index(IsUnique = true)]
        [MaxLength(120)]
        public string NameLower { get; set; }
        [MaxLength(32)]
        public string TextColor { get; set; }
        [MaxLength(32)]
        public string BackgroundColor { get; set; }

        public virtual ICollection<KbArticle> Articles { get; set; }
    }
}
