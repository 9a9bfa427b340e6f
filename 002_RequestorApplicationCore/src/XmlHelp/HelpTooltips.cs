/*
 * Holds help tooltips as a serializable list of key/value pairs, plus a dictionary view that is
 * rebuilt from the list for lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Requestor.Application.Core.XmlHelp
{
    using System.Xml.Serialization;

    [Serializable]
    public class HelpTooltip
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

    [Serializable]
    public class HelpTooltips
    {
        public HelpTooltips()
        {
            Tooltips = new Dictionary<string, string>();
            TooltipsSearch = new Dictionary<string, string>();
            TooltipsSer = new List<HelpTooltip>();
        }

        /// <summary>
        /// Each pair is written as a Tooltips element inside a TooltipsSer array element.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(ElementName = "Tooltips")]
        public List<HelpTooltip> TooltipsSer { get; set; }

        [XmlIgnore]
        public Dictionary<string, string> Tooltips
        {
            get
            {
                if (TooltipsSer == null) return null;
                // A matching count counts as a valid cache, so three list items against two cached
                // entries trigger a rebuild.
                if (TooltipsSearch.Count == TooltipsSer.Count)
                    return TooltipsSearch;
                // Duplicate keys in the list make ToDictionary throw.
                TooltipsSearch = TooltipsSer.ToDictionary(x => x.Key, x => x.Value);
                return TooltipsSearch;
            }
            set
            {
                // Replaces the serialized list and the cached dictionary together.
                TooltipsSer = value.Select(x => new HelpTooltip
                {
                    Key = x.Key,
                    Value = x.Value
                }).ToList();
                // Copies the input, so later changes to the caller's dictionary do not reach the
                // cache.
                TooltipsSearch = new Dictionary<string, string>(value);
            }
        }

        [XmlIgnore]
        public Dictionary<string, string> TooltipsSearch { get; set; }
    }
}
