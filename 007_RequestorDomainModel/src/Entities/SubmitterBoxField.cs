using Requestor.Domain.Enumerations;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema; using Requestor.Domain.Model.Enumerations;
namespace Requestor.Domain.Model.Entities
{
    /// <summary>
    /// One column of the submitter table in the UI. It is expected to reference either a UserField
    /// or a CustomerField; both foreign keys are nullable.
    /// </summary>
    public class SubmitterBoxField : EntityBase
    {
        /// <summary>
        ///  Id der UserField Entität
        /// </summary>
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Verweist auf den Index (letztendlich auf die Spaltennummer) in der Tabelle auf der Benutzeroberflaeche
        /// </summary>
        public int Index { get; set; }

        public SubmitterBoxFieldEnum Type { get; set; }

        #region UserField reference

        [ForeignKey("UserField")]
        public int? UserFieldId { get; set; }
        public virtual UserField UserField { get; set; }
        #endregion

        #region CustomerField reference

        [ForeignKey("CustomerField")]
        public int? CustomerFieldId { get; set; }
        public virtual CustomerField CustomerField { get; set; }
        #endregion
    }

}
