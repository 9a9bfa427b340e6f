using Requestor.Domain.Model.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One filter condition in a report. Conditions are ordered by Index, and IsAND joins each one
    /// to the others. Only the Value* field that fits Field and Operator is expected to be filled.
    /// </summary>
    public class ReportCondition : EntityBase
    {
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(Report))]
        public int ReportId { get; set; }

        public virtual Report Report { get; set; }

        /// <summary>
        /// Если истина тогда  условие соединяется через И; иначе – через ИЛИ.
        /// </summary>
        public bool IsAND { get; set; }

        /// <summary>
        /// Порядковый номер.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Поле таблицы значений по которому проверяется.
        /// </summary>
        public ViewRuleFieldEnum Field { get; set; }

        /// <summary>
        /// Условие, по которому значение поля сравнивается со значением проверки.
        /// </summary>
        public ViewRuleOperatorEnum Operator { get; set; }

        /// <summary>
        /// Значение типа «целое»: для сравнения с ID, числом, списком или пп.
        /// </summary>
        public int? ValueInt { get; set; }

        /// <summary>
        /// Значение типа «длинное целое»: для сравнения со временем в тиках.
        /// </summary>
        public long? ValueLong { get; set; }

        /// <summary>
        /// Значение типа «строка»: для сравнения со строкой или со списком строк.
        /// </summary>
        [MaxLength(256)]
        public string ValueString { get; set; }

        /// <summary>
        /// Значение типа «дата/время»: для сравнения с датой и временем.
        /// </summary>
        public DateTime? ValueDateTime { get; set; }

        /// <summary>
        /// Значение типа «с дробной частью»: для сравнения с дробной числом.
        /// </summary>
        public double? ValueDecimal { get; set; }

        /// <summary>
        /// Значение типа «да/нет»: для сравнения с флагом да/нет.
        /// </summary>
        public bool? ValueBoolean { get; set; }

        /// <summary>
        /// Значение типа «спец.» (@OPERATOR, @EMPTY, @REGISTERED, @UNREGISTERED).
        /// </summary>
        public TicketConditionSpecialValueEnum? ValueSpecial { get; set; }

        /// <summary>
        /// Опциональное ID доп.поля. Используется когда Field = CustomField
        /// </summary>
        [ForeignKey(nameof(CustomField))]
        public int? CustomFieldId { get; set; }
        /// <summary>
        /// Meaningful only when Field selects a custom field. Otherwise it is left null.
        /// </summary>
        public virtual CustomField CustomField { get; set; }

        /// <summary>
        /// Опциональное ID доп.поля формы. Используется когда Field = CustommFormField
        /// </summary>
        [ForeignKey(nameof(CustomFormField))]
        public int? CustomFormFieldId { get; set; }
        public virtual CustomFormField CustomFormField { get; set; }

        /// <summary>
        /// Опциональное ID SLA. Используется когда Field = SLA.
        /// </summary>
        [ForeignKey(nameof(Sla))]
        public int? SlaId { get; set; }
        public virtual Sla Sla { get; set; }

        /// <summary>
        /// Опциональное ID приоритета. Используется когда Field = Priority.
        /// </summary>
        [ForeignKey(nameof(Priority))]
        public int? PriorityId { get; set; }
        public virtual Priority Priority { get; set; }

        /// <summary>
        /// Опциональное ID категории. Используется когда Field = Category.
        /// </summary>
        [ForeignKey(nameof(Category))]
        public int? CategoryId { get; set; }
        public virtual Category Category { get; set; }

        /// <summary>
        /// Опциональное ID портала. Используется когда Field = Portal.
        /// </summary>
        [ForeignKey(nameof(Portal))]
        public int? PortalId { get; set; }
        public virtual Portal Portal { get; set; }
    }
}
