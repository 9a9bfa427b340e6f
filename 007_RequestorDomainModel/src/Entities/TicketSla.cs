using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// Composite key (TicketId, SlaId, HistoryIndex), so one ticket keeps several history rows for
    /// the same SLA policy.
    /// </summary>
    public class TicketSla : EntityBase
    {
        [Key]
        [Column(Order = 0)]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public virtual Ticket Ticket { get; set; }

        [Key]
        [Column(Order = 1)]
        [ForeignKey("Sla")]
        public int SlaId { get; set; }
        public virtual Sla Sla { get; set; }

        /// <summary>
        /// Aktivuje a deaktivuje celou SLA politiku. Pokud je SLA politika deaktivovaná pak neplatí žádny ze stavů (Response|Resolution; Computing|Paused|StoppedForever|Pointed).
        /// To, jestli je SLA politika deaktivovaná nezávisí na tom, jestli tiket je v Resolved nebo Closed stavu.
        /// To, jestli je SLA politika deaktivovaná závisí na podmínkách obecně uživatelem zadané.
        /// Musí existovat vždycky 0 nebo několik TicketSla na celou SLA politiku v jeden okamžik. Nemůže na jeden okamžik existovat 
        ///0 platných TicketSla a nebo více než 1 platný TicketSla
        /// </summary>
        [Key]
        [Column(Order = 2)]
        public int HistoryIndex { get; set; }
        public bool Active { get; set; }

        /// <summary>
        /// All time fields are UTC. The *InSeconds columns are the stored forms of the NotMapped
        /// TimeSpan properties.
        /// </summary>
        public DateTime StartUtc { get; set; }

        //Infrastruktura řeší SLA políticu i v v době Break'u -- premium/non-fixed tiket - minimální počítadlo naběhlo - nastavuje break - potom minimální hodiny odešly - break zůstal stejný
        //Break není počítán jako čas pokud se pointer právě nachází v breaku - v breaku nebudou zapsány žádné Last a End pointry.
        public bool MinimumCounterLimitExceeded { get; set; } //Default false

        public DateTime? LastComputedPointerUtc { get; set; }
        public long? LastComputedTimeLeftInSeconds { get; set; }

        [NotMapped]
        public TimeSpan? LastComputedTimeLeft
        {
            get
            {
                if (LastComputedTimeLeftInSeconds == null)
                {
                    return null;
                }
                else
                {
                    return TimeSpan.FromSeconds(LastComputedTimeLeftInSeconds.Value);
                }
            }
            set
            {
                // The setter truncates fractions of a second. For example, 90.7 s is stored as 90,
                // and null maps back to null.
                this.LastComputedTimeLeftInSeconds = value == null ? (long?)null : (long)value.Value.TotalSeconds;
            }
        }
        public DateTime? LastComputedUtc { get; set; }

        /// <summary>
        /// Column orders 3 and 4 form the two-part foreign key to SlaGoal. Both must be set or both
        /// null for the reference to resolve.
        /// </summary>
        [ForeignKey("SlaGoal")]
        [Column(Order = 3)]
        public int? SlaGoalSlaId { get; set; }
        [ForeignKey("SlaGoal")]
        [Column(Order = 4)]
        public int? SlaGoalIndex { get; set; }

        // Nestačí mít composite key na Sla a GoalIndex, ale musí se přidat i history jako key.
        // Je důležité to tak udělat, protože je možné přejmenovávat cíle v jednotlivých politikách.
        // Při přejmenování se však tvoří nový záznam v historii.
        // V givn TicketSla je potřeba znát, na který SlaGoal konkrétní TicketSla referuje.
        public virtual SlaGoal SlaGoal { get; set; }
        public DateTime? EndUtc { get; set; }
        public long? EndTimeLeftInSeconds { get; set; }

        [NotMapped]
        public TimeSpan? EndTimeLeft
        {
            get
            {
                if (EndTimeLeftInSeconds == null)
                {
                    return null;
                }
                else
                {
                    return TimeSpan.FromSeconds(EndTimeLeftInSeconds.Value);
                }
            }
            set
            {
                // Same truncation to whole seconds as LastComputedTimeLeft.
                this.EndTimeLeftInSeconds = value == null ? (long?)null : (long)value.Value.TotalSeconds;
            }
        }


        public string CalendarName { get; set; }
        //Některé SLA politiky nedefinují žádný goal
        public long? SlaGoalTimeOutInSeconds { get; set; }

        [NotMapped]
        public TimeSpan? SlaGoalTimeOut
        {
            get
            {
                if (SlaGoalTimeOutInSeconds == null)
                {
                    return null;
                }
                else
                {
                    return TimeSpan.FromSeconds(SlaGoalTimeOutInSeconds.Value);
                }
            }
            set
            {
                // A null value means the policy defines no goal.
                this.SlaGoalTimeOutInSeconds = value == null ? (long?)null : (long)value.Value.TotalSeconds;
            }
        }

        /// <summary>
        /// Expects the state logs sorted newest first. The first log entered at or before pointerUtc
        /// is the ticket state in force at that moment; the SLA is paused when that state is one of
        /// its SLA's paused states. A null list, or no such entry, means the SLA is not paused. Sla
        /// must be loaded.
        /// </summary>
        public bool IsInResolutionPausedTicketState(DateTime pointerUtc, System.Collections.Generic.List<TicketStateLog> ticketStateLogsDescendingOrder)
        {
            if (ticketStateLogsDescendingOrder != null)
            {
                TicketStateLog stackedState = ticketStateLogsDescendingOrder.FirstOrDefault(x => x.EnteredUtc <= (pointerUtc));
                if (stackedState == null)
                {
                    return false;
                }
                return this.Sla.SlaResolutionPausedStates.Contains(stackedState.TicketState);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Expects the logs sorted newest first. The first log entered at or before pointerUtc is
        /// the state in force at that moment. A null list, or no such entry, means the SLA is not
        /// paused. Sla must be loaded, because the check reads its paused-states collection.
        /// </summary>
        public bool IsInResolutionPausedTicketEscalationState(DateTime pointerUtc, System.Collections.Generic.List<TicketStateEscalationLog> ticketStateEscalationLogsDescendingOrder)
        {
            if (ticketStateEscalationLogsDescendingOrder != null)
            {
                TicketStateEscalationLog stackedEscalationState = ticketStateEscalationLogsDescendingOrder.FirstOrDefault(x => x.EnteredUtc <= (pointerUtc));
                if (stackedEscalationState == null)
                {
                    return false;
                }
                else
                {
                    //Některé ticket stavy umožnují slevit s časumi v SLA a vypnout countery + zastavit jejich countery
                    //Status Paused je nejzákladnější a to proto, že status Paused je stav který je uživatelem volně zvolitelný a nereaguje na jiné věci nebo bussniny logiky
                    //Pozor - uživatel si v hierarchii vyžpadovaných Paused stavů - vypnutí Paused stavu vůči jednotlivých prioritám není vůči sobě kompatibility - pokud tiket je v nějakém z Paused Stavů SLA se zastaví
                    //Pokud to chce uživatel obejít pak je potřeba dělat svoje customizace a nebo pokud to uživatel bude chtít tak deaktivovat countery
                    return this.Sla.SlaResolutionPausedEscalationStates.Contains(stackedEscalationState.TicketEscalationState);
                }
            }
            else
            {
                return false;
            }
        }
    }
}
