using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Iframe placed on given website defined by domain name.
  /// Iframes are placed in several areas of Requestor.
  /// </summary>
  public class Iframe : EntityBase
  {
    /// <summary>
    /// Primary key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Name of iframe for admin purposes.
    /// </summary>
    [Required]
    [MaxLength(256)]
    public string Name { get; set; }

    /// <summary>
    /// Sort order in the given iframe area.
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// Address loaded into the frame. Required, so a row without a URL fails validation on save;
    /// the 2048 limit gives room for long query strings.
    /// </summary>
    [Required]
    [MaxLength(2048)]
    public string Url { get; set; }

    /// <summary>
    /// Is iframe enabled?
    /// </summary>
    public bool Active { get; set; }

    /// <summary>
    /// In which iframe area should the iframe be displayed?
    /// </summary>
    public IframeAreaEnum IframeArea { get; set; }

    /// <summary>
    /// Should the iframe loaded immediately after showing event or user clicks later?
    /// To save the iframe load to save traffic and bandwidth.
    /// </summary>
    public bool Collapsed { get; set; }

    /// <summary>
    /// Is the iframe visible only to operators/supervisors or for all users?
    /// </summary>
    public bool OperatorsOnly { get; set; }

    /// <summary>
    /// Iframe height in pixels.
    /// </summary>
    public int Height { get; set; }
  }
}
