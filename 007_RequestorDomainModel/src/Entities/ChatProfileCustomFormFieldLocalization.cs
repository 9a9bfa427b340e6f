/*
 * A field's title and help text in one language, keyed by field id and a two-letter tag, so each
 * field has at most one entry per tag, which SingleOrDefaultLang relies on.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileCustomFormFieldLocalization : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(ChatProfileCustomFormField))]
        public int ChatProfileCustomFormFieldId { get; set; }
        public virtual ChatProfileCustomFormField ChatProfileCustomFormField { get; set; }

        [Key]
        [Column(Order = 1, TypeName = "varchar")]
        [MaxLength(2)]
        public string LangTag { get; set; }
        public string Title { get; set; }
        public string HelpText { get; set; }
    }
}
