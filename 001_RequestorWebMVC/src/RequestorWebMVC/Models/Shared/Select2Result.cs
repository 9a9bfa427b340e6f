/*
 * Base item in the JSON shape Select2 reads. The lowercase id, text, disabled and children match
 * its expected keys, and children nests items under a group.
 */
using System.Collections.Generic;

namespace RequestorWebMVC.Models.Shared
{
    public class Select2Result
    {
        public string id { get; set; }
        public string text { get; set; }
        public bool disabled { get; set; }
        public string textcolor { get; set; }
        public string bordercolor { get; set; }
        public string color { get; set; }
        public List<Select2Result> children { get; set; }
    }
}
