/*
 * Form and result shapes for a satisfaction report. System3Model carries question, operator,
 * service, submitter and customer filters. System3ResultModel returns GroupedOptions and
 * GroupedPreviousOptions counts, and it computes its NPS and CSAT figures on read from stored
 * counts. Unlike the other report forms, the constructor fills no option lists and leaves all of
 * them empty for the caller.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Application.Core.Reports;
using Requestor.Application.Core.Export;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Application.Core;
using Requestor.Application.Core.Users;
using System;
using Requestor.Application.Core.Services;
using Requestor.Domain.Enumerations;
using System.Linq;
using RequestorWebMVC.Models.Extensions;


namespace RequestorWebMVC.Areas.Reports.Models
{
    public class System3Model
    {
        public string Timespan { get; set; }
        public List<SelectListItem> Questions { get; set; }
        public List<int> SelectedQuestions { get; set; }
        public List<SelectListItem> Operators { get; set; }
        public List<string> OperatorsProviderKeys { get; set; }
        public List<SelectListItem> Services { get; set; }
        public List<Nullable<int>> SelectedServices { get; set; }
        public List<SelectListItem> Submitters { get; set; }
        public List<string> SubmittersProviderKeys { get; set; }
        public List<ExtendedSelectListItem> Customers { get; set; }
        public List<Nullable<int>> SelectedCustomers { get; set; }

        public System3Model()
        {
            Questions = new List<SelectListItem>();
            Operators = new List<SelectListItem>();
            Services = new List<SelectListItem>();
            Customers = new List<ExtendedSelectListItem>();
            Submitters = new List<SelectListItem>();
        }
    }

    public class System3ResultModel
    {
        public MembershipUserR LoggedUser;
        public List<Requestor.Domain.Model.Entities.SatisfactionOption> AllOptions { get; set; }
        public double? Average { get; set; }
        public List<System3ResultOptionModel> GroupedOptions { get; set; }
        public List<System3ResultOptionModel> GroupedPreviousOptions { get; set; }
        public int UncompletedCount { get; set; }
        public int CompletedCount { get; set; }
        public List<string> SatisfactionAverageNames;
        public List<string> SatisfactionNpsNames;
        public List<string> SatisfactionCsatNames;
        public List<string> SubmittersProviderKeys { get; set; }
        public List<Nullable<int>> SelectedServices { get; set; }
        public List<Nullable<int>> SelectedCustomers { get; set; }
        public List<int> SelectedQuestions { get; set; }
        public List<string> OperatorsProviderKeys { get; set; }
        public string Timespan { get; set; }
        public Dictionary<NpsType, int> Nps { get; set; }
        /// <summary>
        /// Returns the share of all NPS answers that fall in the given bucket, rounded with
        /// Math.Round's default to-even rule. With 6 promoters in 10 answers, it returns 60. An
        /// empty dictionary gives 0, but a bucket missing from a non-empty dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        public int NpsPercentage(NpsType npsType)
        {
            if (Nps.Any())
                return Convert.ToInt32(Math.Round(Nps[npsType] / (double)Nps.Sum(sm => sm.Value) * 100));
            else
                return 0;
        }
        /// <summary>
        /// Promoters minus detractors as a whole percentage of all answers, ranging from -100 to
        /// 100. With 6 promoters, 2 detractors and 2 other answers, the sum is 10 and the score is
        /// (6 - 2) / 10 * 100 = 40. Both keys must be present once the dictionary has any entry.
        /// </summary>
        public int NpsScore 
        { 
            get
            {
                if (Nps.Any())
                {
                    double promoters = Nps[NpsType.Promotes];
                    double detracters = Nps[NpsType.Detractors];
                    double sum = Nps.Sum(sm => sm.Value);
                    return Convert.ToInt32(Math.Round(((promoters - detracters) / sum * 100)));
                }
                else
                    return 0;
            }
        }
        public int CsatPositive { get; set; }
        public int CsatTotal { get; set; }
        /// <summary>
        /// Negative is derived, so only CsatPositive and CsatTotal need setting. Both percentages
        /// return 0 when CsatTotal is 0 instead of dividing by zero.
        /// </summary>
        public int CsatNegative { get { return CsatTotal - CsatPositive; } }
        public int CsatPositivePercentage 
        { 
            get
            {
                return CsatTotal > 0 ? Convert.ToInt32(Math.Round(CsatPositive / (double)CsatTotal * 100)) : 0;
            }
        }
        /// <summary>
        /// Each percentage is rounded on its own. With 3 positive answers out of 8, 37.5 rounds to
        /// 38 and 62.5 rounds to 62 under to-even rounding.
        /// </summary>
        public int CsatNegativePercentage
        {
            get
            {
                return CsatTotal > 0 ? Convert.ToInt32(Math.Round(CsatNegative / (double)CsatTotal * 100)) : 0;
            }
        }
    }

    public class System3ResultOptionModel
    {
        public int Count { get; set; }
        public Nullable<int> OptionId { get; set; }
        public int SatisfactionId { get; set; }
    }
}
