using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One condition of an SLA goal. The two key columns below together form the foreign key to
    /// SlaGoal, and their Column order must match the (SlaId, Index) order of SlaGoal's key.
    /// </summary>
    public class SlaGoalCondition : EntityBase
    {
        /// <summary>
        /// ID записи в таблице.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [ForeignKey(nameof(SlaGoal))]
        public int SlaId { get; set; }

        /// <summary>
        /// Refers to SlaGoal.Index, which is unique only together with SlaId.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [ForeignKey(nameof(SlaGoal))]
        public int SlaGoalIndex { get; set; }

        public virtual SlaGoal SlaGoal { get; set; }

        /// <summary>
        /// IsAND is part of the key. One goal can therefore hold one AND condition and one OR
        /// condition with the same Index.
        /// </summary>
        [Key]
        [Column(Order = 2)]
        public bool IsAND { get; set; }

        [Key]
        [Column(Order = 3)]
        public int Index { get; set; }

        /// <summary>
        /// Поле SLA по которому проверяется.
        /// </summary>
        public SlaGoalConditionFieldEnum ConditionField { get; set; }

        /// <summary>
        /// Условие, по которому значение поля SLA сравнивается со значением проверки.
        /// </summary>
        public SlaGoalConditionOperatorEnum ConditionOperator { get; set; }

        /// <summary>
        /// Значение типа «целое»: для сравнения с ID, числом, списком или пп.
        /// </summary>
        public int? IntValue { get; set; }

        /// <summary>
        /// Значение типа «строка»: для сравнения со строкой или со списком строк.
        /// </summary>
        public string StringValue { get; set; }

        /// <summary>
        /// Значение типа «дата/время»: для сравнения с датой и временем.
        /// </summary>
        public DateTime? DateTimeValue { get; set; }

        /// <summary>
        /// Значение типа «спец.»(@OPERATOR, @EMPTY, @REGISTERED, @UNREGISTERED)
        /// </summary>
        public TicketConditionSpecialValueEnum? SpecialValue { get; set; }

        /// <summary>
        /// Навигационные свойства EF.
        /// </summary>
        [ForeignKey(nameof(Priority))]
        public int? PriorityId { get; set; }
        public virtual Priority Priority { get; set; }

        /// <summary>
        /// Навигационные свойства EF.
        /// </summary>
        [ForeignKey(nameof(Category))]
        public int? CategoryId { get; set; }
        public virtual Category Category { get; set; }
    }
}
