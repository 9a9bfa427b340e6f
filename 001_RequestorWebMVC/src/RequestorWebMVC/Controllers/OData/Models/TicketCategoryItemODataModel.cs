/*
 * Provides the OData link entity between tickets and category items, keyed by the pair of ids.
 * Domain data is first shaped into TicketCategoryTempModel, a plain holder of both ids and both
 * navigation objects. The selector copies only the two ids from it and leaves the navigation
 * properties null.
 */
using Requestor.Domain.Model.Entities;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TicketCategoryItemODataModel
    {
        [Key]
        [ForeignKey("Ticket")]
        public int TicketId { get; set; }
        public TicketODataModel Ticket { get; set; }

        /// <summary>
        /// This second Key makes the key composite, so an entity is identified only by TicketId and
        /// CategoryItemId together.
        /// </summary>
        [Key]
        [ForeignKey("CategoryItem")]
        public int CategoryItemId { get; set; }
        public CategoryItemODataModel CategoryItem { get; set; }

        /// <summary>
        /// data selector
        /// </summary>
        /// <returns></returns>
        public static System.Func<TicketCategoryTempModel, TicketCategoryItemODataModel> ODataSelector()
        {
            return sl => new TicketCategoryItemODataModel
            {
                TicketId = sl.TicketId,
                CategoryItemId = sl.CategoryItemId

            };
        }

    }

    //APP02-4156 - This class is necessary because composite keys without relationships are not supported through OData
    public class TicketCategoryTempModel
    {
        public int TicketId { get; set; }

        public Ticket Ticket { get; set; }

        public int CategoryItemId { get; set; }

        public CategoryItem CategoryItem { get; set; }
    }
}
