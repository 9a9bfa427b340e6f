/*
 * Carries one flag, AnySkill, for the skills admin page, set by whoever builds the model, with no
 * other state or logic.
 */
using ModelResources;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SkillsModel
    {
        #region props

        public bool AnySkill { get; set; }       

        #endregion
    }
}
