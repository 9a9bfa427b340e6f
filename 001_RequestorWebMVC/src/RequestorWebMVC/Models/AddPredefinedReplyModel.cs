using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// A predefined reply posted from the reply dialog; Id -1 is a new reply, CategoryId -1 no
    /// category, All -1 a reply for every operator.
    /// </summary>
    public class AddPredefinedReplyModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        [AllowHtml]
        public string Text { get; set; }
        public int CategoryId { get; set; }
        public int All { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }
    }
}
