/*
 * Groups product items under one heading text, in Select2's grouped-option shape.
 */
using System.Collections.Generic;

namespace RequestorWebMVC.Models.Shared
{
    public class Select2GroupProductItemResult
    {
        public string text { get; set; }
        public List<Select2ProductItemResult> children { get; set; }
    }
}
