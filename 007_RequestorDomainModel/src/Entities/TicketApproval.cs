using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Requestor.Domain.Model.Entities
{
    public class TicketApproval : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Required: every approval belongs to exactly one ticket.
        /// </summary>
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        /// <summary>
        /// Optional, so an approval can exist on a ticket without a linked Approval definition.
        /// </summary>
        [ForeignKey("Approval")]
        public int? ApprovalId { get; set; }
        public virtual Approval Approval { get; set; }

        [Required, MaxLength(256)]
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Souvisí s integraci se službou ve smyslu schválení na začátku postupu u
        /// služeb což sdečná, že jakmile dojde k založení požadavku na části servera
        /// bude schvalování spuštěno z toho důvodu aby nedošlo v části událostí v workflow
        /// serveru ke startu postupu u požadavku, který nebyl schválen.
        /// </summary>
        public ApprovalStartWorkflowPhaseEnum StartWorkflowPhase { get; set; }

        /// <summary>
        /// Both default values for Approved property (true or null) mean, that approving
        /// process has finished.
        /// </summary>
        [Index]
        public bool Finished { get; set; }

        /// <summary>
        /// Boolean value and default setting for Approved property.
        /// </summary>
        [Index]
        public bool Approved { get; set; }


        /// <summary>
        /// ApprovedOrNotUTC stays null until the approval reaches a decision.
        /// </summary>
        public DateTime CreatedUTC { get; set; }
        public DateTime? ApprovedOrNotUTC { get; set; }

        /// <summary>
        /// Jednotlivá skupina schválení nebo uživatel, který musí řádně schválit
        /// přičemž u schválení jsou třídý zařízeny hierarchicky, tedy jednotlivé skupiny
        /// mohou obsahovat další složitější a složitější položky rekurzivně.
        /// </summary>
        public virtual ICollection<TicketApprovalItem> TicketApprovalItems { get; set; }
    }

    /// <summary>
    /// Mapování na tabulku TicketApprovalItem. Vkládá se zde typ discriminatoru na straně aplikaci.
    /// </summary>
    public abstract class TicketApprovalItem : EntityBase
    {
        /// <summary>
        /// Abstract base: the concrete item kinds share one table, and the concrete type is told
        /// apart by a discriminator set by the application.
        /// </summary>
        [Key]
        public int Id { get; set; }

        [ForeignKey("TicketApproval")]
        public int TicketApprovalId { get; set; }
        public virtual TicketApproval TicketApproval { get; set; }

        /// <summary>
        /// Interní číslo, pořadí prvků, která budou roztříděna do rekurzivních skupin.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Null means a top-level item of the approval; otherwise the item sits inside the given
        /// group, which allows nesting.
        /// </summary>
        [ForeignKey("ParentGroup")]
        public int? ParentGroupId { get; set; }
        public virtual TicketApprovalItem ParentGroup { get; set; }
    }


    /// <summary>
    /// Jedna jednotlivá skupina pro schválení rozdělená pro k danému požadavku (Ticketu). 
    /// </summary>
    public class TicketApprovalItemApproving : TicketApprovalItem
    {
        public virtual ICollection<TicketApprovalItemApprovingUser> Users { get; set; }

        /// <summary>
        /// Zvolný mód schvalování uživatelů..
        /// </summary>
        public ApprovalModeEnum ApproveMode { get; set; }

        /// <summary>
        /// Stored as a double.
        /// </summary>
        public double ApprovePercentage { get; set; }

        /// <summary>
        /// Nepovinný termín pro schválení u daného uživatele
        /// </summary>
        public int? DueInDays { get; set; }

        /// <summary>
        /// True if rejecting this Approval should close ticket.
        /// </summary>
        public bool CloseTicketWhenDeclined { get; set; }

        /// <summary>
        /// Computed, not stored; true only for the three sequential modes, where users are handled
        /// in order of their Index.
        /// </summary>
        public bool IsSequential
        {
            get
            {
                return new ApprovalModeEnum[] { ApprovalModeEnum.SequentialUsers, ApprovalModeEnum.SequentialWorkPositions, ApprovalModeEnum.Sequential }.Contains(ApproveMode);
            }
        }
    }

    /// <summary>
    /// Konkrétní uživatel v jednotlivé skupině schválení pro konkrétní požadavek. 
    /// </summary>
    public class TicketApprovalItemApprovingUser : EntityBase
    {
        /// <summary>
        /// A user can appear once per approving group, since the user key and group id form the
        /// key.
        /// </summary>
        [Key, MaxLength(184)]
        [Column(Order = 0, TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        [Key, Column(Order = 1)]
        [ForeignKey("TicketApprovalItemApproving")]
        public int TicketApprovalItemApprovingId { get; set; }

        /// <summary>
        /// Required, so each approving user must belong to a group.
        /// </summary>
        [Required]
        public virtual TicketApprovalItemApproving TicketApprovalItemApproving { get; set; }

        /// <summary>
        /// Interní číslo, pořadí uživatelů v jednotlivých skupinách.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// True = Člověk schválil, false = člověk zamítl a null = člověk nereagoval.
        /// </summary>
        [Index]
        public bool? Approved { get; set; }

        /// <summary>
        /// Both times are nullable; ApprovedOrNotUTC stays null while Approved is null.
        /// </summary>
        public DateTime? CreatedUTC { get; set; }
        public DateTime? ApprovedOrNotUTC { get; set; }
    }
}
