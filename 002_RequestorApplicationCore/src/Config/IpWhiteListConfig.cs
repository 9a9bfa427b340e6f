using Requestor.Application.Core.Utils;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Config
{
    /// <summary>
    /// aplikacni konfigurace vlivu IP adresy na login
    /// </summary>
    public class IpWhiteListConfig
    {
        /// <summary>
        /// nacteny konfiguracni soubor
        /// </summary>
        [XmlIgnore] public static IpWhiteListConfig loadedConfig = null;

        /// <summary>
        /// konfiguracni soubor
        /// </summary>
        [XmlIgnore] public static string configFileName = System.Web.Hosting.HostingEnvironment.MapPath("~/App_Data/" + "IpWhiteListConfig.xml");

        /// <summary>
        /// Built from IpAddressRangeList by GetBalancedTree; it is not stored in the XML and stays
        /// null until Save or Load runs.
        /// </summary>
        [XmlIgnore] public IpAddressUtils.BalancedTreeLeaf root = null;

        /// <summary>
        /// konstruktor
        /// </summary>
        public IpWhiteListConfig()
        {

        }

        //- Metody ---------------------------------------------------

        /// <summary>
        /// ulozi konfiguraci
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Same write pattern as the other config files: serialize to memory, then overwrite
            // the file with exclusive access.
            bool result = false;
            XmlSerializer currentSerializer = new XmlSerializer(typeof(IpWhiteListConfig));
            MemoryStream memoryStream = new MemoryStream();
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

            // The tree is rebuilt on this instance, not on loadedConfig, so lookups through
            // loadedConfig keep the old tree until Load runs again.
            GetBalancedTree();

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
                IpWhiteListConfig newConfig = new IpWhiteListConfig();
                // Saving the new empty config also runs GetBalancedTree, which adds a default
                // range, so the file created here already holds one default range.
                newConfig.Save();
            }

            IpWhiteListConfig currentConfig = null;
            XmlSerializer currentXMLSerializer = new XmlSerializer(typeof(IpWhiteListConfig));

            using (FileStream currentFileStream = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader reader = new StreamReader(currentFileStream))
                {
                    currentConfig = (IpWhiteListConfig)currentXMLSerializer.Deserialize(reader);
                }
            }

            loadedConfig = currentConfig;
            // root is XmlIgnore, so it is always null after deserialization and must be rebuilt
            // before any lookup.
            loadedConfig.GetBalancedTree();
        }

        /// <summary>
        /// vytvori vyvazeny strom povolenych Ip adres
        /// </summary>
        private void GetBalancedTree()
        {
            // An empty list never reaches IpAddressUtils.GetBalancedTree; a default-constructed
            // range is inserted and stays in the list, so it is written by the next Save.
            if (IpAddressRangeList.Count == 0)
            {
                IpAddressUtils.IpAddressRange range = new IpAddressUtils.IpAddressRange();
                IpAddressRangeList.Add(range);
            }

            root = IpAddressUtils.GetBalancedTree(IpAddressRangeList);
        }

        /// <summary>
        /// oblast kontroly
        /// </summary>
        public enum ControlledAreaEnum
        {
            /// <summary>
            /// vsechna requestor rozhrani
            /// </summary>
            AllRequestor,
            /// <summary>
            /// rozhrani uzivatele pres prohlizec po prihlaseni
            /// </summary>
            LoggedInUsers
        }

        /// <summary>
        /// ktere uzivatelske uzivtele jsou kontrolovane
        /// </summary>
        public enum ControlledUsersEnum
        {
            /// <summary>
            /// vsichni
            /// </summary>
            AllUsers,
            /// <summary>
            /// jenom operatori, tedy uzivta s AddUserPermission
            /// </summary>
            Operators,
            /// <summary>
            /// zatim nedefinovano
            /// </summary>
            Undefined
        }

        //- Vlastnosti -------------------------------------------------------------

        /// <summary>
        /// zapnuti nebo vypnuti vnimani IP adresy pri loginu
        /// </summary>
        public bool TurnOn;
        /// <summary>
        /// oblast kontroly
        /// </summary>
        public ControlledAreaEnum ControlledArea;
        /// <summary>
        /// kteri uzivatele jsou kontrolovani
        /// </summary>
        public ControlledUsersEnum ControlledUsers = ControlledUsersEnum.Undefined;

        /// <summary>
        /// povolene ip adresy
        /// </summary>
        public List<IpAddressUtils.IpAddressRange> IpAddressRangeList = new List<IpAddressUtils.IpAddressRange>();
    }
}
