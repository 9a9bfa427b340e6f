namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Two-factor tab of a user's account (Account/_MultiFactorAuthentication): whether the user has
    /// the one-time codes (TOTP) turned on, and a new secret key with its QR image for turning them on.
    /// </summary>
    public class MultiFactorAuthenticationModel : UserGeneralModel
    {
        public bool TOTPAuthenticatorTurnOn { get; set; }

        /// <summary>
        /// The new secret key, encrypted; it is posted back when the user confirms the first code.
        /// </summary>
        public string TOTPAuthenticationEncryptedSecretKey { get; set; }

        public string TOTPAuthenticationBarcodeImageUrl { get; set; }
    }
}
