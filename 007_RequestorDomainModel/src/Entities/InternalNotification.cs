/*
 * Stores an internal notification with a title, text, a UTC start time, an optional end time, a
 * share mode and a login-page flag. It also holds the operator groups, internal groups, customers
 * and users it targets.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Requestor.Domain.Model.Entities
{
    public class InternalNotification : EntityBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The title is Required and limited to 150 characters.
        /// </summary>
        [Required]
        [MaxLength(150)]
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FromUTC { get; set; }
        /// <summary>
        /// This is nullable, so a notification can have no end time.
        /// </summary>
        public DateTime? ToUTC { get; set; }
        public ViewGroupShareTypeEnum ShareType { get; set; }
        public bool ShowOnLoginPage { get; set; }
        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }
        public virtual ICollection<InternalGroup> InternalGroups { get; set; }
        public virtual ICollection<Customer> Customers { get; set; }
        public virtual ICollection<InternalNotificationUser> Users { get; set; }
    }
}
