/*
 * Holds the on/off switch for the API IP whitelist and a lookup tree of the allowed address
 * ranges. The XML file in App_Data stores only TurnOn. The ranges are fetched from the whitelist
 * service and turned into a balanced tree by IpAddressUtils. Load deserializes the switch into the
 * static loadedConfig and builds its tree, and Save writes the switch and then rebuilds the tree
 * from the service.
 */
using Newtonsoft.Json;
using Requestor.Application.Core.Utils;
using static Requestor.Application.Core.Utils.IpAddressUtils;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.IoC;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Hosting;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Config
{
    public class IpWhiteListApiConfig
    {
        [XmlIgnore] public static IpWhiteListApiConfig loadedConfig;

        /// <summary>
        /// Resolved from the container once, at type initialization, and shared by every instance.
        /// </summary>
        [XmlIgnore] private static IIpWhiteListApiService _ipWhiteListApiService =
            IoCWorker.Resolve<IIpWhiteListApiService>();

        [XmlIgnore] public static string configFileName = HostingEnvironment.MapPath("~/App_Data/IpWhiteListApiConfig.xml");
        /// <summary>
        /// Populated only by GetBalancedTree and never read from or written to the XML file.
        /// </summary>
        [XmlIgnore] public BalancedTreeLeaf root;
        
        public bool TurnOn;
        [XmlIgnore] public List<IpAddressRange> IpAddressRangeList = new List<IpAddressRange>();

        public IpWhiteListApiConfig()
        {
        }

        public bool Save()
        {
            bool result = false;
            var serializer = new XmlSerializer(typeof(IpWhiteListApiConfig));
            var ms = new MemoryStream();
            serializer.Serialize(ms, this);
            try
            {
                using (var fs = new FileStream(configFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    lock (fs)
                    {
                        using (var writer = new BinaryWriter(fs))
                        {
                            writer.Write(ms.ToArray());
                        }
                    }
                }

                result = true;
            }
            finally
            {
                ms.Close();
            }

            // The tree is rebuilt even though only TurnOn was written, so the saved instance
            // reflects the service's latest ranges.
            GetBalancedTree();

            return result;
        }

        public static void Load()
        {
            if (!File.Exists(configFileName))
            {
                var newConfig = new IpWhiteListApiConfig();
                newConfig.Save();
            }

            IpWhiteListApiConfig res = null;
            var serializer = new XmlSerializer(typeof(IpWhiteListApiConfig));
            using (var fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (var reader = new StreamReader(fs))
                {
                    res = (IpWhiteListApiConfig)serializer.Deserialize(reader);
                }
            }

            loadedConfig = res;

            // Needed because deserialization leaves the ignored range list and tree at their empty
            // defaults.
            loadedConfig.GetBalancedTree();
        }

        public void GetBalancedTree()
        {
            // Maps each whitelist entry to an IpAddressRange with its From and To addresses before
            // the tree is built from the list.
            IpAddressRangeList = _ipWhiteListApiService.GetWhiteListApi()
                .Select(bl => new IpAddressRange {From = bl.AddressRangeFrom, To = bl.AddressRangeTo}).ToList();

            root = IpAddressUtils.GetBalancedTree(IpAddressRangeList);
        }
    }
}
