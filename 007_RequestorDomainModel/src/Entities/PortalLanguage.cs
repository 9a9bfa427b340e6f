using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Languages supported for one portal. This way you may not want Arabic to your Ukrainian but want Russian (in Ukraine it is possible, in truth).
  /// 
  /// This is useful for portal mechanism for SEO. It is created not to cover all languages on the WEB (and must not be listed
  /// in sitemaps).
  /// 
  /// NOTE: portal always have English.
  ///  </summary>
  public class PortalLanguage : EntityBase
  {
    /// <summary>
    /// The primary key (portal).
    /// </summary>
    [Key]
    [Column(Order = 0)]
    [ForeignKey("Portal")]
    public int PortalId { get; set; }
    /// <summary>
    /// Instance of Portal represented by PortalId.
    /// </summary>
    public virtual Portal Portal { get; set; }

    /// <summary>
    /// The primary key (language).
    /// </summary>
    [Key]
    [Column(Order = 1)]
    public LanguageEnum Language { get; set; }
  }
}
