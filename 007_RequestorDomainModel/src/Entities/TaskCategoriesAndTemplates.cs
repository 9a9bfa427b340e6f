/*
 * Entity Framework entities for task categories and task templates. A TaskCategory is owned by a
 * user key and can be shared with operator groups or listed users. Per-user settings hold each
 * user's position for a category. TaskTemplate rows are grouped into a TaskTemplateSet, which can
 * be tied to services, ticket types and ticket states, and which the Task rows created from it
 * point back to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Only Name is required. The owner key, color and share type may all be empty, and Color is
    /// limited by AppLimit.MaxColorLength.
    /// </summary>
    public class TaskCategory : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [MaxLength(256)]
        [Required]
        public string Name { get; set; }

        [Column(TypeName = "varchar")]
        [MaxLength(AppLimit.MaxAdUserNameOrSidLength)] // working with email addresses
        public string UserProviderKey { get; set; }

        public bool Share { get; set; }

        [MaxLength(AppLimit.MaxColorLength)]
        public string Color { get; set; }

        public Enumerations.TaskCategoryShareTypeEnum? ShareType { get; set; }

        #region NavigationProperties
        
        public virtual ICollection<TaskCategoryUserSettings> TaskCategoryUserSettings { get; set; }

        public virtual ICollection<OperatorGroup> OperatorGroups { get; set; }
        
        public virtual ICollection<TaskCategoryUser> TaskCategoryUsers { get; set; }

        public virtual ICollection<Task> Tasks { get; set; }
        #endregion
    }

    /// <summary>
    /// The key (UserProviderKey, TaskCategoryId) allows one row per user per category. Only
    /// TaskCategoryId carries a ForeignKey attribute; the user key does not.
    /// </summary>
    public class TaskCategoryUser : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(AppLimit.MaxAdUserNameOrSidLength)] // working with email addresses
        public string UserProviderKey { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("TaskCategory")]
        public int TaskCategoryId { get; set; }

        public virtual TaskCategory TaskCategory { get; set; }
    }

    /// <summary>
    /// The same two-part key as TaskCategoryUser, plus an Index, so each user stores one position
    /// per category.
    /// </summary>
    public class TaskCategoryUserSettings : EntityBase
    {
        [Key]
        [Column(Order = 0, TypeName = "varchar")]
        [MaxLength(AppLimit.MaxAdUserNameOrSidLength)] // working with email addresses
        public string UserProviderKey { get; set; }
        
        [Key]
        [Column(Order = 1)]
        [ForeignKey("TaskCategory")]
        public int TaskCategoryId { get; set; }

        public virtual TaskCategory TaskCategory { get; set; }

        public int Index { get; set; }
    }

    /// <summary>
    /// Each party is described by a pair: a nullable special-value enum and an indexed varchar key.
    /// Either or both may be set, and the model does not say which one wins.
    /// </summary>
    public class TaskTemplate : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [MaxLength(256)]
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// CategoryId is nullable, so a template need not carry a category.
        /// </summary>
        [ForeignKey("Category")]
        public int? CategoryId { get; set; }
        public virtual TaskCategory Category { get; set; }

        public string Description { get; set; }

        public Enumerations.TicketActionSpecialValueEnum? UserSpecialValue { get; set; }

        [MaxLength(AppLimit.MaxAdUserNameOrSidLength)] // working with email addresses
        [Column(TypeName = "varchar")]
        [Index]
        public string UserProviderKey { get; set; }

        public Enumerations.TicketActionSpecialValueEnum? AssignedSpecialValue { get; set; }

        [MaxLength(AppLimit.MaxAdUserNameOrSidLength)] // working with email addresses
        [Column(TypeName = "varchar")]
        [Index]
        public string AssignedTo { get; set; }

        /// <summary>
        /// NumberOfDays is nullable, so a template may leave it unset.
        /// </summary>
        public int? NumberOfDays { get; set; }

        public Enumerations.TaskPriorityEnum TaskPriority { get; set; }

        /// <summary>
        /// TaskTemplateSetId is a non-nullable int, so every template belongs to exactly one set.
        /// </summary>
        [ForeignKey("TaskTemplateSet")]
        public int TaskTemplateSetId { get; set; }

        public virtual TaskTemplateSet TaskTemplateSet { get; set; }

        public int Index { get; set; }
    }

    /// <summary>
    /// A named, ordered group of task templates. TicketTasks is the inverse of
    /// Task.TaskTemplateSetId and lists the tasks that point back to this set.
    /// </summary>
    public class TaskTemplateSet : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [MaxLength(256)]
        [Required]
        public string Name { get; set; }

        public int Index { get; set; }

        #region NavigationProperties
        public virtual ICollection<Service> Services { get; set; }

        public virtual ICollection<TaskTemplateSetTicketType> TicketTypes { get; set; }

        public virtual ICollection<TaskTemplateSetTicketState> TicketStates { get; set; }

        public virtual ICollection<TaskTemplate> Tasks { get; set; }

        public virtual ICollection<Task> TicketTasks { get; set; } 
        #endregion
    }

    /// <summary>
    /// Each row carries its own Id, so the key alone does not stop the same state being listed
    /// twice for one set.
    /// </summary>
    public class TaskTemplateSetTicketState : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public Enumerations.TicketStateEnum TicketState { get; set; }

        [ForeignKey("TaskTemplateSet")]
        public int TaskTemplateSetId { get; set; }

        public virtual TaskTemplateSet TaskTemplateSet { get; set; }
    }

    /// <summary>
    /// The same pattern for ticket types: a surrogate Id plus a required set key, with no
    /// uniqueness on the (type, set) pair.
    /// </summary>
    public class TaskTemplateSetTicketType : EntityBase
    {
        [Key]
        public int Id { get; set; }

        public Enumerations.TicketTypeEnum TicketType { get; set; }
        [ForeignKey("TaskTemplateSet")]
        public int TaskTemplateSetId { get; set; }

        public virtual TaskTemplateSet TaskTemplateSet { get; set; }
    }
}
