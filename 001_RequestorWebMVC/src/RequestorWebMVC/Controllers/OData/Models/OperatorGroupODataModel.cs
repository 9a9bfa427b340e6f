/*
 * Shapes an operator group for the OData feed, with both the join rows (OperatorGroupUsers) and a
 * direct Users navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class OperatorGroupODataModel
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// When validated through data annotations, Name must be present and at most 256 characters
        /// long.
        /// </summary>
        [Required]
        [StringLength(256)]
        public string Name { get; set; }

        public string Description { get; set; }


        public virtual ICollection<OperatorGroupUserODataModel> OperatorGroupUsers { get; set; }

        /// <summary>
        /// The group's members, the navigation that OperatorGroupsController.GetUsers serves.
        /// </summary>
        public virtual ICollection<UserODataModel> Users { get; set; }


        public static Func<OperatorGroup, OperatorGroupODataModel> ODataSelector()
        {
            // Maps only Id, Name and Description in memory; both navigation collections are left
            // null in the result.
            return (Func<OperatorGroup, OperatorGroupODataModel>)(x => new OperatorGroupODataModel()
            {
                Id = x.Id,
                Name = x.Name,
                Description = x.Description
            });
        }
    }
}
