/*
 * Result shapes for surveys, view groups and operator group counts. Survey results nest from the
 * whole survey down: SurveyEvaluation holds per-question SurveyForEvaluation entries, which hold
 * star counts and per item-and-column counts. ViewGroupResult gathers a view group with its views
 * and the groups, customers and users it is shared with.
 */
using System;
using System.Collections.Generic;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace Requestor.Application.Interfaces
{
    /// <summary>
    /// Describes one survey for a user: whether it was sent and completed, its UrlHash, its
    /// submitter key and an optional SurveyDataId.
    /// </summary>
    public class SurveyWithInformationAboutSending
    {
        public int? SurveyDataId { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }

        public bool WasSendForUser { get; set; }

        public string UrlHash { get; set; }

        public bool IsCompleted { get; set; }

        public string SubmitterProviderKey { get; set; }
    }

    public class SurveyEvaluation
    {
        public int Compeleted { get; set; }

        public List<SurveyForEvaluation> Questions { get; set; }

        public Survey Survey { get; set; }

        public int Uncompleted { get; set; }
    }

    public class SurveyForEvaluation
    {
        public int Count { get; set; }

        public SurveyQuestion Question { get; set; }

        public IEnumerable<SurveyNumberOfStartForEvaluation> NumberOfStars { get; set; }

        public IEnumerable<SurveyQuestionItemEvaluation> ItemDatas { get; set; }

        public int UncompletedCount { get; set; }
    }

    public class SurveyNumberOfStartForEvaluation
    {
        public int Count { get; set; }
        /// <summary>
        /// This value is nullable, so a row may carry a count with no star value.
        /// </summary>
        public int? NumberOfStars { get; set; }
    }

    public class SurveyQuestionItemEvaluation
    {
        public int Count { get; set; }

        public SurveyQuestionItem SurveyQuestionItem { get; set; }

        public SurveyQuestionItemColumn SurveyQuestionItemColumn { get; set; }

        /// <summary>
        /// Both ids are carried beside the objects above, so a row still holds its keys where the
        /// objects are not set.
        /// </summary>
        public int SurveyQuestionItemColumnId { get; set; }

        public int SurveyQuestionItemId { get; set; }
    }

    public class ViewGroupResult
    {
        /// <summary>
        /// Wraps a View with a DoNotLoadCount flag, kept separately for each view in the group.
        /// </summary>
        public class ViewExtended
        {
            public View View { get; set; }

            public bool DoNotLoadCount { get; set; }
        }

        public int Id { get; set; }

        public int Index { get; set; }

        public bool IsMain { get; set; }

        public string UserProviderKey { get; set; }

        public string Color { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// ShareType sits beside the four sharing collections below: internal groups, operator
        /// groups, customers and users.
        /// </summary>
        public ViewGroupShareTypeEnum ShareType { get; set; }

        public bool AdministratorsCanEdit { get; set; }

        public bool Open { get; set; }

        public bool Favorite { get; set; }

        public ICollection<ViewExtended> Views { get; set; }

        public ICollection<InternalGroup> InternalGroups { get; set; }

        public ICollection<OperatorGroup> OperatorGroups { get; set; }

        public ICollection<Customer> Customers { get; set; }

        public ICollection<ViewGroupShareUser> Users { get; set; }
        public bool ShowOnDesktopDefault { get; set; }
    }

    public class OperatorGroupAndUsersCount
    {
        public OperatorGroup OperatorGroup;
        public int UsersCount;
    }
}
