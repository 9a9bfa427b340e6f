/*
 * Holds one row of the email rules index: the rule's id, name, Index value and disabled flag, with
 * no logic.
 */
using ModelResources;
using Requestor.Domain.Model.Entities;
using System.ComponentModel.DataAnnotations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class EmailRuleRowModel
    {
        #region props

        public bool Disable { get; set; }

        public int Id { get; set; }

        public int Index { get; set; }

        public string Name { get; set; }

        #endregion
    }
}
