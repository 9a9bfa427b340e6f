/*
 * Stores the connection settings for one outgoing mail server: host, port, an Ssl flag, optional
 * credentials, a per-minute message limit, and flags for default, system and enabled. Name and
 * Host are required.
 */
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class SmtpServer : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public bool IsDefault { get; set; }

        public bool IsSystem { get; set; }

        public bool Enable { get; set; }

        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        [Required]
        public string Host { get; set; }

        public int Port { get; set; }

        public bool Ssl { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public int MessagesMinuteLimit { get; set; }
    }
}
