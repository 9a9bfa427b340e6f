using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;


namespace RequestorLicense
{
    /// <summary>
    /// The public fields form the serialized and signed content. Renaming one changes the XML
    /// element name, so existing licence files would no longer populate that field.
    /// </summary>
    public class License
    {

        /// <summary>
        /// This must be set before calling the parameterless LoadLicense.
        /// </summary>
        public static string licenseFileFullname;

        private static License loadedLicense = null;
        /// <summary>
        /// Časové razítko zpozdění načtené licence za stavem licence.
        /// </summary>
        private static DateTime? lastLoadedDateTime = null;



        private int? cache_remainingDaysOfWorking = null;
        private DateTime? cache_remainingDaysOfWorkingLastLoaded = null;

        /// <summary>
        /// Vypočítaný zbývající počet pracovních dnů.
        /// </summary>
        public int? RemainingDaysOfWorking
        {
            get
            {
                // The value is recomputed at most once per day, counted from the last computation
                // in local time. A null expiry is cached as null.
                if (cache_remainingDaysOfWorkingLastLoaded == null || cache_remainingDaysOfWorkingLastLoaded.Value.AddDays(1) < DateTime.Now) // refreshing for every 1 day
                {
                    // The count is measured from today's UTC midnight, and the cast truncates
                    // toward zero. An expiry at noon three days ahead gives 3.5, which becomes 3.
                    // The result turns negative once the date has passed.
                    cache_remainingDaysOfWorking = ExpirationOfWorkingUTC == null ? (int?)null : (int)(ExpirationOfWorkingUTC.Value - DateTime.UtcNow.Date).TotalDays;
                    cache_remainingDaysOfWorkingLastLoaded = DateTime.Now;
                }
                return cache_remainingDaysOfWorking;
            }
        }


        private int? cache_remainingDaysOfUpdating = null;
        private DateTime? cache_remainingDaysOfUpdatingLastLoaded = null;

        /// <summary>
        /// Vypočítaný zbývající počet dnů do ukončení podpory aktualizací.
        /// </summary>
        public int? RemainingDaysOfMaintenance
        {
            get
            {
                // The same daily refresh and truncation rules apply as for RemainingDaysOfWorking.
                if (cache_remainingDaysOfUpdatingLastLoaded == null || cache_remainingDaysOfUpdatingLastLoaded.Value.AddDays(1) < DateTime.Now) // refreshing for every 1 day
                {
                    cache_remainingDaysOfUpdating = ExpirationOfUpdatingUTC == null ? (int?)null : (int)(ExpirationOfUpdatingUTC.Value - DateTime.UtcNow.Date).TotalDays;
                    cache_remainingDaysOfUpdatingLastLoaded = DateTime.Now;
                }
                return cache_remainingDaysOfUpdating;
            }
        }



        private static License LoadLicense(string licenseFullname)
        {

            // A licence already in memory is reused for up to one day after it was loaded. After
            // that the file is read and verified again. The path argument is ignored while the
            // cache is still valid.
            if (!( // not valid
                    (loadedLicense != null) 
                    &&
                    (lastLoadedDateTime == null || lastLoadedDateTime.Value.AddDays(1) >= DateTime.Now) // loaded today
                ))
            {
                // A missing file or a failed verification throws instead of returning null. In
                // both cases the previously cached licence has already been replaced or left
                // untouched.
                if (!File.Exists(licenseFullname))
                {
                    throw new Exception("License File Not Found");
                }

                string licenseErrorDetails;
                loadedLicense = License.Load(licenseFullname, out licenseErrorDetails);
                if (loadedLicense == null)
                {
                    throw new Exception("License: " + licenseErrorDetails);
                }

                lastLoadedDateTime = DateTime.Now;

            }

            return loadedLicense;
        }

        #region Public key
        /// <summary>
        /// Only the public half is embedded. It must match the private key that Save is given, or
        /// every saved licence is rejected on load.
        /// </summary>
        private static readonly string publicKeyXml = @"
            <RSAKeyValue>
              <Modulus>wD+ev+UcWNkDpRs0KTZJHqe/goMfscULfv6Y9a9/lmLGEhL0TcCrPxc1intZH8f/uk5odvBCeWeIzP5fFTinc/+o2RJf1UtIT3V3MVtQZ8OgzDaQZcN2WH2VPCshx2Yo6FietjfU0EfuZFOL/VekUswG7me8uWowHlkKbnXXMfs=</Modulus>
              <Exponent>AQAB</Exponent>
            </RSAKeyValue>
            ";
        #endregion



        /// <summary>
        /// ID licence.
        /// </summary>
        public Guid LicenseId;

        #region Variant

        /// <summary>
        /// Dodavaná varianta software.
        /// </summary>
        public VariantsEnum Variant;

        #endregion

        /// <summary>
        /// Kdo produkt dodal.
        /// </summary>
        public string Issuer;

        /// <summary>
        /// Datum vystavení licence.
        /// </summary>
        public DateTime IssueDateUTC;
        /// <summary>
        /// Poznámka vystavení licence.
        /// </summary>
        public string IssueNote;

        /// <summary>
        /// Zákazník.
        /// </summary>
        public string Customer;

        /// <summary>
        /// Osoba opráněná k využívání licence - kontaktní osoba na straně zákazníka.
        /// </summary>
        public string CustomerContact;

        /// <summary>
        /// Název dodané instalace/domény.
        /// </summary>
        public string FullSiteName;

        /// <summary>
        /// Pojmenování licence.
        /// </summary>
        public string LicenseName;


        #region Expirations

        /// <summary>
        /// Konec podpory (patche a aktualizace).
        /// </summary>
        public DateTime? ExpirationOfUpdatingUTC;

        /// <summary>
        /// Konec platnosti licence. Buď provozní (lhůta na službu nebo použití) nebo celkový (použití bez služeb).
        /// </summary>
        public DateTime? ExpirationOfWorkingUTC;

        #endregion


        /// <summary>
        /// Maximální počet operátorů.
        /// </summary>
        public int? Operators;


        public static License LoadLicense()
        {
            return LoadLicense(licenseFileFullname);
        }

        #region Licence file loading and creating

        /// <summary>
        /// Loads license from file and verifies it.
        /// </summary>
        /// <param name="filename">File name of license to verify.</param>
        /// <param name="error">Error info.</param>
        public static License Load(string filename, out string error)
        {
            try
            {
                byte[] bytes = File.ReadAllBytes(filename);

                using (MemoryStream memoryStream = new MemoryStream(bytes))
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(License));
                    License license = (License)xmlSerializer.Deserialize(memoryStream);

                    // The signature is checked against the raw file text, not the deserialized
                    // object, so any edit to the file fails here. The exception is caught below,
                    // and the caller gets null plus the message.
                    CheckXmlSignature(System.Text.Encoding.UTF8.GetString(bytes));

                    error = null;
                    return license;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Signs and saves it to the file. Requires proper private key set.
        /// </summary>
        /// <param name="filename">File name of license to save.</param>
        /// <param name="privateKeyXml">Obsahuje XML klíče se soukromým klíčem pro elektonický podpis licence.</param>
        /// <param name="error">Error info.</param>
        public bool Save(string filename, string privateKeyXml, out string error)
        {
            byte[] output;
            if (Save(out output, privateKeyXml, out error))
            {
                // The file is written only after signing succeeds. A failed save leaves any
                // existing file as it was.
                File.WriteAllBytes(filename, output);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Save(out byte[] output, string privateKeyXml, out string error)
        {
            output = null;
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(License));

            byte[] originalBytes;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Serialization runs outside the try block, so failures here propagate to the
                // caller instead of coming back through error.
                xmlSerializer.Serialize(memoryStream, this);
                originalBytes = memoryStream.ToArray();
            }

            try
            {
                XmlDocument contentDocument = new XmlDocument();
                contentDocument.LoadXml(privateKeyXml);
                AsymmetricAlgorithm rsaKey = new RSACryptoServiceProvider();
                // The XML must contain the private parameters, or ComputeSignature throws. That
                // exception is caught and reported through error with a false result.
                rsaKey.FromXmlString(contentDocument.InnerXml);

                // Now sign it
                XmlDocument signedDocument = new XmlDocument();
                signedDocument.LoadXml(System.Text.Encoding.UTF8.GetString(originalBytes));

                SignedXml signedXml = new SignedXml(signedDocument);
                signedXml.SigningKey = rsaKey;

                // Create 'whole document reference'
                Reference reference = new Reference("");
                // The enveloped transform leaves the Signature element out of the digest. Without
                // it, appending the signature below would break the digest it covers.
                reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                // Exclusive canonicalization normalizes whitespace and namespaces in the signed
                // content. This lets the saved bytes be re-read and still verify.
                reference.AddTransform(new XmlDsigExcC14NTransform());
                signedXml.AddReference(reference);

                // Compute and append the signature to document
                signedXml.ComputeSignature();
                // The signature is appended as the last child of the root element.
                // CheckXmlSignature verifies the first element named Signature.
                signedDocument.DocumentElement.AppendChild(signedXml.GetXml());


                using (MemoryStream memoryStream = new MemoryStream())
                {
                    signedDocument.Save(memoryStream);
                    output =  memoryStream.ToArray();
                }

                error = null;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        private static void CheckXmlSignature(string contentXml)
        {
            XmlDocument signedDocument = new XmlDocument();
            signedDocument.LoadXml(contentXml);
            XmlNodeList nodeList = signedDocument.GetElementsByTagName("Signature");
            if (nodeList.Count == 0)
            {
                throw new Exception("Licence neobsahuje podpis.");
            }

            SignedXml signedXml = new SignedXml(signedDocument);
            XmlElement signatureElement = (XmlElement)nodeList[0];

            signedXml.LoadXml(signatureElement);

            // A signature that carries its own KeyInfo is refused. Only the built-in public key is
            // ever used to verify.
            if (signatureElement.GetElementsByTagName("KeyInfo").Count == 0)
            {
                XmlDocument publicKeyDocument = new XmlDocument();
                publicKeyDocument.LoadXml(publicKeyXml);
                AsymmetricAlgorithm key = new RSACryptoServiceProvider();
                key.FromXmlString(publicKeyDocument.InnerXml);

                // See if the key checks out
                if (!signedXml.CheckSignature(key))
                {
                    throw new Exception("Licence byla modifikována.");
                }
            }
            else
            {
                throw new Exception("Licence obsahuje cizí klíč.");
            }

        }

        #endregion


    }

    /// <summary>
    /// XmlSerializer writes enum members by name. Renaming a member makes existing licence files
    /// fail to deserialize.
    /// </summary>
    public enum VariantsEnum
    {
        Trial = 1,
        Plus = 2,
        Premium = 3,
        Enterprise = 4,
        Commercial = 5
    }


}
