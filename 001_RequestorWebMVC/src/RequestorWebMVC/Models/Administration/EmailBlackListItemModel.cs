using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models.Administration
{
    /// <summary>
    /// One item of the e-mail black list as its dialog (010's _EmailBlackListItem) shows and posts it.
    /// </summary>
    public class EmailBlackListItemModel
    {
        public int Id { get; set; }
        public string Value { get; set; }
        public EmailBlackListActionEnum Action { get; set; }
    }
}
