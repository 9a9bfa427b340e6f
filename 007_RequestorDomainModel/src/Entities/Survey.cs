using Requestor.Domain.Model.Attributes;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// A customer satisfaction survey. Its questions, the services it is linked to, and one
    /// SurveyData row per survey sent are reached through the navigation collections.
    /// </summary>
    public class Survey : EntityBase
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Имя опроса.
        /// </summary>
        [Required]
        [MaxLength(256)]
        public string Name { get; set; }

        /// <summary>
        /// Заголовок опроса.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Вступительный текст опроса.
        /// </summary>
        public string IntroductoryText { get; set; }

        /// <summary>
        /// Заключительный текст опроса.
        /// </summary>
        public string FooterText { get; set; }

        /// <summary>
        /// Тип опроса
        /// </summary>
        public SurveyTypeEnum Type { get; set; }

        /// <summary>
        /// Изображение опроса.
        /// </summary>
        public byte[] Image { get; set; }

        /// <summary>
        /// Запрет или разрешение на прохождение опроса.
        /// </summary>
        public bool Disable { get; set; }

        /// <summary>
        /// Разрешено или запрещено вручную отправлять опрос клиенту.
        /// </summary>
        public bool CanSendManually { get; set; }

        /// <summary>
        /// Разрешено или запрещено клиенту редактировать свои прежние ответы в опросе.
        /// </summary>
        public bool CanUserEdit { get; set; }

        /// <summary>
        /// Возможность автоматически отправлять опрос клиенту.
        /// </summary>
        public bool CanSendSurveyAutomatically { get; set; }

        /// <summary>
        /// Время отправки Опроса клиенту после события.
        /// </summary>
        public int SendAfterClosureHours { get; set; }

        /// <summary>
        /// Тема оповещения, которое высылается клиенту по EMail при заполнении данного опроса.
        /// </summary>
        public string NotificationSubject { get; set; }

        /// <summary>
        /// Текст тела оповещения, которое высылается клиенту по EMail при заполнении данного опроса, в формате Html.
        /// </summary>
        public string NotificationTextInHtml { get; set; }

        /// <summary>
        /// Разрешено или запрещено перенаправлять на какую-либо ссылку при заполнении опроса.
        /// </summary>
        public bool CanRedirectToUrl { get; set; }

        /// <summary>
        /// Сслылка на которую будет делаться перенаправление, после заполнения анкеты.
        /// </summary>
        public string RedirectToUrl { get; set; }

        #region Text First/Second
        /// <summary>
        /// Отображать или нет после заполнения.
        /// </summary>
        public bool DisplayTextAfterFilling { get; set; }

        /// <summary>
        /// Текст, который будет отображаться в браузере, по окончанию заполнения опроса.
        /// </summary>
        public string TextAfterFilling { get; set; }
        #endregion

        /// <summary>
        /// Формировать опрос при отклонении в связи с неудовлетворительным решением
        /// </summary>
        public bool SendAfterReopen { get; set; }
        #region Navigation Properties
        /// <summary>
        /// Навигационное свойство.
        /// </summary>
        public virtual ICollection<Service> Services { get; set; }

        /// <summary>
        /// Навигационное свойство.
        /// </summary>
        public virtual ICollection<SurveyQuestion> SurveyQuestions { get; set; }
 
        /// <summary>
        /// Навигационное свойство.
        /// </summary>
        public virtual ICollection<SurveyData> SurveyData { get; set; }

        #endregion
    }

    /// <summary>
    /// The table name is given explicitly, so renaming the class does not rename the table.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("SurveyData")]
    public class SurveyData : EntityBase
    {
        /// <summary>
        /// One sending of a survey to one user for one ticket, along with its completion state.
        /// </summary>
        [Key]
        public int Id { get; set; }

        [ForeignKey(nameof(Survey))]
        public int SurveyId { get; set; }

        [ForeignKey(nameof(Ticket))]
        public int TicketId { get; set; }

        [Required]
        [MaxLength(184)]
        [Column(TypeName = "varchar")]
        public string UserProviderKey { get; set; }

        /// <summary>
        /// The unique index makes each UrlHash point to one row. CaseSensitive marks that values
        /// differing only in letter case must count as different. Values are at most 36 characters.
        /// </summary>
        [Index(IsUnique = true)]
        [MaxLength(36)]
        [CaseSensitive]
        public string UrlHash { get; set; }

        public DateTime CreatedUtc { get; set; }

        /// <summary>
        /// Null until the survey is completed. It is expected to be set together with IsCompleted.
        /// </summary>
        public DateTime? CompletedUtc { get; set; }

        public bool EmailWasSent { get; set; }

        public bool IsCompleted { get; set; }

        #region Navigation Properties
        public virtual Survey Survey { get; set; }

        public virtual Ticket Ticket { get; set; }

        public virtual ICollection<SurveyQuestionData> SurveyQuestinData { get; set; }

        public virtual ICollection<SurveyQuestionItemData> SurveyQuestionItemData { get; set; }
        #endregion
    }
}
