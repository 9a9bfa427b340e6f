using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Areas.Inventory.Classes
{
    /// <summary>
    /// The counts on the item's detail tabs: its relationships (either way), and the related
    /// items of software, component and computer types.
    /// </summary>
    public static class ConfigurationItemExtensions
    {
        public static int GetRelationships(this ConfigurationItem item)
        {
            return RelatedItems(item).Count();
        }

        public static int GetRelationshipSws(this ConfigurationItem item)
        {
            return RelatedItems(item).Count(ci => IsOfType(ci.Category, InventoryCategoryAndFieldTypeEnum.SystemSw));
        }

        public static int GetRelationshipComponents(this ConfigurationItem item)
        {
            return RelatedItems(item).Count(ci => IsOfType(ci.Category, InventoryCategoryAndFieldTypeEnum.SystemComponents));
        }

        public static int GetRelationshipInstalls(this ConfigurationItem item)
        {
            return RelatedItems(item).Count(ci => IsOfType(ci.Category, InventoryCategoryAndFieldTypeEnum.SystemSw));
        }

        /// <summary>
        /// The items at the other end of the item's relationships.
        /// </summary>
        public static IEnumerable<ConfigurationItem> RelatedItems(this ConfigurationItem item)
        {
            return (item.ConfigurationItemRelationships ?? new List<ConfigurationItemRelationship>()).Select(sl => sl.ConfigurationItemTo)
                .Concat((item.ConfigurationItemRelationships1 ?? new List<ConfigurationItemRelationship>()).Select(sl => sl.ConfigurationItemFrom));
        }

        /// <summary>
        /// Whether the category or one of its parents is of the type.
        /// </summary>
        public static bool IsOfType(InventoryCategory category, InventoryCategoryAndFieldTypeEnum type)
        {
            for (var node = category; node != null; node = node.Parent)
            {
                if (node.CategoryType == type)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
