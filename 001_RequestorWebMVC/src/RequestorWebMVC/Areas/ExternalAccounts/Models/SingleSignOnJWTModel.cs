namespace RequestorWebMVC.Areas.ExternalAccounts.Models
{
    /// <summary>
    /// Result page of a JWT sign-in (ExternalAccounts/SingleSignOnJWT/Index): it is shown only when
    /// the sign-in fails, with the reason.
    /// </summary>
    public class SingleSignOnJWTModel
    {
        public string ErrorMessage { get; set; }
    }
}
