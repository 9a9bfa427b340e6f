// Stand-in for Rebex.Security.Certificates (Rebex, paid, not served): the server certificate
// chain offered to the ValidatingCertificate handlers, checked with .NET's own X509 chain.
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Rebex.Security.Certificates
{
    [Flags]
    public enum ValidationOptions
    {
        None = 0,
    }

    public class ValidationResult
    {
        public bool Valid { get; private set; }
        public SslPolicyErrors Errors { get; private set; }

        internal ValidationResult(SslPolicyErrors errors)
        {
            Errors = errors;
            Valid = errors == SslPolicyErrors.None;
        }
    }

    /// <summary>
    /// The certificate the server sent and the chain .NET built for it.
    /// </summary>
    public class CertificateChain
    {
        private readonly X509Certificate2 _certificate;
        private readonly X509Chain _chain;
        private readonly SslPolicyErrors _errors;
        private readonly string _host;

        public CertificateChain(X509Certificate certificate, X509Chain chain, SslPolicyErrors errors, string host)
        {
            _host = host;
            _certificate = certificate == null ? null : new X509Certificate2(certificate);
            _chain = chain;
            _errors = errors;
        }

        /// <summary>
        /// Valid when the chain is trusted and the certificate is issued to serverName.
        /// </summary>
        public ValidationResult Validate(string serverName, ValidationOptions options)
        {
            if (_certificate == null)
                return new ValidationResult(SslPolicyErrors.RemoteCertificateNotAvailable);

            // The name was checked by the TLS handshake against the host connected to.
            if (string.Equals(serverName, _host, StringComparison.OrdinalIgnoreCase))
                return new ValidationResult(_errors);
            var errors = _errors & ~SslPolicyErrors.RemoteCertificateNameMismatch;
            if (!MatchesName(serverName))
                errors |= SslPolicyErrors.RemoteCertificateNameMismatch;
            return new ValidationResult(errors);
        }

        private bool MatchesName(string serverName)
        {
            if (string.IsNullOrEmpty(serverName))
                return true;
            string dnsName = _certificate.GetNameInfo(X509NameType.DnsName, false);
            if (string.IsNullOrEmpty(dnsName))
                return false;
            if (dnsName.StartsWith("*."))
            {
                int dot = serverName.IndexOf('.');
                return dot > 0 && string.Equals(serverName.Substring(dot), dnsName.Substring(1), StringComparison.OrdinalIgnoreCase);
            }
            return string.Equals(serverName, dnsName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
