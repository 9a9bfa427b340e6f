/*
 * Shapes a portal for display. PortalResult carries the portal fields, a category summary list,
 * spaces, one fully loaded default category and the items not in any category. Category summaries
 * use PortalResultCategory, while the default category uses PortalCategoryResult with its items,
 * parent and child categories. Item classes carry HasImage and ImageUrlHash rather than image
 * data.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{

    public class PortalResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Holds the default category id next to DefaultCategory below, and is nullable, so a
        /// portal can have no default category.
        /// </summary>
        public int? DefaultCategoryId { get; set; }

        
        public IEnumerable<PortalResultCategory> Categories { get; set; }

        public IEnumerable<PortalSpace> Spaces { get; set; }   
        
        public PortalCategoryResult DefaultCategory { get; set; }

        public IEnumerable<PortalItemWithFavorite> ItemsWithoutCategory { get; set; }
    }

    public class PortalItemWithoutImage
    {
        public string Color { get; set; }
        public string Description { get; set; }
        public string FontIcon { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int PortalId { get; set; }
        public Domain.Model.Enumerations.TicketTypeEnum TicketType { get; set; }
        public string ServiceName { get; set; }
        /// <summary>
        /// Instead of image bytes, the item carries this flag and the ImageUrlHash string.
        /// </summary>
        public bool HasImage { get; set; }
        public string ImageUrlHash { get; set; }

        public IEnumerable<PortalItemPortalCategory> PortalItemPortalCategories { get; set; }
    }

    public class PortalResultCategory
    {
        public string Color { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }

        /// <summary>
        /// Each category carries both a child flag and a subcategory count.
        /// </summary>
        public bool HasChildren { get; set; }
        public int NumberOfSubCategories { get; set; }
    }

    public class PortalCategoryResult
    {
        public string Color { get; set; }
        public int Id { get; set; }
        public int Index { get; set; }
        public bool IsRoot { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ParentId is nullable and IsRoot is a separate flag, while ParentCategory and
        /// PortalCategories hold the parent and child entities.
        /// </summary>
        public int? ParentId { get; set; }

        public List<PortalCategoryResultItem> Items { get; set; }
        public PortalCategory ParentCategory { get; set; }
        public List<PortalCategory> PortalCategories { get; set; }
    }

    public class PortalCategoryResultItem
    {
        public string Color { get; set; }
        public string Description { get; set; }
        public int Id { get; set; }
        public bool HasImage { get; set; }
        public string ImageUrlHash { get; set; }
        public string Name { get; set; }
        public int PortalId { get; set; }
        /// <summary>
        /// This id is nullable, so an item may have no service, and IsFavorite is set per item.
        /// </summary>
        public int? ServiceId { get; set; }
        public Domain.Model.Enumerations.TicketTypeEnum TicketType { get; set; }
        public bool IsFavorite { get; set; }
        public string FontIcon { get; set; }
    }
}
