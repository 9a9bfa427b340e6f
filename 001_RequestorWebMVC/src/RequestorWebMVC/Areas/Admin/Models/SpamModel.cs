/*
 * Holds the chosen spam action and an optional day count, null when unset, for deleting spam.
 */
using Requestor.Application.Core.Config;
using Requestor.Domain.Enumerations;
using RequestorLicense;
using RequestorWebMVC.Models.Shared;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SpamModel
    {
        public SpamActionEnum SpamAction { get; set; }
        public int? DeleteSpamAfterDays { get; set; }
    }
}
