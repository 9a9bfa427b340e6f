/*
 * Carries one customer field: its definition, its rules and the value entered for it. Its
 * definition covers type, title, hint, order and visibility, and its rules cover required, lengths
 * and uniqueness. The value sits in one of several typed slots, alongside a time zone and the
 * options for list fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;

namespace RequestorWebMVC.Models
{
    public class CustomerFieldDataModel
    {
        public CustomFieldTypeEnum? CustomFieldType { get; set; }
        public string Description { get; set; }
        public CustomerFieldTypeEnum FieldType { get; set; }
        public string HintText { get; set; }
        public int Id { get; set; }
        public int Index { get; set; }
        public bool Required { get; set; }
        public bool Show { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// Both length bounds are nullable, so a null means that side is not limited.
        /// </summary>
        public int? MinLength { get; set; }

        public int? MaxLength { get; set; }

        public bool PleaseSelect { get; set; }

        public bool IsUnique { get; set; }

        public int? SelectedItem { get; set; }

        /// <summary>
        /// There is one value slot for each kind of data, and the model itself does not tie any of
        /// them to FieldType.
        /// </summary>
        public string StringValue { get; set; }
        public List<string> StringValues { get; set; }

        public bool BoolValue { get; set; }

        public long? LongValue { get; set; }

        public DateTime? DateValue { get; set; }

        /// <summary>
        /// The time zone is stored only as an id string, starting from the configured default id.
        /// </summary>
        public string TimeZoneValueString = RequestorConfig.loadedConfig.DefaultTimeZoneValue;

        public TimeZoneInfo TimeZoneValue
        {
            // Each read looks the zone up again by id. FindSystemTimeZoneById throws
            // TimeZoneNotFoundException when the id is not known on the machine.
            get { return TimeZoneInfo.FindSystemTimeZoneById(TimeZoneValueString); }
            // Only the zone's Id is kept, so a later read rebuilds the object from it.
            set { TimeZoneValueString = value.Id; }
        }

        public List<SelectListItem> Items { get; set; }
        /// <summary>
        /// Each read resolves ITagService through the container and runs the tag query again,
        /// returning a new list each time.
        /// </summary>
        public List<Tag> Tags => IoCWorker.Resolve<ITagService>().AllTagsQueryable(TagTypeEnum.UserAndCompany).ToList();
    }
}
