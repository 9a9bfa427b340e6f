/*
 * Supports listing and editing print schemas for time tracking records. The index model holds rows
 * of name, id and default flag. The edit model's parameterless constructor fills the group
 * dropdown from every group enum value and the order-by dropdown from three column types. It also
 * creates one ColumnModel per column enum value. The second constructor runs the first, copies a
 * stored schema's fields, and overlays each stored column's index and selection before sorting the
 * columns by index.
 */
using ModelResources.Administration;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class IndexTrackTimeRecordsPrintSchemaModel
    {
        public List<RowTrackTimeRecordsPrintSchemaModel> Rows { get; set; }
    }

    public class RowTrackTimeRecordsPrintSchemaModel
    {
        public string Name { get; set; }

        public int Id { get; set; }

        public bool IsDefault { get; set; }
    }

    public class NewOrEditTrackTimeRecordsPrintSchemaModel
    {
        public NewOrEditTrackTimeRecordsPrintSchemaModel()
        {
            // Text is the localized name from Languages.GetText and Value the enum name, so a
            // posted Group binds back to the enum by that name.
            Groups = Enum.GetValues(typeof(TrackTimeRecordsPrintSchemaGroupTypeEnum))
                .Cast<TrackTimeRecordsPrintSchemaGroupTypeEnum>()
                .Select(s => new SelectListItem { Text = Languages.GetText(s), Value = s.ToString() }).ToList();

            // Only these three column types can be chosen as the sort field.
            OrderBy = (new List<TrackTimeRecordsPrintSchemaColumnTypeEnum>()
                {
                    TrackTimeRecordsPrintSchemaColumnTypeEnum.Date,
                    TrackTimeRecordsPrintSchemaColumnTypeEnum.Ticket,
                    TrackTimeRecordsPrintSchemaColumnTypeEnum.TicketSubject
                })
                .Select(s => new SelectListItem { Text = Languages.GetText(s), Value = s.ToString() }).ToList();

            // Every column type gets a ColumnModel with Index 0 and Selected false until a stored
            // schema overrides them.
            Columns = Enum.GetValues(typeof(TrackTimeRecordsPrintSchemaColumnTypeEnum))
                .Cast<TrackTimeRecordsPrintSchemaColumnTypeEnum>()
                .Select(s => new ColumnModel { Type = s })
                .ToList();
        }

        /// <summary>
        /// Chaining to this() ensures the dropdowns and the full column list exist before the
        /// stored values are copied in.
        /// </summary>
        public NewOrEditTrackTimeRecordsPrintSchemaModel(TrackTimeRecordsPrintSchema ttrpsDb)
            : this()
        {
            Id = ttrpsDb.Id;
            Name = ttrpsDb.Name;
            Group = ttrpsDb.Group;
            TextAfter = ttrpsDb.TextAfter;
            TextBefore = ttrpsDb.TextBefore;
            ShowSummation = ttrpsDb.ShowSummation;

            // Each stored column updates the ColumnModel of the same type, and if a type appears
            // twice the last one wins. Types missing from the stored schema keep Index 0 and sort
            // first, in enum order, because OrderBy is stable. For example, stored Date=1 and
            // Ticket=2 put every other column first, followed by Date and then Ticket.
            foreach (var columnDb in ttrpsDb.Columns)
            {
                var column = Columns.FirstOrDefault(f => f.Type == columnDb.Type);
                column.Index = columnDb.Index;
                column.Selected = columnDb.Selected;
            }

            // sort columns
            Columns = Columns.OrderBy(o => o.Index).ToList();
        }

        // return true if report group is not customer
        public bool HideConstants => TrackTimeRecordsPrintSchemaGroupTypeEnum.ByCompanies == Group ? false : true;

        // return customer group for constants
        public string GetGroupTypeForConstants => TrackTimeRecordsPrintSchemaGroupTypeEnum.ByCompanies.ToString();

        public int Id { get; set; }

        [Display(Name = "Name", ResourceType = typeof(TrackTimeRecordsPrintSchemaModels))]
        public string Name { get; set; }

        [Display(Name = "Group", ResourceType = typeof(TrackTimeRecordsPrintSchemaModels))]
        public TrackTimeRecordsPrintSchemaGroupTypeEnum Group { get; set; }

        public List<SelectListItem> Groups { get; set; }

        /// <summary>
        /// Holds the options only; the chosen sort column binds to SelectedOrderBy.
        /// </summary>
        [Display(Name = "OrderBy", ResourceType = typeof(TrackTimeRecordsPrintSchemaModels))]
        public List<SelectListItem> OrderBy { get; set; }

        [Display(Name = "TimeTracking", ResourceType = typeof(TrackTimeRecordsPrintSchemaModels))]
        public List<ColumnModel> Columns { get; set; }

        /// <summary>
        /// Neither constructor sets this, so it keeps the enum's default value until bound or
        /// assigned.
        /// </summary>
        public TrackTimeRecordsPrintSchemaColumnTypeEnum SelectedOrderBy { get; set; }

        public bool ShowSummation { get; set; }

        [Display(Name = "Header", ResourceType = typeof(TrackTimeRecordsPrintSchemaModels))]
        public string TextBefore { get; set; }

        [Display(Name = "Footer", ResourceType = typeof(TrackTimeRecordsPrintSchemaModels))]
        public string TextAfter { get; set; }
    }

    public class ColumnModel
    {
        /// <summary>
        /// Sort key for the column list; it stays 0 unless a stored schema supplies a value.
        /// </summary>
        public int Index { get; set; }
        public bool Selected { get; set; }
        public TrackTimeRecordsPrintSchemaColumnTypeEnum Type { get; set; }
    }
}
