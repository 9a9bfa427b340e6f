/*
 * Presents language enum values as an OData entity keyed by the value's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Controllers.OData.Models
{
    public class LanguageTypeODataModel
    {
        [Key]
        public string LanguageTypeName { get; set; }


        public virtual ICollection<UserODataModel> Users { get; set; }


        public static Func<LanguageEnum, LanguageTypeODataModel> OdataSelector()
        {
            // Wraps Conversion so a single mapping serves both the delegate form and direct calls.
            return (Func<LanguageEnum, LanguageTypeODataModel>)delegate(LanguageEnum sl)
            {
                return Conversion(sl);
            };
        }

        public static LanguageTypeODataModel Conversion(LanguageEnum language)
        {
            // Enum.ToString gives the member's name for a defined value; a number with no named
            // member yields its digits instead.
            return new LanguageTypeODataModel()
            {
                LanguageTypeName = language.ToString()
            };
        }
    }
}
