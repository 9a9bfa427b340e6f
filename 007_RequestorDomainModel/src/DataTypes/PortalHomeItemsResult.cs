using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Domain.Model.DataTypes
{
    /// <summary>
    /// The lists of the portal's home page: the user's favourites, the items the user clicks most
    /// and the items everyone clicks most.
    /// </summary>
    public class PortalHomeItemsResult
    {
        public List<PortalItemWithFavorite> TopFavoriteItems { get; set; }
        public List<PortalItemWithFavorite> MyMostClickedItems { get; set; }
        public List<PortalItemWithFavorite> MostClickedItems { get; set; }
    }

    /// <summary>
    /// A portal item, whether the user has marked it as favourite, and the portal category it is shown under.
    /// </summary>
    public class PortalItemWithFavorite
    {
        public PortalItem portalItem { get; set; }
        public bool isFavorite { get; set; }
        public int categoryId { get; set; }
    }
}
