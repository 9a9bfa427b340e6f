/*
 * Defines a custom field on a chat profile's form, with its kind, position and required flag, plus
 * the answers guests gave and per-language titles. The extension methods pick a field's
 * localization for a language, falling back to English.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ChatProfileCustomFormField : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(ChatProfile))]
        public int ChatProfileId { get; set; }
        public virtual ChatProfile ChatProfile { get; set; }

        public ChatProfileCustomFormFieldType Type { get; set; }
        public int Index { get; set; }
        public bool Required { get; set; }

        public virtual ICollection<ChatFormCustomValue> ChatFormCustomValues { get; set; }
        public virtual ICollection<ChatProfileCustomFormFieldLocalization> ChatProfileCustomFormFieldLocalizations { get; set; }
    }

    public static class ChatProfileCustomFormFieldExtensions
    {
        /// <summary>
        /// Looks for the exact tag first, then for the "en" entry, and returns null when neither
        /// exists. SingleOrDefault throws if the collection holds two entries with the same tag.
        /// Example: with entries for en and de, asking for fr returns the en entry.
        /// </summary>
        public static ChatProfileCustomFormFieldLocalization SingleOrDefaultLang(this ICollection<ChatProfileCustomFormFieldLocalization> collection, string langTag)
        {
            var localization = collection.SingleOrDefault(l => l.LangTag == langTag);
            if (localization == null)
            {
                localization = collection.SingleOrDefault(l => l.LangTag == "en");
            }
            return localization;
        }

        /// <summary>
        /// The same lookup; foundLangTag gets the tag of the localization returned (the fallback's
        /// when it fell back), or langTag when there is none.
        /// </summary>
        public static ChatProfileCustomFormFieldLocalization SingleOrDefaultLang(this ICollection<ChatProfileCustomFormFieldLocalization> collection, string langTag, out string foundLangTag)
        {
            var localization = collection.SingleOrDefaultLang(langTag);
            // Asking for fr with only en present sets foundLangTag to en.
            foundLangTag = localization != null ? localization.LangTag : langTag;
            return localization;
        }
    }
}
