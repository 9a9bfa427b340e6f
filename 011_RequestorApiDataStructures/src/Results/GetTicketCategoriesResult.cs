/*
 * Describes a ticket category with its items and flags. It matches GetCategoryResult field for
 * field, except that the selection flag is named ItemSelectionRequired instead of
 * SelectionRequired, so mapping code must handle both names.
 */
using System.Collections.Generic;
using RequestorApiDataStructures.DataStructures;


namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetTicketCategories endpoint
    /// </summary>
    public partial class GetTicketCategoriesResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Disabled { get; set; }
        public bool ItemSelectionRequired { get; set; }
        public bool Multiselect { get; set; }
        public List<CategoryItem> CategoryItems { get; set; }
        public bool DisableForNewEntity { get; set; }
        public bool ShowForEndUserAndSmartUser { get; set; }
        public bool EndUserAndSmartUserCanEdit { get; set; }

    }


}
