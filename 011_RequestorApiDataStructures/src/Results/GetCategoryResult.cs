/*
 * Describes one category with its selectable items and flags for being disabled, requiring a
 * selection, allowing several selections, being disabled for new entities, and being shown to or
 * edited by end users and smart users.
 */
using System.Collections.Generic;
using RequestorApiDataStructures.DataStructures;


namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// Result for GetCategory endpoint
    /// </summary>
    public partial class GetCategoryResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Disabled { get; set; }
        public bool SelectionRequired { get; set; }
        public bool Multiselect { get; set; }
        public List<CategoryItem> CategoryItems { get; set; }
        public bool DisableForNewEntity { get; set; }
        public bool ShowForEndUserAndSmartUser { get; set; }
        public bool EndUserAndSmartUserCanEdit { get; set; }

    }


}
