/*
 * Shapes a category item for the OData feed: its key, the owning category's id and display fields,
 * plus Category and TicketCategoryItems navigations that the selector below leaves unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class CategoryItemODataModel
    {
        [Key]
        public int CategoryItemId { get; set; }

        [ForeignKey("Category")]
        public int CategoryId { get; set; }

        public string Name { get; set; }

        public int Index { get; set; }

        public bool IsFolder { get; set; }

        public string Color { get; set; }

        public CategoryODataModel Category { get; set; }


        public virtual ICollection<TicketCategoryItemODataModel> TicketCategoryItems { get; set; }


        public static Func<CategoryItem, CategoryItemODataModel> ODataSelector()
        {
            // This is a compiled delegate, not an expression tree, so it runs in memory on already
            // loaded CategoryItem entities. The entity's Id becomes CategoryItemId.
            return (Func<CategoryItem, CategoryItemODataModel>)(sl => new CategoryItemODataModel()
            {
                CategoryItemId = sl.Id,
                CategoryId = sl.CategoryId,
                Name = sl.Name,
                Index = sl.Index,
                Color = sl.Color,
                IsFolder = sl.IsFolder
            });
        }
    }
}
