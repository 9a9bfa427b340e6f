using System.Collections.Generic;

namespace RequestorApiDataStructures.Results
{
    /// <summary>
    /// One custom form with its fields in display order.
    /// </summary>
    public class GetCustomFormResult
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Disabled { get; set; }

        /// <summary>
        /// When set, the form is laid out by LayoutTemplate.
        /// </summary>
        public bool CustomLayout { get; set; }
        public string LayoutTemplate { get; set; }

        public List<GetCustomFormFieldResult> Fields { get; set; }
    }
}
