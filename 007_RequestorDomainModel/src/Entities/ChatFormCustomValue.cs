/*
 * Stores one guest answer to a custom form field, linking the field definition to the form of a
 * session.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatFormCustomValue : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(ChatProfileCustomFormField))]
        public int ChatProfileCustomFormFieldId { get; set; }
        public virtual ChatProfileCustomFormField ChatProfileCustomFormField { get; set; }

        /// <summary>
        /// The answer sits in StringValue or BoolValue, and Type holds the field kind next to it,
        /// using the same enumeration as the field definition.
        /// </summary>
        public string StringValue { get; set; }
        public bool? BoolValue { get; set; }

        public ChatProfileCustomFormFieldType Type { get; set; }

        [ForeignKey(nameof(ChatForm))]
        [Column(TypeName = "varchar")]
        [MaxLength(50)]
        public string ChatFormId { get; set; }
        public virtual ChatForm ChatForm { get; set; }
    }
}
