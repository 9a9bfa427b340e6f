/*
 * Models the link between a user and an operator group as an OData entity. Its key combines
 * UserProviderKey and OperatorGroupId, and each of them is also a foreign key to its navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class OperatorGroupUserODataModel
    {
        /// <summary>
        /// Provider keys are limited to 184 characters.
        /// </summary>
        [Key]
        [StringLength(184)]
        [ForeignKey("User")]
        public string UserProviderKey { get; set; }

        public virtual UserODataModel User { get; set; }

        [Key]
        [ForeignKey("OperatorGroup")]
        public int OperatorGroupId { get; set; }

        public virtual OperatorGroupODataModel OperatorGroup { get; set; }

        public static Func<OperatorGroupUser, OperatorGroupUserODataModel>
            ODataSelector()
        {
            // Copies only the two key values; User and OperatorGroup stay null.
            return (Func<OperatorGroupUser, OperatorGroupUserODataModel>)(x => new OperatorGroupUserODataModel()
            {
                UserProviderKey = x.UserProviderKey,
                OperatorGroupId = x.OperatorGroupId
            });
        }
    }
}
