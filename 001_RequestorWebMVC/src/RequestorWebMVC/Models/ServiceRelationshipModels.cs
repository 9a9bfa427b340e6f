using System.Collections.Generic;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// The form layout of one service or one category item: the subject and message shown on the
    /// new ticket form and the custom forms placed around them. CustomForms starts empty, so the
    /// message placeholder can be added at once.
    /// </summary>
    public class ServiceRelationshipModels
    {
        public ServiceRelationshipModels()
        {
            CustomForms = new List<CustomFormSetttings>();
            Forms = new Dictionary<int, string>();
        }

        public int? ServiceId { get; set; }
        public int? CategoryItemId { get; set; }
        public string SubjectText { get; set; }
        public string Message { get; set; }
        public bool DisableEdit { get; set; }
        public bool DontShow { get; set; }
        /// <summary>All custom forms (id, name) that can be placed.</summary>
        public Dictionary<int, string> Forms { get; set; }
        public List<CustomFormSetttings> CustomForms { get; set; }
    }
}
