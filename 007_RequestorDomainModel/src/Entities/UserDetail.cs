/*
 * Profile data for one user, keyed by the varchar(184) UserProviderKey used across the other
 * entities. It holds names, photo data, language and time zone preferences, contact handles, notes
 * and creation details, and email and web notification preferences hang off it as child
 * collections. Language and TimeZone are typed wrappers: the database columns are LanguageValue
 * and TimeZoneValue, and the wrappers convert on every get and set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class UserDetail : EntityBase
    {
        [Key]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        [Display(Name = "Firstname", ResourceType = typeof(Localization))]
        [MaxLength(50)]
        [Index]
        public string FirstName { get; set; }

        [Display(Name = "Lastname", ResourceType = typeof(Localization))]
        [MaxLength(50)]
        [Index]
        public string LastName { get; set; }

        [Display(Name = "Middlename", ResourceType = typeof(Localization))]
        [MaxLength(50)]
        [Index]
        public string MiddleName { get; set; }

        /// <summary>
        /// PhotoJpeg has no length cap, while PhotoHashAD is limited to 20 bytes and PhotoUrlHash
        /// to 10 characters.
        /// </summary>
        public byte[] PhotoJpeg { get; set; }

        [MaxLength(20)]
        public byte[] PhotoHashAD { get; set; }

        [MaxLength(10)]
        public string PhotoUrlHash { get; set; }

        public int LanguageValue { get; set; }
        /// <summary>
        /// Casts both ways with no check, so a stored integer that matches no LanguageEnum member
        /// comes back as that raw number, e.g. 99 reads as (LanguageEnum)99.
        /// </summary>
        public LanguageEnum Language { get => (LanguageEnum) LanguageValue; set => LanguageValue = (int) value; }

        [MaxLength(256)]
        public string TimeZoneValue { get; set; }

        [Display(Name = "TimeZone", ResourceType = typeof(Localization))]
        [NotMapped]
        public TimeZoneInfo TimeZone
        {
            // A null TimeZoneValue falls back to the server's local zone; a non-null id unknown on
            // the host makes FindSystemTimeZoneById throw TimeZoneNotFoundException, so stored ids
            // must be valid on the machine reading them.
            get => TimeZoneValue == null ? TimeZoneInfo.Local : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneValue);
            // Stores only the zone id; assigning null throws NullReferenceException on value.Id,
            // so clearing the zone back to null goes through TimeZoneValue.
            set => TimeZoneValue = value.Id;
        }

        [Display(Name = "NoteBesideName", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string NoteBesideName { get; set; }

        [Display(Name = "DisplayName", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string DisplayName { get; set; }

        [Display(Name = "SkypeName", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string SkypeName { get; set; }

        [Display(Name = "FacebookUrl", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string FacebookUrl { get; set; }

        [Display(Name = "TwitterUrl", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string TwitterUrl { get; set; }

        [Display(Name = "ICQnumber", ResourceType = typeof(Localization))]
        [MaxLength(256)]
        public string IcqNumber { get; set; }

        [Display(Name = "AdditionalInformation", ResourceType = typeof(Localization))]
        public string AdditionalInformation { get; set; }

        [Display(Name = "AdminNote", ResourceType = typeof(Localization))]
        public string AdminNote { get; set; }

        [Display(Name = "OperatorNote", ResourceType = typeof(Localization))]
        public string OperatorNote { get; set; }

        public virtual ICollection<UserEmailNotification> UserEmailNotifications { get; set; }

        public virtual ICollection<UserWebNotification> UserWebNotifications { get; set; }

        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string CreatedByUserProviderKey { get; set; }

        /// <summary>
        /// Nullable, as is PhotoLastUpdatedUtc, so rows can exist without these times;
        /// CreatedByUserProviderKey likewise has no Required attribute.
        /// </summary>
        public DateTime? CreatedDateUtc { get; set; }

        public DateTime? PhotoLastUpdatedUtc { get; set; }

        public SexEnum? Sex { get; set; }

        [MaxLength(256)]
        public string Company { get; set; }

        [MaxLength(256)]
        public string Country { get; set; }

        public MibedorStatusEnum? MibedorStatus { get; set; }

        public MibedorPositionEnum? MibedorPosition { get; set; }

        public virtual User User { get; set; }
    }
}
