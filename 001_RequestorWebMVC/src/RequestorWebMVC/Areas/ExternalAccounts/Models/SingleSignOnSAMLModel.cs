namespace RequestorWebMVC.Areas.ExternalAccounts.Models
{
    /// <summary>
    /// Result page of a SAML sign-in (ExternalAccounts/SingleSignOnSAML/Index): it is shown only
    /// when the sign-in fails, with the reason.
    /// </summary>
    public class SingleSignOnSAMLModel
    {
        public string ErrorMessage { get; set; }
    }
}
