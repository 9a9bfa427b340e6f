/*
 * Binds the admin form for an automatic ticket assignment rule and converts between that form and
 * the AutomaticTicketAssignment entity. The entity constructor flattens related services, operator
 * groups, skills and users to ID lists for the multi-selects, keeps only top-level conditions, and
 * looks up display names for the selected operators. ConvertToAutomaticTicketAssignment goes the
 * other way. It resolves services from the IoC container, reloads the selected skills, groups and
 * users by ID, and rebuilds the condition tree recursively, numbering each condition by its
 * position in the posted list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.IoC;
using RequestorWebMVC.Models;
using RequestorWebMVC.Models.Extensions;
using m = Requestor.Domain.Model.DataTypes;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class AutomaticTicketAssignmentModel
    {
        public AutomaticTicketAssignmentModel()
        {
            // New rules start enabled. A form that posts no condition leaves an empty list, which
            // New and Edit iterate when the form comes back with errors.
            Enable = true;
            Conditions = new List<TicketConditionModel>();
        }

        /// <summary>
        /// Fills the form from a stored rule, so the Services, OperatorGroups, Skills and Users
        /// collections must be non-null.
        /// </summary>
        public AutomaticTicketAssignmentModel(AutomaticTicketAssignment automaticTicketAssignment)
        {
            Enable = automaticTicketAssignment.Enable;
            Name = automaticTicketAssignment.Name;
            SelectedServices = automaticTicketAssignment.Services.Select(sl => sl.Id).ToList();
            SelectedOperatorGroups = automaticTicketAssignment.OperatorGroups.Select(sl => sl.Id).ToList();
            Id = automaticTicketAssignment.Id;
            AllowOperatorsToChangeTheirAvailability = automaticTicketAssignment.AllowOperatorsToChangeTheirAvailability;
            AssignToOnlineOperatorsOnly = automaticTicketAssignment.AssignToOnlineOperatorsOnly;
            SolversScope = automaticTicketAssignment.SolversScope;
            AssignmentMethod = automaticTicketAssignment.AssignmentMethod;
            SelectedSkills = automaticTicketAssignment.Skills.Select(sl => sl.Id).ToList();
            // Only conditions without a parent are taken, sorted by their stored Index. If the
            // entity has no Conditions collection, Conditions stays null.
            Conditions = automaticTicketAssignment.Conditions?.Where(wh => !wh.ParentTicketConditionId.HasValue).OrderBy(or => or.Index).Select(sl => TicketConditionModel.ConvertToTicketConditionModel(sl)).ToList();
            SelectedOperators = automaticTicketAssignment.Users.Select(sl => sl.Id).ToList();

            // Builds the select items for operators that are already chosen, so the view can show
            // them pre-selected. Each value is the user provider key and each text is the full
            // name.
            Operators = MembershipR.GetUsersByUserProviderKeys(automaticTicketAssignment.Users.Select(sl => sl.Id).ToList()).Select(sl => new SelectListItem { Value = sl.UserProviderKey, Text = sl.FullName }).ToList();
            MaximumTickets = automaticTicketAssignment.MaximumTickets;
        }

        public int Id { get; set; }

        [Display(Name = "Enable", ResourceType = typeof(ModelResources.Administration.AutomaticTicketAssignmentModels))]
        public bool Enable { get; set; }

        public bool AllowOperatorsToChangeTheirAvailability { get; set; }

        public bool AssignToOnlineOperatorsOnly { get; set; }

        [Display(Name = "AssignmentMethod", ResourceType = typeof(ModelResources.Administration.AutomaticTicketAssignmentModels))]
        [Required(ErrorMessageResourceName = "PleaseChooseOneOfTheMethods", ErrorMessageResourceType = typeof(ModelResources.Administration.AutomaticTicketAssignmentModels))]
        public AutomaticTicketAssignmentMethodEnum AssignmentMethod { get; set; }

        [Required(ErrorMessageResourceName = "PleaseSelectACircleOfOperators", ErrorMessageResourceType = typeof(ModelResources.Administration.AutomaticTicketAssignmentModels))]
        public AutomaticTicketAssignmentSolversScopeEnum SolversScope { get; set; }

        /// <summary>
        /// A null value passes the Range check, so the field may be left empty; any entered value
        /// must be from 1 to 9999.
        /// </summary>
        [Range(1, 9999)]
        public int? MaximumTickets { get; set; }

        [Display(Name = "Name", ResourceType = typeof(ModelResources.Administration.AutomaticTicketAssignmentModels))]
        public string Name { get; set; }

        public List<SelectListItem> Skills { get; set; }
        public List<int> SelectedOperatorGroups { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
        public List<int> SelectedServices { get; set; }
        public List<int> SelectedSkills { get; set; }
        public List<string> SelectedOperators { get; set; }

        public List<ServiceTreeDropDownListItem> ServiceTree { get; set; }
        public List<TicketConditionModel> Conditions { get; set; }
        /// <summary>
        /// Starts as an empty list, so a model built with the parameterless constructor can be
        /// rendered without a null check here.
        /// </summary>
        public List<SelectListItem> Operators { get; set; } = new List<SelectListItem>();

        public bool AnySkill;

        /// <summary>
        /// Services are resolved from the container on each call, so this needs a configured IoC
        /// container at run time.
        /// </summary>
        public AutomaticTicketAssignment ConvertToAutomaticTicketAssignment()
        {
            var userService = IoCWorker.Resolve<IUserService>();
            var operatorGroupService = IoCWorker.Resolve<IOperatorGroupService>();

            // A multi-select that posts nothing leaves its list null. These three checks replace
            // null with an empty list so the Contains filters below match nothing and do not fail.
            if (SelectedSkills == null)
            {
                SelectedSkills = new List<int>();
            }

            if (SelectedOperators == null)
            {
                SelectedOperators = new List<string>();
            }

            if (SelectedOperatorGroups == null)
            {
                SelectedOperatorGroups = new List<int>();
            }

            // Selected IDs that match no stored record are silently dropped. Conditions are
            // indexed by their order in the posted list, so two posted conditions get Index 0 and
            // 1. Each condition is tied to this rule's Id, which is 0 when the form never set it.
            return new AutomaticTicketAssignment
            {
                Id = Id,
                Enable = Enable,
                Name = Name,
                MaximumTickets = MaximumTickets,
                AllowOperatorsToChangeTheirAvailability = AllowOperatorsToChangeTheirAvailability,
                AssignToOnlineOperatorsOnly = AssignToOnlineOperatorsOnly,
                SolversScope = SolversScope,
                AssignmentMethod = AssignmentMethod,
                Skills = userService.GetAllSkillsAsQueryable().Where(wh => SelectedSkills.Contains(wh.Id)).ToList(),
                OperatorGroups = operatorGroupService.GetAllAsQueryable().Where(wh => SelectedOperatorGroups.Contains(wh.Id)).ToList(),
                Users = userService.GetAllUsersAsQueryable().Where(wh => SelectedOperators.Contains(wh.Id)).ToList(),
                Conditions = Conditions?.Select((sl, index) => ConvertToAutomaticTicketAssignmentModel(sl, index, Id)).ToList()
            };
        }

        /// <summary>
        /// Turns one posted condition into an entity and then recurses into its children. Each
        /// child level restarts its index at 0. For example, top-level A and B become 0 and 1, and
        /// A's children C and D also become 0 and 1. Values must be non-null, because Select throws
        /// on null.
        /// </summary>
        private AutomaticTicketAssignmentCondition ConvertToAutomaticTicketAssignmentModel(TicketConditionModel ticketConditionModel, int index, int automaticTicketAssignmentId)
        {
            // ConditionField and Operator are cast from the model's numeric values to the enums.
            // IsAND is true only when AndOrOr is 1. A null Children list gives null Children.
            return new AutomaticTicketAssignmentCondition
            {
                ConditionField = (TicketConditionFieldEnum)ticketConditionModel.ConditionField,
                ConditionOperator = (TicketConditionOperatorEnum)ticketConditionModel.Operator,
                IsAND = ticketConditionModel.AndOrOr == 1,
                PriorityId = ticketConditionModel.PriorityId,
                CustomFormFieldId = ticketConditionModel.CustomFormFieldId,
                CustomerFieldId = ticketConditionModel.CustomerFieldId,
                CategoryId = ticketConditionModel.CategoryId,
                PortalId = ticketConditionModel.PortalId,
                Index = index,
                AutomaticTicketAssignmentId = automaticTicketAssignmentId,
                TicketConditionValues = ticketConditionModel.Values.Select(sl => TicketConditionModel.ConvertToTicketConditionValue(sl, ticketConditionModel.CustomFormFieldId, ticketConditionModel.CustomerFieldId, (TicketConditionFieldEnum)ticketConditionModel.ConditionField)).ToList(),
                Children = ticketConditionModel.Children?.Select((sl, childrenIndex) => ConvertToAutomaticTicketAssignmentModel(sl, childrenIndex, automaticTicketAssignmentId)).OfType<TicketCondition>().ToList()
            };
        }
    }
}
