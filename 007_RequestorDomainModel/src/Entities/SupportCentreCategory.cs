/*
 * Groups support centre articles within one area. The non-nullable SupportCentreAreaId makes every
 * category belong to an area, and the category's per-language names are kept in
 * SupportCentreCategoryResource rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class SupportCentreCategory
    {
        [Key]
        public int Id { get; set; }

        public int Index { get; set; }

        [ForeignKey("SupportCentreArea")]
        public int SupportCentreAreaId { get; set; }

        public virtual SupportCentreArea SupportCentreArea { get; set; }

        public virtual ICollection<SupportCentreCategoryResource> SupportCentreCategoryResources { get; set; }

        public virtual ICollection<SupportCentreArticle> SupportCentreArticles { get; set; }
    }
}
