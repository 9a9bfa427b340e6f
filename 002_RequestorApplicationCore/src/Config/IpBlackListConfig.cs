/*
 * Holds the on/off switch for IP blacklisting together with an in-memory lookup tree of blocked
 * address ranges. Only TurnOn is stored in the XML file; the ranges come from the blacklist
 * service and are turned into a balanced tree by IpAddressUtils. Load reads the switch into the
 * static loadedConfig and then builds its tree. Save writes the switch and rebuilds the tree, so
 * both leave the instance holding the service's current ranges.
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
    public class IpBlackListConfig
    {
        [XmlIgnore] public static IpBlackListConfig loadedConfig;

        /// <summary>
        /// Resolved once when the type is first used, so the container needs the service registered
        /// before any member of this class is touched.
        /// </summary>
        [XmlIgnore] private static IIpBlackListService _ipBlackListService = IoCWorker.Resolve<IIpBlackListService>();

        [XmlIgnore] public static string configFileName = HostingEnvironment.MapPath("~/App_Data/IpBlackListConfig.xml");
        /// <summary>
        /// Set by GetBalancedTree; null on an instance that has not yet gone through Save, Load or
        /// GetBalancedTree.
        /// </summary>
        [XmlIgnore] public BalancedTreeLeaf root;
        
        public bool TurnOn;
        [XmlIgnore] public List<IpAddressRange> IpAddressRangeList = new List<IpAddressRange>();

        public IpBlackListConfig()
        {
        }

        public bool Save()
        {
            bool result = false;
            var serializer = new XmlSerializer(typeof(IpBlackListConfig));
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

            // Rebuilding after the write means a Save also picks up ranges changed in the service
            // since the last build.
            GetBalancedTree();

            return result;
        }

        public static void Load()
        {
            if (!File.Exists(configFileName))
            {
                var newConfig = new IpBlackListConfig();
                newConfig.Save();
            }

            IpBlackListConfig res = null;
            var serializer = new XmlSerializer(typeof(IpBlackListConfig));
            using (var fs = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (var reader = new StreamReader(fs))
                {
                    res = (IpBlackListConfig)serializer.Deserialize(reader);
                }
            }

            loadedConfig = res;

            // The tree is not in the file, so it has to be rebuilt from the service after every
            // load.
            loadedConfig.GetBalancedTree();
        }

        public void GetBalancedTree()
        {
            // Each blacklist entry becomes one From/To range in the service's order, and the tree
            // is built from that list.
            IpAddressRangeList = _ipBlackListService.GetBlackList()
                .Select(bl => new IpAddressRange {From = bl.AddressRangeFrom, To = bl.AddressRangeTo}).ToList();

            root = IpAddressUtils.GetBalancedTree(IpAddressRangeList);
        }
    }
}
