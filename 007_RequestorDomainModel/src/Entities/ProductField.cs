using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
  /// <summary>
  /// Products are bound with extended custom fields (technical product field - ACF). ProductField displays these fields in the website according to options
  /// on product level (show / hide). 
  /// 
  /// You can customize every product field by defining:
  /// - Position of the field in the form (sorting order).
  /// - Description of the field (Field hint message).
  /// - Required or not field indicator.
  /// - Enable this field for forms with small number of fields.
  /// 
  /// E.g.: "E-mail of internet provider" may help user to report domain to the ISP's abuse department 
  /// </summary>
  public class ProductField
  {
    /// <summary>
    /// Primary Key. Identity.
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Product instance.
    /// </summary>
    [ForeignKey("Product")]
    public int ProductId { get; set; }
    /// <summary>
    /// Product instance.
    /// </summary>
    public Product Product { get; set; }

    /// <summary>
    /// Type of the technical product field - ACF (for instance combobox.).
    /// </summary>
    public ProductFieldTypeEnum FieldType { get; set; }

    /// <summary>
    /// If user wants to display technical product field as Extended Custom Field, then user fills the value by this data type.
    /// This value is set only if FieldType = ProductFieldTypeEnum.CustomField.
    /// </summary>
    public CustomFieldTypeEnum? CustomFieldType { get; set; }

    /// <summary>
    /// Position of field in the form.
    /// </summary>
    public int Index { get; set; }

    /// <summary>
    /// Overriden name of Extended Custom Field. By default name is set by set up in ExtendedCustomField entity.
    /// This value is set only if FieldType = ProductFieldTypeEnum.CustomField.
    /// </summary>
    [MaxLength(256)]
    public string CustomFieldTitle { get; set; }

    /// <summary>
    /// Can this technical product field be shown in quick "show" product field list? Size of the list is limited by 3 fields.
    /// </summary>
    public bool ShowInSelect { get; set; }

    /// <summary>
    /// Do not show this field in tickets at all.
    /// </summary>
    public bool DoNotShowInTicket { get; set; }

    /// <summary>
    /// Template validation display "required" sign near the label of the technical product field (ACF).
    /// </summary>
    public bool Required { get; set; }

    /// <summary>
    /// Hint message for the technical product field (ACF). Description of the field.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Hint text with little, short information about the technical product field (ACF).
    /// </summary>
    [MaxLength(256)]
    public string HintText { get; set; }

    /// <summary>
    /// This fied having drop down list only, can be blank if false.
    /// </summary>
    public bool PleaseSelect { get; set; }
    /// <summary>
    /// The minimum length of the user input. Use for simple output only.
    /// This value is set only if FieldType = ProductFieldTypeEnum.CustomField.
    /// </summary>
    public int? MinLength { get; set; }
    /// <summary>
    /// The maximum length of the user input. Use for simple output only.
    /// This value is set only if FieldType = ProductFieldTypeEnum.CustomField.
    /// </summary>
    public int? MaxLength { get; set; }

    /// <summary>
    /// When it is combobox type the comboboxitems are related in this navigation property.
    /// </summary>
    public virtual ICollection<ProductFieldItem> ProductFieldItems { get; private set; }
    /// <summary>
    /// Filled values saved to ticket. 
    /// </summary>
    public virtual ICollection<ProductFieldData> ProductFieldData { get; private set; }

    /// <summary>
    /// Constructor for intilization and complete relation.
    /// </summary>
    public ProductField()
    {
      // Combobox options hang off this set; it stays empty for field types without options, and
      // code reading it gets an empty list instead of null on a new field.
      ProductFieldItems = new HashSet<ProductFieldItem>();
      // Values filled into tickets for this field; the set is created empty so a new field has no
      // data and never throws when counted before its first save.
      ProductFieldData = new HashSet<ProductFieldData>();
    }
  }
}
