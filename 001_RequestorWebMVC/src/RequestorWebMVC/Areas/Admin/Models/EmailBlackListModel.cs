namespace RequestorWebMVC.Areas.Admin.Models
{
    /// <summary>
    /// The e-mail black list's page (010's EmailBlackList/Index): its grid loads the items by script, so the page
    /// itself shows no model data.
    /// </summary>
    public class EmailBlackListModel
    {
    }
}
