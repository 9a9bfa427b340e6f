/*
 * Carries the user, the view groups to list, and optional draft and view ids. Nothing here fills
 * or checks them, so every member starts null.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;
using ModelResources;
using GlobalResources;
using System.Web.Hosting;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Enumerations;
using System.Web;
using System.Web.Mvc;
using Requestor.Application.Interfaces;
using Requestor.Application.Core.Users;
using RequestorApiDataStructures;

namespace RequestorWebMVC.Models
{
    public class ViewGroupsModel
    {
        public MembershipUserR User;

        public List<ViewGroupResult> ViewGroups { get; set; }

        public int? DraftId { get; set; }
        public int? ViewId { get; set; }
    }
}
