/*
 * Holds the form state for creating or editing an SLA, together with the dropdown items the form
 * needs. Data annotations on the scalar properties drive labels from ModelResources.SlaModels,
 * required and length checks, and a format check on MinimumCounterLimit. Editable values are
 * properties, which the default MVC model binder fills from a posted form. Lookup lists such as
 * Operators, Calendars, Goals and Escalations are public fields, which it does not fill, so a
 * controller has to set them again before re-rendering. The constructor sets up only the
 * escalation list and the before/after dropdown.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Domain.Enumerations;

namespace RequestorWebMVC.Models
{
    public class SlaModel
    {
        /// <summary>
        /// AllowHtml lets request validation accept markup in this value. Required rejects a
        /// missing name, and StringLength caps it at 256 characters.
        /// </summary>
        [AllowHtml]
        [Display(Name = "Name", ResourceType = typeof(ModelResources.SlaModels))]
        [Required(ErrorMessageResourceName = "NameRequired", ErrorMessageResourceType = typeof(ModelResources.SlaModels))]
        [StringLength(256)]
        public string Name { get; set; }

        [AllowHtml]
        [Display(Name = "Description", ResourceType = typeof(ModelResources.SlaModels))]
        public string Description { get; set; }

        [Display(Name = "Disabled", ResourceType = typeof(ModelResources.SlaModels))]
        public bool Disabled { get; set; }

        [Display(Name = "SlaManager", ResourceType = typeof(ModelResources.SlaModels))]
        public string SlaManager { get; set; }

        /// <summary>
        /// Accepts "0", "0h" or "0m". Every other form must start with a minus sign: "-2:30" (one
        /// or two digits after the colon), "-2h 30m" or "-2h30m", "-45" or "-45m", and "-1.5h" or
        /// "-1,5h". So "5m" fails because it has no sign. An empty value passes, since the
        /// attribute is not Required.
        /// </summary>
        [Display(Name = "MinimumCounterValue", ResourceType = typeof(ModelResources.SlaModels))]
        [RegularExpression(@"(^0(h|m)?$)|(^-[0-9]+:[0-9]{1,2}$)|(^-[0-9]+h ?[0-9]{1,2}m$)|(^-[0-9]+m?$)|(^-[0-9]+([,\.][0-9]+)?h$)", ErrorMessageResourceName = "MinimumCounterValueError", ErrorMessageResourceType = typeof(ModelResources.SlaModels))]
        public string MinimumCounterLimit { get; set; }

        /// <summary>
        /// New models start as ResolutionTime unless the caller overrides it.
        /// </summary>
        public SlaTypeEnum SlaType { get; set; } = SlaTypeEnum.ResolutionTime;

        public bool SlaTypeChangeDisabled { get; set; } = false;

        [Display(Name = "InternalSLA", ResourceType = typeof(ModelResources.SlaModels))]
        public bool OperatorsOnly { get; set; }

        [Display(Name = "StopInPosponedState", ResourceType = typeof(ModelResources.SlaModels))]
        public bool StopInPosponedState { get; set; }

        [Display(Name = "StopIfNoSolverIsAssigned", ResourceType = typeof(ModelResources.SlaModels))]
        public bool StopIfNoSolverIsAssigned { get; set; }

        [Display(Name = "StopIfNoSolverHasAccepted", ResourceType = typeof(ModelResources.SlaModels))]
        public bool StopIfNoSolverHasAccepted { get; set; }

        [Display(Name = "StopIfEscalated", ResourceType = typeof(ModelResources.SlaModels))]
        public bool StopIfEscalated { get; set; }

        [Display(Name = "StopIfSolvedEvenIfSubmitterWillNotAcceptSolution", ResourceType = typeof(ModelResources.SlaModels))]
        public bool StopIfSolvedEvenIfSubmitterWillNotAcceptSolution { get; set; }

        [Display(Name = "FocusedOnOperator", ResourceType = typeof(ModelResources.SlaModels))]
        public bool FocusedOnOperator { get; set; }

        public List<SelectListItem> Operators;

        /// <summary>
        /// Defaults to DownCounter for a new SLA.
        /// </summary>
        public SlaCounterModeEnum CounterMode { get; set; } = SlaCounterModeEnum.DownCounter;

        /// <summary>
        /// A field, not a property, so a post does not restore it; the posted calendar choice comes
        /// back through CalendarIdAdd instead.
        /// </summary>
        public int CalendarIdTemp;

        public int CalendarIdAdd { get; set; }

        public List<SelectListItem> Calendars;

        public List<SlaGoalModel> Goals;

        /// <summary>
        /// A field that a post never fills; selected users arrive in EscalateToUsersAdd.
        /// </summary>
        public List<string> EscalateToUsersTemp;

        public List<string> EscalateToUsersAdd { get; set; }

        public List<SlaEscalationModel> Escalations;

        public ImmediatelyBeforeAfterEnum EscalationImmediatelyBeforeAfterTemp;

        public ImmediatelyBeforeAfterEnum EscalationImmediatelyBeforeAfterAdd { get; set; }

        public List<SelectListItem> EscalationImmediatelyBeforeAfterItems;

        public List<SelectListItem> EscalationToUsersItems;

        public SlaModel()
        {

            // Escalations starts empty rather than null, so a view can enumerate it for a new SLA.
            // Goals, Operators, Calendars and EscalationToUsersItems are left null here.
            Escalations = new List<SlaEscalationModel>();
            


            // Each option's Value is the enum's integer as a string, so a posted choice converts
            // back to ImmediatelyBeforeAfterEnum. Text comes from Languages.GetText for each of
            // the three members, in the order Immediately, Before, After.
            EscalationImmediatelyBeforeAfterItems = new List<SelectListItem>()
            {
                new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(ImmediatelyBeforeAfterEnum.Immediately), Value = ((int)ImmediatelyBeforeAfterEnum.Immediately).ToString() },
                new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(ImmediatelyBeforeAfterEnum.Before), Value = ((int)ImmediatelyBeforeAfterEnum.Before).ToString() },
                new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(ImmediatelyBeforeAfterEnum.After), Value = ((int)ImmediatelyBeforeAfterEnum.After).ToString() }
            };

        }

    }
}
