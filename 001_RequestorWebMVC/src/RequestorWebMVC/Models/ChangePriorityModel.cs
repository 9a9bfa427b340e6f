/*
 * Carries the chosen priority id with its dropdown items and priority entities; the two lists are
 * fields, which default MVC binding leaves unfilled.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Requestor.Domain.Model.Entities;

namespace RequestorWebMVC.Models
{
    /// <summary>
    /// Info about changing priority.
    /// </summary>
    public class ChangePriorityModel
    {
        public int PriorityId { get; set; }

        public List<SelectListItem> PrioritiesItems;

        public List<Priority> Priorities;
    }
}
