/*
 * Describes one column of a report: its position, which kind of ticket value it shows, an optional
 * link to the custom field, form field, SLA, priority or category it reads from, and whether group
 * sums, averages, counts and sorting apply. The unmapped ColumnFieldTypeValue packs the column
 * kind and its linked ID into one string such as "Sla:7". Its setter unpacks such a string back
 * into ColumnFieldType and the matching ID, so the getter and setter must stay in step.
 */
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    public class ReportColumn : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Every column belongs to exactly one report, so this key is non-nullable, unlike the
        /// optional links below.
        /// </summary>
        [ForeignKey(nameof(Report))]
        public int ReportId { get; set; }

        public virtual Report Report { get; set; }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Тип данных колонки таблице значений по заявке
        /// </summary>
        public ColumnFieldEnum ColumnFieldType { get; set; }

        /// <summary>
        /// ID доп.поля.
        /// </summary>
        [ForeignKey(nameof(CustomField))]
        public int? CustomFieldId { get; set; }
        public virtual CustomField CustomField { get; set; }

        /// <summary>
        /// ID доп.поля формы.
        /// </summary>
        [ForeignKey(nameof(CustomFormField))]
        public int? CustomFormFieldId { get; set; }
        public virtual CustomFormField CustomFormField { get; set; }

        /// <summary>
        /// ID SLA.
        /// </summary>
        [ForeignKey(nameof(Sla))]
        public int? SlaId { get; set; }
        /// <summary>
        /// All five SLA column kinds (Sla, SlaInTimeCount, SlaBreachedCount, SlaGoalTimeOut,
        /// SlaOverTime) share this one SlaId, and ColumnFieldType tells which SLA figure the column
        /// shows.
        /// </summary>
        public virtual Sla Sla { get; set; }

        /// <summary>
        /// ID приоритета.
        /// </summary>
        [ForeignKey(nameof(Priority))]
        public int? PriorityId { get; set; }
        public virtual Priority Priority { get; set; }

        /// <summary>
        /// ID категории.
        /// </summary>
        [ForeignKey(nameof(Category))]
        public int? CategoryId { get; set; }
        /// <summary>
        /// Used by the Categories column kind, whose string form uses the prefix "Category:" rather
        /// than the enum member name.
        /// </summary>
        public virtual Category Category { get; set; }

        /// <summary>
        /// Добавлять под группой суммы значений.
        /// </summary>
        public bool ShowSum { get; set; }

        /// <summary>
        /// Добавлять под группой средние значения.
        /// </summary>
        public bool ShowAvg { get; set; }

        /// <summary>
        /// Добавлять под группой количество записей.
        /// </summary>
        public bool ShowCount { get; set; }

        /// <summary>
        /// Сортировать по данному столбцу.
        /// </summary>
        public bool Sort { get; set; }

        /// <summary>
        /// Сортировать данный столбец по убыванию.
        /// </summary>
        public bool SortDesc { get; set; }

        /// <summary>
        /// Not stored. It reads or writes ColumnFieldType together with its linked ID as one string
        /// value.
        /// </summary>
        [NotMapped]
        public string ColumnFieldTypeValue
        {
            // Returns "Kind:Id" when the kind needs a linked record and that ID has a value, and
            // otherwise the enum's integer value as text. For example, Priority with PriorityId 5
            // gives "Priority:5", while Priority with PriorityId null falls through to the number.
            get
            {
                // Each branch checks both the kind and that its own ID is set. The checks run in
                // order and the first match wins.
                if (ColumnFieldType == ColumnFieldEnum.CustomField && this.CustomFieldId.HasValue)
                    return $"{nameof(ColumnFieldEnum.CustomField)}:{CustomFieldId.Value}";
                else if (ColumnFieldType == ColumnFieldEnum.CustomFormField && this.CustomFormFieldId.HasValue)
                    return $"{nameof(ColumnFieldEnum.CustomFormField)}:{CustomFormFieldId.Value}";
                else  if (ColumnFieldType == ColumnFieldEnum.Sla && this.SlaId.HasValue)
                    return $"{nameof(ColumnFieldEnum.Sla)}:{SlaId.Value}";
                else  if (ColumnFieldType == ColumnFieldEnum.SlaInTimeCount && this.SlaId.HasValue)
                    return $"{nameof(ColumnFieldEnum.SlaInTimeCount)}:{SlaId.Value}";
                else  if (ColumnFieldType == ColumnFieldEnum.SlaBreachedCount && this.SlaId.HasValue)
                    return $"{nameof(ColumnFieldEnum.SlaBreachedCount)}:{SlaId.Value}";
                else  if (ColumnFieldType == ColumnFieldEnum.SlaGoalTimeOut && this.SlaId.HasValue)
                    return $"{nameof(ColumnFieldEnum.SlaGoalTimeOut)}:{SlaId.Value}";
                else  if (ColumnFieldType == ColumnFieldEnum.SlaOverTime && this.SlaId.HasValue)
                    return $"{nameof(ColumnFieldEnum.SlaOverTime)}:{SlaId.Value}";
                else  if (ColumnFieldType == ColumnFieldEnum.Priority && this.PriorityId.HasValue)
                    return $"{nameof(ColumnFieldEnum.Priority)}:{PriorityId.Value}";
                else  if (ColumnFieldType == ColumnFieldEnum.Categories && this.CategoryId.HasValue)
                    return $"Category:{CategoryId.Value}";
                else
                    return ((int)ColumnFieldType).ToString();
            }
            // Parses the forms the getter produces, checking prefixes in order. The trailing colon
            // keeps them apart, so "SlaInTimeCount:3" does not match "Sla:" and
            // "CustomFormField:2" does not match "CustomField:". Only ColumnFieldType and the one
            // matching ID are written, and the other ID properties keep their old values. Any
            // other value must be a plain integer, which is cast to the enum without checking that
            // it names a member.
            set
            {
                // A null value throws NullReferenceException here, before any property changes.
                if (value.StartsWith($"{nameof(ColumnFieldEnum.CustomField)}:")) 
                { 
                    this.ColumnFieldType = ColumnFieldEnum.CustomField;
                    // The text after the prefix must be an integer, or int.Parse throws
                    // FormatException, for example on "CustomField:" or "CustomField:x". By then
                    // ColumnFieldType has already been set on the line above.
                    this.CustomFieldId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.CustomField)}:".Length));
                }
                else if (value.StartsWith($"{nameof(ColumnFieldEnum.CustomFormField)}:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.CustomFormField;
                    this.CustomFormFieldId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.CustomFormField)}:".Length));
                }
                else if (value.StartsWith($"{nameof(ColumnFieldEnum.Sla)}:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.Sla;
                    // For example, "Sla:" is four characters long, so "Sla:7" gives Substring(4) =
                    // "7" and SlaId becomes 7.
                    this.SlaId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.Sla)}:".Length));
                }
                else if (value.StartsWith($"{nameof(ColumnFieldEnum.SlaInTimeCount)}:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.SlaInTimeCount;
                    // This branch and the other SLA count and time branches all write the same
                    // SlaId; only the ColumnFieldType they set differs.
                    this.SlaId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.SlaInTimeCount)}:".Length));
                }
                else if (value.StartsWith($"{nameof(ColumnFieldEnum.SlaBreachedCount)}:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.SlaBreachedCount;
                    this.SlaId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.SlaBreachedCount)}:".Length));
                }
                else if (value.StartsWith($"{nameof(ColumnFieldEnum.SlaGoalTimeOut)}:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.SlaGoalTimeOut;
                    this.SlaId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.SlaGoalTimeOut)}:".Length));
                }
                else if (value.StartsWith($"{nameof(ColumnFieldEnum.SlaOverTime)}:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.SlaOverTime;
                    this.SlaId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.SlaOverTime)}:".Length));
                }
                else if (value.StartsWith($"{nameof(ColumnFieldEnum.Priority)}:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.Priority;
                    this.PriorityId = int.Parse(value.Substring($"{nameof(ColumnFieldEnum.Priority)}:".Length));
                }
                else if (value.StartsWith("Category:"))
                {
                    this.ColumnFieldType = ColumnFieldEnum.Categories;
                    // "Category:" is nine characters long, so "Category:12" gives CategoryId 12.
                    // This literal must match the one the getter writes.
                    this.CategoryId = int.Parse(value.Substring("Category:".Length));
                }
                else
                    this.ColumnFieldType = (ColumnFieldEnum)int.Parse(value);
            }
        }
    }
}
