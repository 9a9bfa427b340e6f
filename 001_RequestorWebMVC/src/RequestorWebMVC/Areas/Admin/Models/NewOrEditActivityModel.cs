/*
 * Provides form models for creating or editing an activity and its specific prices. The
 * constructors fill every dropdown from the full set of values of the matching enum. Each item's
 * value is the enum name, so a posted choice binds back to the enum property. Defaults are set for
 * a new activity: enabled, one hour of default time, hour as the unit and a preset color.
 */
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class NewOrEditActivityModel
    {
        /// <summary>
        /// The type, unit and invoice-state lists show GetText() as their text. The currency list
        /// shows the raw enum name instead.
        /// </summary>
        public NewOrEditActivityModel()
        {
            Types = Enum.GetValues(typeof(ActivityTypeEnum)).Cast<ActivityTypeEnum>().Select(sl => new SelectListItem
            {
                Text = sl.GetText(),
                Value = sl.ToString()
            }).ToList();

            Units = Enum.GetValues(typeof(ActivityUnitEnum)).Cast<ActivityUnitEnum>().Select(sl => new SelectListItem
            {
                Text = sl.GetText(),
                Value = sl.ToString()
            }).ToList();

            Currencies = Enum.GetValues(typeof(CurrencyEnum)).Cast<CurrencyEnum>().Select(sl => new SelectListItem
            {
                Text = sl.ToString(),
                Value = sl.ToString()
            }).ToList();

            Inovices = Enum.GetValues(typeof(InvoiceStateEnum)).Cast<InvoiceStateEnum>().Select(sl => new SelectListItem
            {
                Text = sl.GetText(),
                Value = sl.ToString()
            }).ToList();

            // Unit is nullable, but a new form starts with Hour selected.
            Unit = ActivityUnitEnum.Hour;
        }

        [Display(Name = "Active", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public bool Enabled { get; set; } = true;
        public int Id { get; set; }

        [Required]
        [Display(Name = "Name", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public string Name { get; set; }

        [Display(Name = "DefaultTime", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public string DefaultTime { get; set; } = "1h";

        public bool IsEdit { get; set; }

        public List<SelectListItem> Types { get; set; }

        [Display(Name = "Type", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public ActivityTypeEnum Type { get; set; }

        public List<SelectListItem> Units { get; set; }

        [Display(Name = "Unit", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public ActivityUnitEnum? Unit { get; set; }


        public List<SelectListItem> Currencies { get; set; }

        public List<SelectListItem> Inovices { get; set; }

        [Display(Name = "Invoicing", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public InvoiceStateEnum DefaultInvoiceState { get; set; }

        [Display(Name = "Currency", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public CurrencyEnum Currency { get; set; }

        [Display(Name = "Unit", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public string UnitLabel { get; set; }

        [Display(Name = "Color", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        [MaxLength(32)]
        public string Color { get; set; } = "#FF9900";


        [Display(Name = "Price", ResourceType = typeof(ModelResources.Administration.ActivityModels))]
        public double Price { get; set; }

        /// <summary>
        /// This list has no initializer, so it stays null until the caller sets it.
        /// </summary>
        public List<SpecificPriceForActivityModel> SpecificPrices { get; set; }
    }

    /// <summary>
    /// Holds a price for one currency that applies to a group or a customer, picked through GroupId
    /// or CustomerId.
    /// </summary>
    public class SpecificPriceForActivityModel
    {
        public SpecificPriceForActivityModel()
        {
            // Fills the currency dropdown with every CurrencyEnum value, using the enum name for
            // both the text and the value.
            Currencies = Enum.GetValues(typeof(CurrencyEnum)).Cast<CurrencyEnum>().Select(sl => new SelectListItem
            {
                Text = sl.ToString(),
                Value = sl.ToString()
            }).ToList();
        }
        public List<SelectListItem> Currencies { get; set; }
        public CurrencyEnum Currency { get; set; }
        public double Price { get; set; }
        public int? GroupId { get; set; }
        /// <summary>
        /// Groups has no initializer, so it stays null until it is set. Customers, below, starts as
        /// an empty list.
        /// </summary>
        public List<SelectListItem> Groups { get; set; }
        public List<ExtendedSelectListItem> Customers { get; set; } = new List<ExtendedSelectListItem>();
        public int? CustomerId { get; set; }
        public bool Customer { get; set; }
    }
}
