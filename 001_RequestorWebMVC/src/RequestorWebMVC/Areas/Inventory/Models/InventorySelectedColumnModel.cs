using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Areas.Inventory.Models
{
    /// <summary>
    /// The second step of the CSV import: which file column goes to which field. A column is
    /// given by its index as text, "-1" standing for no column.
    /// </summary>
    public class InventorySelectedColumnModel
    {
        public int CategoryId { get; set; }

        /// <summary>
        /// The category and its parents, with their fields.
        /// </summary>
        public List<InventoryCategory> Categories { get; set; }

        public List<SelectListItem> HeaderTexts { get; set; }

        public string CiName { get; set; }

        public string CiLocation { get; set; }

        public string CiImpact { get; set; }

        public string CiDescription { get; set; }

        /// <summary>
        /// The format the dates of the file are written in (DateTime.ParseExact).
        /// </summary>
        public string SelectedDateFormate { get; set; }

        public List<SelectListItem> DataFormate
        {
            get
            {
                var formats = new[] { "dd.MM.yyyy", "d.M.yyyy", "dd.MM.yyyy HH:mm", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "MM/dd/yyyy", "M/d/yyyy", "dd/MM/yyyy" };
                var list = new List<SelectListItem>();
                foreach (var format in formats)
                {
                    list.Add(new SelectListItem { Text = format, Value = format });
                }
                return list;
            }
        }

        public List<CategorySettingModel> CategoriesSettings { get; set; }

        public InventorySelectedColumnModel()
        {
            CategoriesSettings = new List<CategorySettingModel>();
        }
    }
}
