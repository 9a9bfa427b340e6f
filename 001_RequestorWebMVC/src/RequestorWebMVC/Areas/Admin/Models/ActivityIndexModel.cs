/*
 * Builds drop-down choices for an admin activity page, with one item for each activity type and
 * each currency, all filled once in the constructor.
 */
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class ActivityIndexModel
    {
        public ActivityIndexModel()
        {
            // Text comes from the localization lookup while Value keeps the enum name, so a posted
            // value maps back to its member by name; order follows Enum.GetValues.
            this.Types = Enum.GetValues(typeof(ActivityTypeEnum))
                .Cast<ActivityTypeEnum>()
                .Select(sl => new SelectListItem()
                { Text = Requestor.Application.Core.Localization.Languages.GetText(sl), Value = sl.ToString() })
                .ToList();

            // Currencies are shown unlocalized, with the enum name as both text and value.
            this.Currencies = Enum.GetValues(typeof(CurrencyEnum))
                .Cast<CurrencyEnum>()
                .Select(sl => new SelectListItem()
                { Text = sl.ToString(), Value = sl.ToString() })
                .ToList();
        }

        public List<SelectListItem> Types { get; set; }
        public List<SelectListItem> Currencies { get; set; }
    }
}
