/*
 * Stores the password policy as XML in App_Data and pushes it into the SQL user manager. Load
 * creates a default file through Save when none exists, deserializes it into the static
 * loadedConfig and applies it, while Save writes the instance and applies it. The Get methods work
 * out each effective setting from PasswordPolicyType: Basic and Advance use fixed values or the
 * static defaults, and only Custom reads the instance fields. ApplyConfig reads RequireUniqueEmail
 * from RequestorConfig.loadedConfig, so that config must be loaded before this one is applied.
 */
using Requestor.Application.Security;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.IO;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Config
{
    /// <summary>
    /// aplikacni konfigurace hesel
    /// </summary>
    public class PasswordPolicyConfig
    {
        /// <summary>
        /// nacteny konfiguracni soubor
        /// </summary>
        [XmlIgnore] public static PasswordPolicyConfig loadedConfig = null;
        /// <summary>
        /// konfiguracni soubor
        /// </summary>
        [XmlIgnore] public static string configFileName = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data/" + "PasswordPolicyConfig.xml");

        /// <summary>
        /// default delka hesla
        /// </summary>
        [XmlIgnore] public static int MinLengthBasic = 5;
        /// <summary>
        /// default delka hesla
        /// </summary>
        [XmlIgnore] public static int MinLengthAdvance = 8;
        /// <summary>
        /// default pocet pokusu o zadani hesla
        /// </summary>
        [XmlIgnore] public static int NumberOfAttempsBasic = 10;
        /// <summary>
        /// default cas zaknihovani v minutach
        /// </summary>
        [XmlIgnore] public static LockTimeEnum LockTimeDefault = LockTimeEnum.Min5;

        /// <summary>
        /// konstruktor
        /// </summary>
        public PasswordPolicyConfig()
        {
        }

        //- Metody ---------------------------------------------------

        /// <summary>
        /// ulozi konfiguraci
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // The method either returns true or throws, because try/finally has no catch and
            // result is set only after the bytes are written.
            bool result = false;
            XmlSerializer currentSerializer = new XmlSerializer(typeof(PasswordPolicyConfig));
            MemoryStream memoryStream = new MemoryStream();
            // Serializing into memory before the FileStream opens means a serialization error
            // throws before FileMode.Create truncates the existing file.
            currentSerializer.Serialize(memoryStream, this);
            try
            {
                using (FileStream currentFileStream = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    lock (currentFileStream)
                    {
                        using (BinaryWriter writer = new BinaryWriter(currentFileStream))
                        {
                            writer.Write(memoryStream.ToArray());
                            result = true;
                        }
                    }
                }
            }
            finally
            {
                memoryStream.Close();
            }

            // This applies the instance being saved, not loadedConfig, so the user manager takes
            // the new settings even though loadedConfig still points to the old object.
            ApplyConfig();

            return result;
        }

        /// <summary>
        /// nacte konfiguraci
        /// </summary>
        public static void Load()
        {
            // pokud neexistuje xml tak se vytvori
            if (!File.Exists(configFileName))
            {
                // The default instance's Save also calls ApplyConfig, so on a first run the
                // defaults are applied twice, once here and once after reading the file back.
                PasswordPolicyConfig newConfig = new PasswordPolicyConfig();
                newConfig.Save();
            }

            PasswordPolicyConfig currentConfig = null;
            XmlSerializer currentXMLSerializer = new XmlSerializer(typeof(PasswordPolicyConfig));

            // FileShare.None makes any other open of this file fail with an IOException while the
            // read is running.
            using (FileStream currentFileStream = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader reader = new StreamReader(currentFileStream))
                {
                    currentConfig = (PasswordPolicyConfig)currentXMLSerializer.Deserialize(reader);
                }
            }

            // loadedConfig is replaced before ApplyConfig runs, so the static reference is already
            // updated even if applying throws.
            loadedConfig = currentConfig;
            loadedConfig.ApplyConfig();
        }

        private void ApplyConfig()
        {
            // If no SQL storage manager is registered, nothing is applied and the policy stays
            // only in the file and loadedConfig.
            if (UserManagers.StorageManagerList.ContainsKey(UserAccountStorageEnum.SQL))
            {
                SQLUserManager currentManager = UserManagers.StorageManagerList[UserAccountStorageEnum.SQL] as SQLUserManager;
                currentManager.MaxFailedAttemptsBeforeLockout = GetNumberOfAttemps();
                // The integer value of LockTimeEnum is read as a number of minutes.
                currentManager.DefaultAccountLockoutTime = TimeSpan.FromMinutes(GetLockTime());
                // A new UserValidator replaces any existing one each time the policy is applied.
                // User names may contain characters other than letters and digits.
                currentManager.UserValidator = new Microsoft.AspNet.Identity.UserValidator<User>(currentManager)
                {
                    RequireUniqueEmail = RequestorConfig.loadedConfig.AuthentificationModules.Sql.RequireUniqueEmail,
                    AllowOnlyAlphanumericUserNames = false
                };
                // RequireLowercase and RequireUppercase both come from the one upper and lower
                // case setting, and RequireDigit comes from the character and number setting. The
                // user name or email rule, expiration and history are not passed to this
                // validator.
                currentManager.PasswordValidator = new Microsoft.AspNet.Identity.PasswordValidator
                {
                    RequiredLength = this.GetMinLength(),
                    RequireDigit = GetPasswordMustContainCharactesAndNumbers(),
                    RequireLowercase = GetPasswordMustContainSmallAndBigCharacters(),
                    RequireUppercase = GetPasswordMustContainSmallAndBigCharacters(),
                    RequireNonLetterOrDigit = GetPasswordMustContainSpecialCharacter()
                };
            }
        }

        /// <summary>
        /// vrati min delku hesla
        /// </summary>
        /// <returns></returns>
        public int GetMinLength()
        {
            // For example, Basic gives 5, Advance gives 8 and Custom gives the MinLength field,
            // which defaults to 5. Any other type falls through to the Basic value.
            int result = MinLengthBasic;
            switch (this.PasswordPolicyType)
            {
                case PasswordPolicyTypeEnum.Advance: result = MinLengthAdvance; break;
                case PasswordPolicyTypeEnum.Custom: result = this.MinLength; break;
            }
            return result;
        }

        /// <summary>
        /// vrati pocet pokusu
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfAttemps()
        {
            // Basic and Advance share the static value of 10, while Custom uses the field, which
            // defaults to 3. Switching to Custom without editing the field therefore lowers the
            // allowed attempts from 10 to 3.
            int result = NumberOfAttempsBasic;
            if (this.PasswordPolicyType == PasswordPolicyTypeEnum.Custom)
            {
                result = this.NumberOfAttemps;
            }
            return result;
        }

        /// <summary>
        /// vrati dobu zamknuti uctu
        /// </summary>
        /// <returns></returns>
        public int GetLockTime()
        {
            // Every type other than Custom uses LockTimeDefault, the same value the LockTime field
            // starts with.
            int result = (int)LockTimeDefault;
            if (this.PasswordPolicyType == PasswordPolicyTypeEnum.Custom)
            {
                result = (int)this.LockTime;
            }
            return result;
        }

        /// <summary>
        /// vrati nastaveni ze nemuze obsahovat uzivatelske jmeno a email
        /// </summary>
        /// <returns></returns>
        public bool GetPasswordCantContainUserNameOrEmail()
        {
            // Outside Custom this rule is on, but the field defaults to false, so a Custom policy
            // left unedited turns it off.
            bool result = true;
            if (this.PasswordPolicyType == PasswordPolicyTypeEnum.Custom)
            {
                result = this.PasswordCantContainUserNameOrEmail;
            }
            return result;
        }

        /// <summary>
        /// vrati nastaveni musi obsahovat maly velky znak
        /// </summary>
        /// <returns></returns>
        public bool GetPasswordMustContainSmallAndBigCharacters()
        {
            // Basic gives false, Advance gives true and Custom gives the field.
            bool result = false;
            switch (this.PasswordPolicyType)
            {
                case PasswordPolicyTypeEnum.Advance: result = true; break;
                case PasswordPolicyTypeEnum.Custom: result = this.PasswordMustContainSmallAndBigCharacters; break;
            }
            return result;
        }

        /// <summary>
        /// vrati nastaveni musi obsahovat specialni znak
        /// </summary>
        /// <returns></returns>
        public bool GetPasswordMustContainSpecialCharacter()
        {
            // Follows the same Basic false, Advance true, Custom field pattern as the case
            // setting.
            bool result = false;
            switch (this.PasswordPolicyType)
            {
                case PasswordPolicyTypeEnum.Advance: result = true; break;
                case PasswordPolicyTypeEnum.Custom: result = this.PasswordMustContainSpecialCharacter; break;
            }
            return result;
        }

        /// <summary>
        /// vrati nastaveni musi obsahovat cislo a znak
        /// </summary>
        /// <returns></returns>
        public bool GetPasswordMustContainCharactesAndNumbers()
        {
            // Also follows that pattern, and ApplyConfig feeds the result into RequireDigit.
            bool result = false;
            switch (this.PasswordPolicyType)
            {
                case PasswordPolicyTypeEnum.Advance: result = true; break;
                case PasswordPolicyTypeEnum.Custom: result = this.PasswordMustContainCharactesAndNumbers; break;
            }
            return result;
        }

        /// <summary>
        /// vrati expiraci
        /// </summary>
        /// <returns></returns>
        public int GetExpiration()
        {
            // Only Custom returns the integer value of ExpirationEnum. Basic and Advance always
            // return 0.
            int result = 0;
            if(this.PasswordPolicyType == PasswordPolicyTypeEnum.Custom)
            {
                result = (int)this.Expiration;
            }
            return result;
        }

        /// <summary>
        /// vrati nastaveni rozdilu mezi starym a novym heslem
        /// </summary>
        /// <returns></returns>
        public int GetHistoryDifference()
        {
            // Works like GetExpiration: 0 unless the type is Custom, and then the integer value of
            // PasswordHistoryDifferenceEnum.
            int result = 0;
            if (this.PasswordPolicyType == PasswordPolicyTypeEnum.Custom)
            {
                result = (int)this.HistoryDifference;
            }
            return result;
        }

        //- Vlastnosti -------------------------------------------------------------

        /// <summary>
        /// Typ zasad
        /// </summary>
        public PasswordPolicyTypeEnum PasswordPolicyType = PasswordPolicyTypeEnum.Basic;
        /// <summary>
        /// Expirace
        /// </summary>
        public ExpirationEnum Expiration = ExpirationEnum.Never;
        /// <summary>
        /// History
        /// </summary>
        public PasswordHistoryDifferenceEnum HistoryDifference = PasswordHistoryDifferenceEnum.Diff1;
        /// <summary>
        /// min delka hesla
        /// </summary>
        public int MinLength = 5;
        /// <summary>
        /// heslo nemuze obsahovat uzivatelske jmeno
        /// </summary>
        public bool PasswordCantContainUserNameOrEmail = false;
        /// <summary>
        /// heslo musi obsahovat male a velke znaky
        /// </summary>
        public bool PasswordMustContainSmallAndBigCharacters = false;
        /// <summary>
        /// heslo musi obsahovat specialni znak
        /// </summary>
        public bool PasswordMustContainSpecialCharacter = false;
        /// <summary>
        /// heslo musi obsahovat cislo a znak
        /// </summary>
        public bool PasswordMustContainCharactesAndNumbers = false;
        /// <summary>
        /// pocet pokusu
        /// </summary>
        public int NumberOfAttemps = 3;

        /// <summary>
        /// doba zaknihovani
        /// </summary>
        public LockTimeEnum LockTime = LockTimeDefault;
    }
}
