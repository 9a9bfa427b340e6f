/*
 * Maps a client instance to a table whose primary key is a string identifier combined with a
 * platform value, so the same identifier can appear once for each platform. Push notification rows
 * and notification type rows refer back to it through that two-part key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Attributes;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Domain.Model.Entities
{
    public class ClientInstance : EntityBase
    {
        /// <summary>
        /// Column Order 0 puts Id first in the composite key. The dependent entities list their
        /// foreign key columns in the same order, Id then Platform, so reordering here means
        /// reordering there too.
        /// </summary>
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(256)]
        [CaseSensitive]
        public string Id { get; set; }
        [Key]
        [Column(Order = 1)]
        public ClientInstancePlatformEnum Platform { get; set; }
        /// <summary>
        /// It is indexed but not Required, so lookups by user key use the index and the column
        /// accepts null.
        /// </summary>
        [Column(TypeName ="varchar")]
        [MaxLength(184)]
        [Index]
        public string UserProviderKey { get; set; } // a value can be missing (API)
        [MaxLength(256)]
        public string Name { get; set; }
        public LanguageEnum NotificationLanguage { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so it is always stored and defaults to
        /// DateTime.MinValue if never set.
        /// </summary>
        public DateTime LastActivityUtc { get; set; }
        [MaxLength(45)]
        public string Ip { get; set; } // max 45 chars for IPv6

        public virtual ICollection<ClientInstancePushNotification> ClientInstancePushNotifications { get; set; }
        public virtual ICollection<ClientInstancePushNotificationType> ClientInstancePushNotificationTypes { get; set; }
    }
}
