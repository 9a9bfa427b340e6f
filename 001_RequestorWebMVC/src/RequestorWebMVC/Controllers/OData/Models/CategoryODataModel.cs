/*
 * Shapes a category for the OData feed with its key, name and Index, plus a CategoryItems
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class CategoryODataModel
    {
        [Key]
        public int CategoryId { get; set; }

        public string Name { get; set; }

        public int Index { get; set; }


        public virtual ICollection<CategoryItemODataModel> CategoryItems { get; set; }


        public static Func<Category, CategoryODataModel> ODataSelector()
        {
            // Copies only the scalar fields in memory and renames Id to CategoryId; CategoryItems
            // stays null.
            return (Func<Category, CategoryODataModel>)(sl => new CategoryODataModel()
            {
                CategoryId = sl.Id,
                Name = sl.Name,
                Index = sl.Index
            });
        }
    }
}
