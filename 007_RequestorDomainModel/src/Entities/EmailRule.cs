/*
 * Defines an email processing rule with its conditions, the service mailboxes it applies to,
 * action flags, reply text and a log of entries. Forward addresses are kept in one
 * semicolon-joined column. The unmapped ForwardEmailList property converts between that string and
 * a list in both directions.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Requestor.Domain.Model.Entities
{
    public class EmailRule : EntityBase
    {
        [Key]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        public bool Disable { get; set; }
        /// <summary>
        /// Index and StopProcessingOtherRules are stored values only; the order in which rules run
        /// is decided by the code that reads them.
        /// </summary>
        public int Index { get; set; }
        public bool StopProcessingOtherRules { get; set; }
        public bool ActionIgnoreEmail { get; set; }
        public bool ActionIgnoreEmailAndReject { get; set; }
        public bool ActionForward { get; set; }
        public bool ActionReply { get; set; }
        public string ReplySubject { get; set; }
        public string ReplyText { get; set; }
        public string ForwardEmails { get; set; } // separated by ";"

        public virtual ICollection<EmailRuleCondition> Conditions { get; set; }
        public virtual ICollection<ServiceMailbox> ServiceMailboxes { get; set; }
        public virtual ICollection<EmailRuleLog> EmailRuleLogs { get; set; }

        /// <summary>
        /// NotMapped keeps EF from creating a column for this property. Each get builds a new list,
        /// so adding to the returned list leaves ForwardEmails unchanged, and the list must be
        /// assigned back.
        /// </summary>
        [NotMapped]
        public List<string> ForwardEmailList
        {
            set
            {
                if (value != null)
                {
                    IEnumerable<string> valueFiltered = value.Where(x => !string.IsNullOrEmpty(x));
                    this.ForwardEmails = valueFiltered.Count() > 0 ? string.Join(";", valueFiltered) : null;
                }
                else
                {
                    this.ForwardEmails = null;
                }
            }
            get
            {
                if (string.IsNullOrEmpty(this.ForwardEmails))
                {
                    return null; 
                }
                else
                {
                    return this.ForwardEmails.Split(new string[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
                }
            }
        }
    }
}
