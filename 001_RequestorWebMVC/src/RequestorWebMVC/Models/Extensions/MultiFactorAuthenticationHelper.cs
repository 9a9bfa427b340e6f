namespace RequestorWebMVC.Models.Extensions
{
    using System;
    using System.Web.Mvc;

    using Google.Authenticator;

    using Requestor.Application.Core.Config;
    using Requestor.Application.Core.Utils;

    /// <summary>
    /// Help functions for MultiFactor authentication
    /// </summary>
    public class MultiFactorAuthenticationHelper
    {
        /// <summary>
        /// Generate a encrypted secret key, that is used for setup a user's two-factor authentication.
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="TOTPAuthenticationBarcodeImageUrl">Barcode image URL</param>
        /// <returns>Encrypted random secret access key</returns>
        public static string GenerateTOTPAuthenticationEncryptedSecretKey(string userName, out string TOTPAuthenticationBarcodeImageUrl)
        {
            // A new GUID string serves as the shared secret, so every setup call yields a
            // different key, and earlier codes stop matching once this key is stored.
            var secretKey = Guid.NewGuid().ToString();

            // Create a layout license title for setup authentication (desing barcode image)
            var layoutLincenseTitle = RequestorConfig.loadedConfig.CustomLook.SiteTitle;

            var tfa = new TwoFactorAuthenticator();
            // The site title is shown as the issuer in the authenticator app, and 300 by 300 is
            // the size in pixels of the QR image.
            var setupInfo = tfa.GenerateSetupCode(layoutLincenseTitle, userName, secretKey, 300, 300); // get barcode image url

            TOTPAuthenticationBarcodeImageUrl = setupInfo.QrCodeSetupImageUrl;

            // Only the encrypted key is returned for storage; the plain key leaves this method
            // only inside the QR setup URL.
            return EncryptionUtils.Encrypt(secretKey);
        }

        /// <summary>
        /// Validates a TOTP authentication code.
        /// </summary>
        /// <param name="authenticationCode"></param>
        /// <param name="encryptedSecretKey"></param>
        /// <param name="errorMessage">Message about error when operatation not succeeded.</param>
        /// <returns>If true, method succeeded</returns>
        public static bool CheckTOTPAuthenticationCode(string authenticationCode, string encryptedSecretKey, out string errorMessage)
        {
            bool authenticated = false;
            // The error message starts as "not valid" and is cleared only on success, so any early
            // exit returns false together with that message.
            errorMessage = ModelResources.Extensions.MultiFactorAuthenticationHelper.TOTPAuthenticationNotValidCode;

            // An empty code or key skips validation altogether, and the method then counts as not
            // authenticated.
            if (!string.IsNullOrEmpty(authenticationCode)
                && !string.IsNullOrEmpty(encryptedSecretKey))
            {
                var tfa = new TwoFactorAuthenticator();
                // The stored key is decrypted only here, and the check compares the code against
                // the same key that was placed in the QR setup.
                if (tfa.ValidateTwoFactorPIN(EncryptionUtils.Decrypt(encryptedSecretKey), authenticationCode))
                {
                    errorMessage = string.Empty;
                    authenticated = true;
                }
            }

            return authenticated;
        }

        /// <summary>
        /// Returns true, if some two-factor authentication are turned on. 
        /// </summary>
        public static bool IsActivatedSome2FA()
        {
            return MultiFactorAuthenticationConfig.loadedConfig.TOTPAuthenticatorTurnOn;
        }
    }
}
