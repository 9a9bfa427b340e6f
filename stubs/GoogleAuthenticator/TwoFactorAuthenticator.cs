// Stand-in for Google.Authenticator.TwoFactorAuthenticator (GoogleAuthenticator package, not served):
// time-based one-time passwords (RFC 6238, 30 s steps, 6 digits, HMAC-SHA1) as authenticator apps use them.
// The codes are worked out by Otp.NET; the setup QR image is drawn by QRCoder.
using System;
using System.Text;
using OtpNet;
using QRCoder;

namespace Google.Authenticator
{
    public class TwoFactorAuthenticator
    {
        /// <summary>
        /// Setup data for an authenticator app: the otpauth:// URI of the account, as a QR code
        /// image (a data: URL holding a PNG).
        /// </summary>
        public SetupCode GenerateSetupCode(string issuer, string accountTitleNoSpaces, string accountSecretKey, int qrPixelsWidth, int qrPixelsHeight)
        {
            if (accountTitleNoSpaces == null)
            {
                throw new ArgumentNullException("accountTitleNoSpaces");
            }

            var encodedSecretKey = Base32Encoding.ToString(Encoding.UTF8.GetBytes(accountSecretKey ?? string.Empty)).TrimEnd('=');
            var account = Uri.EscapeDataString(accountTitleNoSpaces.Replace(" ", ""));
            var provisionUrl = string.IsNullOrEmpty(issuer)
                ? string.Format("otpauth://totp/{0}?secret={1}", account, encodedSecretKey)
                : string.Format("otpauth://totp/{0}:{1}?secret={2}&issuer={0}", Uri.EscapeDataString(issuer), account, encodedSecretKey);

            using (var generator = new QRCodeGenerator())
            using (var data = generator.CreateQrCode(provisionUrl, QRCodeGenerator.ECCLevel.M))
            {
                // QRCoder draws whole modules: pick the module size that best fills the asked width.
                var pixelsPerModule = Math.Max(1, Math.Min(qrPixelsWidth, qrPixelsHeight) / Math.Max(1, data.ModuleMatrix.Count));
                var png = new PngByteQRCode(data).GetGraphic(pixelsPerModule);
                return new SetupCode("data:image/png;base64," + Convert.ToBase64String(png));
            }
        }

        /// <summary>
        /// True when the PIN is the code of the current 30-second step or of the step before or after it.
        /// </summary>
        public bool ValidateTwoFactorPIN(string accountSecretKey, string twoFactorCodeFromClient)
        {
            if (string.IsNullOrWhiteSpace(twoFactorCodeFromClient))
            {
                return false;
            }

            var totp = new Totp(Encoding.UTF8.GetBytes(accountSecretKey ?? string.Empty));
            long timeStepMatched;
            return totp.VerifyTotp(twoFactorCodeFromClient.Trim().Replace(" ", ""), out timeStepMatched, new VerificationWindow(1, 1));
        }
    }

    public class SetupCode
    {
        public SetupCode(string qrCodeSetupImageUrl)
        {
            QrCodeSetupImageUrl = qrCodeSetupImageUrl;
        }

        /// <summary>
        /// data:image/png;base64,... of the QR code with the otpauth:// URI.
        /// </summary>
        public string QrCodeSetupImageUrl { get; private set; }
    }
}
