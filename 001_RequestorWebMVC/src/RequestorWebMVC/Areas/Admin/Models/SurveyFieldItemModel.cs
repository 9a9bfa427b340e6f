namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// One answer or matrix column of a posted survey question. Id is the stored id as text;
    /// an empty Id means a new item.
    /// </summary>
    public class SurveyFieldItemModel
    {
        public string Id { get; set; }

        public string Text { get; set; }

        public int Index { get; set; }

        public bool OwnAnswer { get; set; }

        public bool? IsSelected { get; set; }
    }
}
