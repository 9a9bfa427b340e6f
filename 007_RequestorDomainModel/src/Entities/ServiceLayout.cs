using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One message or field entry on a service request form. It is linked to a category item or a
    /// service, and both links may be null.
    /// </summary>
    public class ServiceLayout : EntityBase
    {
        /// <summary>
        /// Уникальный идентификатор записи.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// ID Вида услуги.
        /// 
        /// Опционально, так как иначе в базу не попадут данные из действвительной услиги
        /// при замене её на что-то новое с типом данных EntityTypeEnum.Message
        /// </summary>
        [ForeignKey(nameof(CategoryItem))]
        public int? CategoryItemId { get; set; }

        /// <summary>
        /// ID услуги.
        /// Опционально.
        /// </summary>
        [ForeignKey(nameof(Service))]
        public int? ServiceId { get; set; }

        /// <summary>
        /// Порядковый номер сообщения на форме (сообщения хранятся в отдельных полях модели).
        /// </summary>
        public int MessageIndex { get; set; }

        /// <summary>
        /// Текст сообщения для клиента на форме заявки.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Заголовок сообщения для клиента на форме заявки.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Запрет на редактирование поля.
        /// </summary>
        public bool DisableEdit { get; set; }

        /// <summary>
        /// Скрыть поле.
        /// </summary>
        public bool DontShow { get; set; }

        #region Navigation Properties
        /// <summary>
        /// Optional, like ServiceId. Code that reads it must allow for null.
        /// </summary>
        public virtual Service Service { get; set; }
        public virtual CategoryItem CategoryItem { get; set; }
        /// <summary>
        /// Connects this layout entry to custom forms through the join entity.
        /// </summary>
        public virtual ICollection<CustomFormServiceLayout> CustomFormServices { get; set; }
        #endregion
    }
}
