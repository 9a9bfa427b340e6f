/*
 * Exposes tags to OData keyed by the tag's name rather than a numeric id. TicketTagODataModel
 * joins to it through that same name, and the selector leaves TicketTags unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class TagODataModel
    {
        [Key]
        public string TagName { get; set; }
        public virtual ICollection<TicketTagODataModel> TicketTags { get; set; }

        /// <summary>
        /// make data selector
        /// </summary>
        /// <returns></returns>
        public static Func<Tag, TagODataModel> ODataSelector()
        {
            return sl => new TagODataModel
            {
                TagName = sl.Name
            };
        }

    }
}
