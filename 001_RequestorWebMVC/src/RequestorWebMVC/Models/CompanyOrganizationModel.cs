/*
 * Plain view models for the company organization screens. One wraps the root node of the tree, one
 * carries work position nodes with the selected ids, and one holds the fields of a single node
 * being created or edited. They have no logic beyond creating default lists.
 */
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class CompanyOrganizationTreeModel
    {
        public CompanyOrganizationNode rootWorkPosition { get; set; }
    }

    public class WorkPositionNodeModel
    {
        public List<WorkPositionNode> WorkPositions { get; set; }
        public List<int> SelectedWorkPositionIds { get; set; }
    }

    public class CompanyOrganizationModel
    {
        /// <summary>
        /// SelectedUsers and AllCompanyOrganizationList start empty so views can enumerate them
        /// without null checks. Users and RootWorkPositionAsList are not created and stay null
        /// until assigned.
        /// </summary>
        public CompanyOrganizationModel()
        {
            SelectedUsers = new List<SelectListItem>();
            AllCompanyOrganizationList = new List<CompanyOrganizationNode>();
        }
        public bool Edit { get; set; }
        public int Id { get; set; }
        public Requestor.Domain.Model.Enumerations.CompanyOrganizationNodeEnum Type { get; set; }
        public List<CompanyOrganizationNode> RootWorkPositionAsList { get; set; }
        public int? ParentId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public List<string> Users { get; set; }
        public List<SelectListItem> SelectedUsers { get; set; }
        public List<CompanyOrganizationNode> AllCompanyOrganizationList { get; set; }
    }
}
