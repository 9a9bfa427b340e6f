/*
 * Handles SAML 2.0 single sign-on for the web application. Login sends the browser to the identity
 * provider with a deflated, Base64-encoded AuthnRequest. Index receives the posted SAMLResponse,
 * checks it, finds the matching local user and signs that user in. Response loads the decoded XML
 * and checks, in order, the signature reference, the signature against the configured certificate,
 * expiry, audience and recipient, and whether the assertion ID was seen before. Logout builds a
 * LogoutRequest that names the user by the identifier type chosen in config. Settings come from
 * the shared loaded single sign-on config, and the replay list is one static dictionary guarded by
 * a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using RequestorWebMVC.Areas.ExternalAccounts.Models;
using RequestorWebMVC.Controllers;
using System.IO;
using Requestor.Domain.Model;
using Requestor.Application.Core;
using Requestor.Domain.Model.Enumerations;
using System.Globalization;
using System.IO.Compression;

namespace RequestorWebMVC.Areas.ExternalAccounts.Controllers
{
    /// <summary>
    /// Each action carries AllowAnonymous, so it can be reached before the user has signed in.
    /// </summary>
    public class SingleSignOnSAMLController : Controller
    {

        //
        // GET: /ExternalAccounts/SingleSignOnSAML/
        [AllowAnonymous]
        public ActionResult Index()
        {
            // The model only carries an error message. Every successful path redirects instead of
            // rendering this view.
            var model = new SingleSignOnSAMLModel();

            // When SAML is switched off, no posted data is read and the view shows the inactive
            // error.
            if (Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLTurnOn)
            {
                // Response turns each character of this string into one byte and reads those bytes
                // as the certificate.
                var Certificate = Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLCertificate;
                // SAMLResponse is the Base64 form field the identity provider posts, since
                // AuthRequest asks for the HTTP-POST binding.
                if (!string.IsNullOrEmpty(Request.Form["SAMLResponse"]))
                {
                    try
                    {
                        // The constructor decodes Base64, loads the certificate and parses the
                        // XML. Bad Base64, bad XML or an unreadable certificate throws here and
                        // lands in the catch below.
                        RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnSAMLController.Response SAMLResponse = new RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnSAMLController.Response(Certificate, Request.Form["SAMLResponse"]);
                        // The audience is the same SAMLIdentificator that Login sends as Issuer.
                        // The recipient is the endpoint Login sends as
                        // AssertionConsumerServiceURL. IsValid also records the assertion ID, so
                        // posting the same response a second time fails here.
                        if (SAMLResponse.IsValid(Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLIdentificator, Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.GetSAMLEndPoint()))
                        {
                            // GetNameID throws when the assertion has no NameID. That exception is
                            // caught below and reported as invalid SAML.
                            string userData = SAMLResponse.GetNameID();
                            if (!string.IsNullOrEmpty(userData))
                            {
                                Requestor.Application.Core.Users.MembershipUserR user = null;
                                // Config decides how the NameID is read. A value outside these
                                // three cases leaves user null and is reported as a user that
                                // doesn't exist.
                                switch (Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLIdentificationData)
                                {
                                    case (IdentificationDataEnum.Guid):
                                        user = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(userData);
                                        break;
                                    case (IdentificationDataEnum.UserName):
                                        // When DomainUserName.ContainsDomain returns true, the
                                        // name is looked up in LDAP storage, otherwise in SQL
                                        // storage.
                                        user = Requestor.Application.Core.Users.MembershipR.GetUser(userData, Requestor.Application.Security.DomainUserName.ContainsDomain(userData) ? UserAccountStorageEnum.LDAP : UserAccountStorageEnum.SQL);
                                        break;
                                    case (IdentificationDataEnum.Email):
                                        user = Requestor.Application.Core.Users.MembershipR.GetUserByEmail(userData);
                                        break;
                                }

                                if (user != null)
                                {
                                    
                                    AccountController.SetAuthCookie(user.UserName, false, user.UserProviderKey, true);

                                    // returnUrl comes from the posted form and is followed only
                                    // when Url.IsLocalUrl accepts it. An absolute URL to another
                                    // host falls through to the LogOn action.
                                    if (!string.IsNullOrEmpty(Request.Form["returnUrl"]) && Url.IsLocalUrl(Request.Form["returnUrl"]))
                                    {
                                        return Redirect(Request.Form["returnUrl"]);
                                    }
                                    else
                                    {
                                        return RedirectToAction("LogOn", "Account", new { returnUrl = "" });
                                    }

                                }
                                else
                                    model.ErrorMessage = ControllerResources.ExternalAccounts.SingleSignOnSAMLController.ErrorUserDoesntExist + " " + userData;
                            }
                            else
                                model.ErrorMessage = ControllerResources.ExternalAccounts.SingleSignOnSAMLController.ErrorNameIdEmpty;
                        }
                        else
                            model.ErrorMessage = ControllerResources.ExternalAccounts.SingleSignOnSAMLController.ErrorInvalidSAML;
                    }
                    catch
                    {
                        // Any exception from decoding, parsing, verifying or looking up the user
                        // ends here as the invalid SAML message, with the exception's detail
                        // dropped.
                        model.ErrorMessage = ControllerResources.ExternalAccounts.SingleSignOnSAMLController.ErrorInvalidSAML;
                    }
                }
                else
                    model.ErrorMessage = ControllerResources.ExternalAccounts.SingleSignOnSAMLController.ErrorEmptySAML;                    
            }
            else
                model.ErrorMessage = ControllerResources.ExternalAccounts.SingleSignOnSAMLController.ErrorSAMLIsInactive;                


            // Reached only on failure, with ErrorMessage set by exactly one of the branches above.
            return View(model);
        }


        /// <summary>
        /// Starts sign-in by building a fresh AuthnRequest and redirecting the browser to the
        /// provider's login URL. No RelayState is passed.
        /// </summary>
        [AllowAnonymous]
        public void Login()
        {
            string StringAuthRemoteLoginURL = Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLRemoteLoginURL;

            // The issuer and consumer URL sent here are the same values IsValid later demands as
            // audience and recipient.
            RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnSAMLController.AuthRequest request = new RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnSAMLController.AuthRequest(Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLIdentificator, Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.GetSAMLEndPoint());
            string samlURL = request.GetRedirectUrl(StringAuthRemoteLoginURL);
            // The action returns void, so it redirects through HttpContext.
            // HttpResponse.Redirect(string) ends the response.
            System.Web.HttpContext.Current.Response.Redirect(samlURL);
        }

        /// <summary>
        /// The browser is redirected only when a logout URL is configured and the provider key
        /// finds a user. Otherwise the action returns without redirecting.
        /// </summary>
        [AllowAnonymous]
        public void Logout(string UserProviderKey)
        {
            string StringAuthRemoteLogoutURL = Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLRemoteLogoutURL;

            if (!string.IsNullOrEmpty(StringAuthRemoteLogoutURL))
            {
                string userData = string.Empty;

                Requestor.Application.Core.Users.MembershipUserR user = Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(UserProviderKey);
                if (user != null)
                {
                    // Mirrors the lookup in Index, so the NameID sent here is the same kind of
                    // identifier the provider supplied at sign-in. An unmatched enum value leaves
                    // userData empty, and the NameID element is written empty.
                    switch (Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLIdentificationData)
                    {
                        case (IdentificationDataEnum.Guid):
                            userData = user.UserProviderKey;
                            break;
                        case (IdentificationDataEnum.UserName):
                            userData = user.UserName;
                            break;
                        case (IdentificationDataEnum.Email):
                            userData = user.Email;
                            break;
                    }

                    RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnSAMLController.LogoutRequest request = new RequestorWebMVC.Areas.ExternalAccounts.Controllers.SingleSignOnSAMLController.LogoutRequest(Requestor.Application.Core.Config.SingleSignOnConfig.loadedConfig.SAMLIdentificator, userData);
                    string samlURL = request.GetRedirectUrl(StringAuthRemoteLogoutURL);
                    System.Web.HttpContext.Current.Response.Redirect(samlURL);
                }
            }
        }

        /// <summary>
        /// Describes RSA PKCS#1 v1.5 signatures with SHA-256. Once Init registers it with
        /// CryptoConfig, SignedXml can check signatures that use the rsa-sha256 algorithm
        /// identifier.
        /// </summary>
        public sealed class RSAPKCS1SHA256SignatureDescription : SignatureDescription
        {
            /// <summary>
            /// Set after the first registration, so later calls to Init skip
            /// CryptoConfig.AddAlgorithm.
            /// </summary>
            private static bool _initialized;
            public RSAPKCS1SHA256SignatureDescription()
            {
                // CryptoConfig creates these algorithms from their full type names.
                KeyAlgorithm = typeof(System.Security.Cryptography.RSACryptoServiceProvider).FullName;
                DigestAlgorithm = typeof(System.Security.Cryptography.SHA256Managed).FullName;
                FormatterAlgorithm = typeof(System.Security.Cryptography.RSAPKCS1SignatureFormatter).FullName;
                DeformatterAlgorithm = typeof(System.Security.Cryptography.RSAPKCS1SignatureDeformatter).FullName;
            }
            public override AsymmetricSignatureDeformatter CreateDeformatter(AsymmetricAlgorithm key)
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                RSAPKCS1SignatureDeformatter item = new RSAPKCS1SignatureDeformatter(key);
                // The hash is fixed to SHA-256, matching the algorithm identifier this description
                // is registered under.
                item.SetHashAlgorithm("SHA256");
                return item;
            }
            /// <summary>
            /// Same as CreateDeformatter, but produces signatures instead of verifying them.
            /// </summary>
            public override AsymmetricSignatureFormatter CreateFormatter(AsymmetricAlgorithm key)
            {
                if (key == null)
                {
                    throw new ArgumentNullException("key");
                }
                RSAPKCS1SignatureFormatter item = new RSAPKCS1SignatureFormatter(key);
                item.SetHashAlgorithm("SHA256");
                return item;
            }
            /// <summary>
            /// The Response, AuthRequest and LogoutRequest constructors all call Init, so the
            /// algorithm is registered before the first CheckSignature runs.
            /// </summary>
            public static void Init()
            {
                if (!_initialized)
                {
                    // Maps the XML-DSig rsa-sha256 algorithm identifier to this description.
                    CryptoConfig.AddAlgorithm(typeof(RSAPKCS1SHA256SignatureDescription), "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256");
                }
                _initialized = true;
            }
        }

        /// <summary>
        /// Wraps one posted SAML response. The certificate is set by the constructor, and the
        /// document by LoadXml. IsValid and GetNameID both read the first assertion under the root
        /// Response.
        /// </summary>
        public class Response
        {
            /// <summary>
            /// _xmlDoc and _xmlNameSpaceManager are set together by LoadXml. Calling IsValid or
            /// GetNameID before a load hits a null document.
            /// </summary>
            protected XmlDocument _xmlDoc;
            protected readonly X509Certificate2 _certificate;
            protected XmlNamespaceManager _xmlNameSpaceManager;
            // The IDs of the assertions already taken, each kept until its NotOnOrAfter: an assertion is taken once.
            private static readonly Dictionary<string, DateTime> _usedAssertionIds = new Dictionary<string, DateTime>();

            /// <summary>
            /// Keeps only the low 8 bits of each character. For example, 'A' (0x0041) becomes 0x41,
            /// and 0x0141 becomes 0x41 as well.
            /// </summary>
            private static byte[] StringToByteArray(string st)
            {
                byte[] bytes = new byte[st.Length];
                for (int i = 0; i < st.Length; i++)
                {
                    bytes[i] = (byte)st[i];
                }
                return bytes;
            }

            // Retrieve the loaded xml document as a string.
            public string Xml
            {
                get
                {
                    return _xmlDoc.OuterXml;
                }
            }

            /// <summary>
            /// Chains to the byte constructor first, so the algorithm is registered and the
            /// certificate loaded before the XML is parsed.
            /// </summary>
            public Response(string certificateStr, string responseString) : this(StringToByteArray(certificateStr))
            {
                LoadXmlFromBase64(responseString);
            }

            /// <summary>
            /// Leaves the document unloaded. Callers must call LoadXml or LoadXmlFromBase64 before
            /// IsValid or GetNameID.
            /// </summary>
            public Response(string certificateStr) : this(StringToByteArray(certificateStr)) { }

            public Response(byte[] certificateBytes)
            {
                SingleSignOnSAMLController.RSAPKCS1SHA256SignatureDescription.Init();
                // Throws CryptographicException when the bytes are not a certificate
                // X509Certificate2 can read. Index catches that exception.
                _certificate = new X509Certificate2(certificateBytes);
            }

            public void LoadXml(string xml)
            {
                // Load the xml
                _xmlDoc = new XmlDocument();
                // Signature digests are computed over the exact text. Dropping whitespace would
                // change the canonical form, and CheckSignature would fail.
                _xmlDoc.PreserveWhitespace = true;
                // With no resolver, DTDs and external entities referenced by the posted XML are
                // not fetched while parsing.
                _xmlDoc.XmlResolver = null;
                _xmlDoc.LoadXml(xml);
                // The manager is built on this document's NameTable, so it is recreated on every
                // load.
                _xmlNameSpaceManager = GetNamespaceManager(); //lets us search xpath queries easier
            }

            // Load the xml from base 64, typically a http response
            public void LoadXmlFromBase64(string response)
            {
                // Invalid Base64 throws FormatException. The decoded bytes are read as UTF-8 text.
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                this.LoadXml(encoding.GetString(Convert.FromBase64String(response)));
            }

            // Determine if the document contains a valid signature, and an unexpired assertion not taken
            // before, for this service provider (audience) at this endpoint (recipient)
            public bool IsValid(string audience, string recipient)
            {

                // The "//" search covers the whole document, so a signature inside the assertion
                // is found as well as one on the response. Only the first match in document order
                // is used.
                XmlNodeList nodeList = _xmlDoc.SelectNodes("//ds:Signature", _xmlNameSpaceManager);
                SignedXml signedXml = new SignedXml(_xmlDoc);

                // Check arguments.
                if (nodeList.Count == 0)
                {
                    return false;
                }

                // The && chain short-circuits, and its order matters. The reference check gates
                // CheckSignature. IsReplayed runs only after IsExpired has found a parseable
                // NotOnOrAfter, which IsReplayed parses without checking. An ID is recorded only
                // after every other check passes. CheckSignature with true verifies against the
                // certificate's key without building its chain.
                signedXml.LoadXml((XmlElement)nodeList[0]);  // Load the first <signature> node.
                // Check the signature and return the result.
                return ValidateSignatureReference(signedXml) && signedXml.CheckSignature(_certificate, true) && !IsExpired() && IsForServiceProvider(audience, recipient) && !IsReplayed();
            }

            /// <summary>
            /// Accepts exactly one reference, pointing at either the root element or the first
            /// assertion under the root Response. A reference URI of "#abc" yields the ID "abc". An
            /// empty URI makes Substring(1) throw ArgumentOutOfRangeException, which Index catches.
            /// </summary>
            private bool ValidateSignatureReference(SignedXml signedXml)
            {
                if (signedXml.SignedInfo.References.Count != 1)
                    return false;

                var reference = (Reference)signedXml.SignedInfo.References[0];
                var id = reference.Uri.Substring(1);

                var idElement = signedXml.GetIdElement(_xmlDoc, id);

                // A signature on the whole response covers everything inside it, including the
                // assertion.
                if (idElement == _xmlDoc.DocumentElement)
                    return true;

                // This is the same first assertion that the Assertion[1] paths below read. The
                // expiry, audience, replay and NameID checks therefore look at the element the
                // signature covers.
                var assertionNode = _xmlDoc.SelectSingleNode("/samlp:Response/saml:Assertion", _xmlNameSpaceManager) as XmlElement;
                if (assertionNode != idElement)
                    return false;

                return true;
            }

            // An assertion without NotOnOrAfter counts as expired.
            private bool IsExpired()
            {
                // MinValue stays when the attribute is missing or can't be parsed, so such an
                // assertion always counts as expired.
                DateTime expiration = DateTime.MinValue;
                var node = _xmlDoc.SelectSingleNode("/samlp:Response/saml:Assertion[1]/saml:Subject/saml:SubjectConfirmation/saml:SubjectConfirmationData", _xmlNameSpaceManager);
                if (node != null && node.Attributes["NotOnOrAfter"] != null)
                {
                    // A value with a trailing Z parses to local time, and ToUniversalTime turns it
                    // back into UTC before the comparison.
                    DateTime.TryParse(node.Attributes["NotOnOrAfter"].Value, out expiration);
                }
                return DateTime.UtcNow > expiration.ToUniversalTime();
            }

            // As the SAML 2.0 Web Browser SSO profile asks: each audience restriction of the assertion names this
            // service provider, and the bearer confirmation names this endpoint as its recipient.
            private bool IsForServiceProvider(string audience, string recipient)
            {
                // Every AudienceRestriction must hold at least one Audience equal to audience
                // after trimming. Suppose one restriction lists "sp-a" and "sp-b" and another
                // lists only "sp-c": with "sp-a" the second fails, so the result is false. With no
                // restrictions at all, the result is also false.
                var restrictions = _xmlDoc.SelectNodes("/samlp:Response/saml:Assertion[1]/saml:Conditions/saml:AudienceRestriction", _xmlNameSpaceManager).Cast<XmlNode>().ToList();
                var node = _xmlDoc.SelectSingleNode("/samlp:Response/saml:Assertion[1]/saml:Subject/saml:SubjectConfirmation/saml:SubjectConfirmationData", _xmlNameSpaceManager);
                // Recipient is compared exactly, with case and whitespace kept. A missing
                // attribute yields null, which fails unless recipient is null.
                return restrictions.Count > 0
                    && restrictions.All(r => r.SelectNodes("saml:Audience", _xmlNameSpaceManager).Cast<XmlNode>().Any(a => a.InnerText.Trim() == audience))
                    && node?.Attributes["Recipient"]?.Value == recipient;
            }

            // Remembers the assertion's ID until its NotOnOrAfter (IsExpired has read it); true for an ID taken before.
            private bool IsReplayed()
            {
                // An assertion without an ID gets null here and is treated as replayed, so it is
                // rejected.
                var id = _xmlDoc.SelectSingleNode("/samlp:Response/saml:Assertion[1]/@ID", _xmlNameSpaceManager)?.Value;
                var node = _xmlDoc.SelectSingleNode("/samlp:Response/saml:Assertion[1]/saml:Subject/saml:SubjectConfirmation/saml:SubjectConfirmationData", _xmlNameSpaceManager);
                // Parse succeeds here because IsExpired has already rejected a missing or
                // unparseable NotOnOrAfter.
                DateTime expiration = DateTime.Parse(node.Attributes["NotOnOrAfter"].Value).ToUniversalTime();
                // The dictionary is static and shared by concurrent requests, so every read and
                // write happens under this lock.
                lock (_usedAssertionIds)
                {
                    // Drops entries past their expiry on each call, so the dictionary holds only
                    // unexpired assertions. ToList copies the keys first, because a dictionary
                    // can't be changed while it is enumerated.
                    foreach (var used in _usedAssertionIds.Where(x => x.Value < DateTime.UtcNow).Select(x => x.Key).ToList())
                        _usedAssertionIds.Remove(used);
                    if (id == null || _usedAssertionIds.ContainsKey(id))
                        return true;
                    // Once its NotOnOrAfter passes, an ID is forgotten. A repeat after that is
                    // still rejected, by IsExpired.
                    _usedAssertionIds.Add(id, expiration);
                    return false;
                }
            }

            public string GetNameID()
            {
                // Returns the NameID text untrimmed. A missing NameID makes SelectSingleNode
                // return null and throws NullReferenceException.
                return _xmlDoc.SelectSingleNode("/samlp:Response/saml:Assertion[1]/saml:Subject/saml:NameID", _xmlNameSpaceManager).InnerText;
            }

            // Load the XmlNamespaceManager
            private XmlNamespaceManager GetNamespaceManager()
            {
                // The ds, saml and samlp prefixes are bound here. The XPath queries use them
                // whatever prefixes the posted document uses.
                XmlNamespaceManager xmlNamespaceManager = new XmlNamespaceManager(_xmlDoc.NameTable);
                xmlNamespaceManager.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
                xmlNamespaceManager.AddNamespace("saml", "urn:oasis:names:tc:SAML:2.0:assertion");
                xmlNamespaceManager.AddNamespace("samlp", "urn:oasis:names:tc:SAML:2.0:protocol");
                return xmlNamespaceManager;
            }
        }


        /// <summary>
        /// Builds a SAML AuthnRequest for the HTTP-Redirect binding, carrying a fresh ID and an
        /// issue time captured when the object is constructed.
        /// </summary>
        public class AuthRequest
        {

            /// <summary>
            /// XML IDs must not begin with a digit, and a Guid string can, so the leading
            /// underscore keeps the ID valid.
            /// </summary>
            public string _id; // Random ID that we will get back from the IDP
            private string _issue_instant;
            private string _issuer;
            private string _assertionConsumerServiceUrl;

            public AuthRequest(string issuer, string assertionConsumerServiceUrl)
            {
                SingleSignOnSAMLController.RSAPKCS1SHA256SignatureDescription.Init();
                // Start populating the fields
                _id = "_" + Guid.NewGuid().ToString();
                // UTC with whole seconds. The invariant culture keeps the format independent of
                // the server culture, and the T and Z are written literally.
                this._issue_instant = (DateTime.Now).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                this._issuer = issuer;
                this._assertionConsumerServiceUrl = assertionConsumerServiceUrl;
            }

            /// <summary>
            /// Format of the AuthRequest output.
            /// </summary>
            public enum AuthRequestFormat
            {
                /// <summary>
                /// Encode in Base64 and Raw DEFLATE compression
                /// </summary>
                Base64 = 1
            }

            /// <summary>
            /// Gets the request in query string format.
            /// </summary>
            /// <param name="format">Format of AuthRequest.</param>
            public string GetRequest(AuthRequestFormat format)
            {
                using (StringWriter sw = new StringWriter())
                {

                    XmlWriterSettings xws = new XmlWriterSettings();
                    xws.OmitXmlDeclaration = true;

                    using (XmlWriter xw = XmlWriter.Create(sw, xws))
                    {
                        xw.WriteStartElement("samlp", "AuthnRequest", "urn:oasis:names:tc:SAML:2.0:protocol");
                        xw.WriteAttributeString("ID", _id);
                        xw.WriteAttributeString("Version", "2.0");
                        xw.WriteAttributeString("IssueInstant", this._issue_instant);
                        // Asks the provider to answer by HTTP-POST, which is how Index receives
                        // SAMLResponse.
                        xw.WriteAttributeString("ProtocolBinding", "urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST");
                        xw.WriteAttributeString("AssertionConsumerServiceURL", this._assertionConsumerServiceUrl);

                        xw.WriteStartElement("saml", "Issuer", "urn:oasis:names:tc:SAML:2.0:assertion");
                        xw.WriteString(_issuer);
                        xw.WriteEndElement();

                        xw.WriteStartElement("samlp", "NameIDPolicy", "urn:oasis:names:tc:SAML:2.0:protocol");
                        // The unspecified format leaves the choice of NameID format to the
                        // identity provider.
                        xw.WriteAttributeString("Format", "urn:oasis:names:tc:SAML:1.1:nameid-format:unspecified");
                        // this attribute means that we  don't want transient session identifiers. We want some middle-term user identifiers like email, login or something.
                        xw.WriteAttributeString("AllowCreate", "true");
                        xw.WriteEndElement();

                        xw.WriteEndElement();
                    }

                    // sw is read only after the using block has disposed the XmlWriter, which
                    // flushes the XML into it.
                    if (format == AuthRequestFormat.Base64)
                    {
                        var ms = new MemoryStream();
                        // DeflateStream writes raw DEFLATE with no zlib header, which is what the
                        // redirect binding carries. leaveOpen is true so ms stays readable after
                        // the writer closes.
                        var targetStream = new DeflateStream(ms, CompressionMode.Compress, true);

                        // UTF8Encoding(false) writes no byte-order mark, so the compressed data
                        // starts with the XML itself.
                        var sw1 = new StreamWriter(targetStream, new UTF8Encoding(false));
                        sw1.Write(sw.ToString());
                        // Close flushes the writer and the final deflate block. Reading ms before
                        // this would yield truncated data.
                        sw1.Close();

                        // GetBuffer can be longer than the data written, so only ms.Length bytes
                        // are encoded.
                        return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length, Base64FormattingOptions.None);
                    }

                    return null; // Should never get here
                }
            }

            /// <summary>
            /// Gets the redirect URL (combining SAMLEndpoint, AuthRequest, and RelayState)
            /// </summary>
            /// <param name="samlEndpoint">The SAML endpoint is the IDP endpoint that we are sending the saml request to </param>
            /// <param name="relayState">the relay state is a piece of data that the IDP will send back to us so that we know where to go after we send a response</param>
            public string GetRedirectUrl(string samlEndpoint, string relayState = null)
            {

                // Get the saml endpoint in shape. It may have a partial querystring or not, we need to know
                var samlEndpointDelimiter = samlEndpoint.Contains("?") ? "&" : "?";

                // Redirect to the SAML endpoint with the
                var url = samlEndpoint + samlEndpointDelimiter + "SAMLRequest=" + HttpUtility.UrlEncode(this.GetRequest(AuthRequestFormat.Base64));

                // Add the relay state to the Url if there is one.
                if (!String.IsNullOrEmpty(relayState))
                {
                    // Example: an endpoint ending in "?app=1" gets "&SAMLRequest=…", and one with
                    // no query gets "?SAMLRequest=…". UrlEncode escapes the '+', '/' and '=' of
                    // the Base64 text. RelayState is added only when it is non-empty.
                    url = url + "&RelayState=" + HttpUtility.UrlEncode(relayState);
                }

                return url;
            }
        }

        /// <summary>
        /// Builds a SAML LogoutRequest the same way AuthRequest builds its request. It carries the
        /// user's NameID in place of a NameIDPolicy and a consumer URL.
        /// </summary>
        public class LogoutRequest
        {

            /// <summary>
            /// A fresh underscore-prefixed Guid per instance, for the same XML ID rule as
            /// AuthRequest.
            /// </summary>
            public string _id; // Random ID that we will get back from the IDP
            private string _issue_instant;
            private string _issuer;
            private string _name_id;

            public LogoutRequest(string issuer, string nameId)
            {
                SingleSignOnSAMLController.RSAPKCS1SHA256SignatureDescription.Init();

                // Start populating the fields
                _id = "_" + Guid.NewGuid().ToString();
                // UTC with whole seconds and invariant culture, in the same format AuthRequest
                // uses.
                this._issue_instant = (DateTime.Now).ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
                this._issuer = issuer;
                this._name_id = nameId;
            }

            /// <summary>
            /// Format of the LogoutRequest output.
            /// </summary>
            public enum LogoutRequestFormat
            {
                /// <summary>
                /// Encode in Base64 and Raw DEFLATE compression
                /// </summary>
                Base64 = 1
            }

            /// <summary>
            /// Gets the request in query string format.
            /// </summary>
            /// <param name="format">Format of LogoutRequest.</param>
            public string GetRequest(LogoutRequestFormat format)
            {
                using (StringWriter sw = new StringWriter())
                {

                    XmlWriterSettings xws = new XmlWriterSettings();
                    xws.OmitXmlDeclaration = true;

                    using (XmlWriter xw = XmlWriter.Create(sw, xws))
                    {
                        xw.WriteStartElement("samlp", "LogoutRequest", "urn:oasis:names:tc:SAML:2.0:protocol");
                        xw.WriteAttributeString("ID", _id);
                        xw.WriteAttributeString("Version", "2.0");
                        xw.WriteAttributeString("IssueInstant", this._issue_instant);
                        xw.WriteAttributeString("ProtocolBinding", "urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST");

                        xw.WriteStartElement("saml", "Issuer", "urn:oasis:names:tc:SAML:2.0:assertion");
                        xw.WriteString(_issuer);
                        xw.WriteEndElement();

                        xw.WriteStartElement("saml", "NameID", "urn:oasis:names:tc:SAML:2.0:assertion");
                        // The format is always the transient URN, whichever identifier Logout
                        // passes as the NameID.
                        xw.WriteAttributeString("Format", "urn:oasis:names:tc:SAML:2.0:nameid-format:transient");
                        xw.WriteString(_name_id);
                        xw.WriteEndElement();

                        xw.WriteEndElement();
                    }

                    // Deflates and Base64-encodes the XML exactly as AuthRequest.GetRequest does:
                    // the writer is disposed first, there is no BOM, and only ms.Length bytes are
                    // encoded.
                    if (format == LogoutRequestFormat.Base64)
                    {
                        var ms = new MemoryStream();
                        var targetStream = new DeflateStream(ms, CompressionMode.Compress, true);

                        var sw1 = new StreamWriter(targetStream, new UTF8Encoding(false));
                        sw1.Write(sw.ToString());
                        sw1.Close();

                        return Convert.ToBase64String(ms.GetBuffer(), 0, (int)ms.Length, Base64FormattingOptions.None);
                    }

                    return null; // Should never get here
                }
            }

            /// <summary>
            /// Gets the redirect URL (combining SAMLEndpoint, LogoutRequest, and RelayState)
            /// </summary>
            /// <param name="samlEndpoint">The SAML endpoint is the IDP endpoint that we are sending the saml request to </param>
            /// <param name="relayState">the relay state is a piece of data that the IDP will send back to us so that we know where to go after we send a response</param>
            public string GetRedirectUrl(string samlEndpoint, string relayState = null)
            {

                // Get the saml endpoint in shape. It may have a partial querystring or not, we need to know
                var samlEndpointDelimiter = samlEndpoint.Contains("?") ? "&" : "?";

                // Redirect to the SAML endpoint with the
                var url = samlEndpoint + samlEndpointDelimiter + "SAMLRequest=" + HttpUtility.UrlEncode(this.GetRequest(LogoutRequestFormat.Base64));

                // Add the relay state to the Url if there is one.
                if (!String.IsNullOrEmpty(relayState))
                {
                    // The endpoint delimiter and encoding work as in AuthRequest.GetRedirectUrl.
                    // RelayState is added only when it is non-empty.
                    url = url + "&RelayState=" + HttpUtility.UrlEncode(relayState);
                }

                return url;
            }
        }
    }
}
