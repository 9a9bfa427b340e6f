using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A service-level agreement. Its flags decide which ticket and escalation states pause its
    /// timer. Its goals and escalations hang off SlaGoals and SlaEscalations.
    /// </summary>
    public partial class Sla : EntityBase
    {
        /// <summary>
        /// Уникальный идентификатор записи.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Название SLA.
        /// </summary>
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Текстовое описание SLA.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Отключено или нет.
        /// </summary>
        public bool Disabled { get; set; }

        #region SLA history settings

        /// <summary>
        /// Тип SLA (учитывающей всю историю тикета или только его текущее состояние).
        /// </summary>
        public SlaTypeEnum SlaType { get; set; }

        /// <summary>
        /// Имя пользователя обслуживающего данный SLA
        /// </summary>
        public string SlaManager { get; set; }

        /// <summary>
        /// Stored as whole seconds. Null means no minimum is set.
        /// </summary>
        public long? MinimumCounterLimitInSeconds { get; set; }

        /// <summary>
        /// Not mapped. Converts to and from MinimumCounterLimitInSeconds.
        /// </summary>
        [NotMapped]
        public TimeSpan? MinimumCounterLimit
        {
            get => MinimumCounterLimitInSeconds.HasValue 
                    ? (TimeSpan?)TimeSpan.FromSeconds(MinimumCounterLimitInSeconds.Value)
                    : null;
            // The cast drops any fraction, so 90.7 seconds is stored as 90 and reads back as
            // 00:01:30.
            set => MinimumCounterLimitInSeconds = value.HasValue
                ? (long?)value.Value.TotalSeconds
                : null;
        }

        /// <summary>
        /// Если этот параметр равен true – то счётчик считает только рабочее время,
        /// в противном случае включает как время операторов, так и время клиентов.
        /// </summary>
        public bool OperatorsOnly { get; set; }
        #endregion

        #region SLA counter of Resolution Time

        /// <summary>
        /// Если установлен в true – приостановка счетчика SLA, пока тикет в каком-либо из состояний Postponed.
        /// </summary>
        public bool StopInPosponedState { get; set; }

        /// <summary>
        /// Если установлен в true – приостановка счетчика SLA, если ни один солвер не назначен на TAKEN.
        /// </summary>
        public bool StopIfNoSolverIsAssigned { get; set; }

        /// <summary>
        /// Если установлен в true – счетчик SLA не учитывает, приняты ли тикет решатели или нет.
        /// Если нет – значит, приостановка счетчика SLA производится, когда ни один солвер не ACCEPTED.
        /// </summary>
        public bool StopIfSolvedEvenIfSubmitterWillNotAcceptSolution { get; set; }

        /// <summary>
        /// Если установлен в true – приостановка счетчика SLA, если ни один солвер не ACCEPTED.
        /// </summary>
        public bool StopIfNoSolverHasAccepted { get; set; }

        /// <summary>
        /// Если установлен в true – приостановка счетчика SLA, если Эскалация будет в любом состоянии.
        /// </summary>
        public bool StopIfEscalated { get; set; }
        #endregion

        /// <summary>
        /// Stored as a flag. Nothing in this class reads it.
        /// </summary>
        public bool FocusedOnOperator { get; set; }

        /// <summary>
        /// Режим счетчика  SLA.
        /// </summary>
        public SlaCounterModeEnum CounterMode { get; set; }

        /// <summary>
        /// Навигационное свойство.
        /// </summary>
        public virtual ICollection<SlaGoal> SlaGoals { get; set; }

        /// <summary>
        /// Навигационное свойство.
        /// </summary>
        public virtual ICollection<SlaEscalation> SlaEscalations { get; set; }

        /// <summary>
        /// Навигационное свойство.
        /// </summary>
        public virtual ICollection<TicketSla> TicketSlas { get; set; }

        #region Calculated properties

        /// <summary>
        /// Возвращает список состояний эскалации заявок, при которых расчет времени эскалации приостанавливается.
        /// </summary>
        [NotMapped]
        public List<TicketEscalationStateEnum> SlaResolutionPausedEscalationStates
        {
            // Returns an empty list unless StopIfEscalated is set. Built fresh on every call.
            get
            {
                var states = new List<TicketEscalationStateEnum>();

                if (StopIfEscalated)
                {
                    states.Add(TicketEscalationStateEnum.InQueue);
                    states.Add(TicketEscalationStateEnum.InSolution);
                }

                return states;
            }
        }

        /// <summary>
        /// The ticket states in which the SLA timer stands still. Closed states always pause it;
        /// each flag adds the states it names: postponed, no solver yet (in queue or refused),
        /// assigned but not yet accepted by the solver, and solved awaiting acceptance. Built fresh
        /// on every call.
        /// </summary>
        [NotMapped]
        public List<TicketStateEnum> SlaResolutionPausedStates
        {
            get
            {
                var states = new List<TicketStateEnum>
                {
                    TicketStateEnum.TicketClosed,
                    TicketStateEnum.IncidentClosed,
                    TicketStateEnum.ServiceRequestClosed,
                    TicketStateEnum.ProblemClosed,
                    TicketStateEnum.ChangeClosed,
                };

                if (StopInPosponedState)
                {
                    states.Add(TicketStateEnum.IncidentPostponed);
                    states.Add(TicketStateEnum.ServiceRequestPostponed);
                    states.Add(TicketStateEnum.ProblemPostponed);
                }

                if (StopIfNoSolverIsAssigned)
                {
                    states.Add(TicketStateEnum.TicketInQueue);
                    states.Add(TicketStateEnum.IncidentInQueue);
                    states.Add(TicketStateEnum.IncidentRefusedAssigning);
                    states.Add(TicketStateEnum.ServiceRequestInQueue);
                    states.Add(TicketStateEnum.ServiceRequestRefusedAssigning);
                    states.Add(TicketStateEnum.ProblemRegistered);
                    states.Add(TicketStateEnum.ChangeRegistered);
                }

                if (StopIfNoSolverHasAccepted)
                {
                    states.Add(TicketStateEnum.IncidentAssigned);
                    states.Add(TicketStateEnum.ServiceRequestAssigned);
                    states.Add(TicketStateEnum.ProblemAssigned);
                    states.Add(TicketStateEnum.ChangeAssigned);
                }

                if (StopIfSolvedEvenIfSubmitterWillNotAcceptSolution)
                {
                    states.Add(TicketStateEnum.IncidentSolved);
                    states.Add(TicketStateEnum.ServiceRequestSolved);
                    states.Add(TicketStateEnum.ProblemResolved);
                    states.Add(TicketStateEnum.ChangeImplementationDone);
                }

                return states;
            }
        }
        #endregion
    }
}
