/*
 * Turns each PriorityTypeEnum value into an OData entity keyed by the value's name, the same
 * string PriorityODataModel stores as its foreign key. The selector leaves Priorities unset.
 */
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class PriorityTypeODataModel
    {
        [Key]
        public string PriorityTypeName { get; set; }
        public virtual ICollection<PriorityODataModel> Priorities { get; set; }

        public static Func<PriorityTypeEnum, PriorityTypeODataModel> OdataSelector()
        {
            return sl => new PriorityTypeODataModel
            {
                PriorityTypeName = sl.ToString(),

            };
        }
    }
}
