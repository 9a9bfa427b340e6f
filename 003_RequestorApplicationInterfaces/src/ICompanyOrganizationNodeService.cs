/*
 * Declares operations on a tree of CompanyOrganizationNode entries: the root, single nodes, and
 * inserts and updates that carry the node's user keys. It also covers assigning, listing and
 * removing a user's work positions and mapping work positions to departments. WorkPositionsQuery
 * and DepartmentsQuery return IQueryable, so callers can add filters before anything runs.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface ICompanyOrganizationNodeService
    {
        CompanyOrganizationNode GetRootPosition();
        CompanyOrganizationNode Get(int id);
        /// <summary>
        /// Insert and Update take the node together with a list of user provider keys in the same
        /// call, rather than through separate membership methods.
        /// </summary>
        void Insert(CompanyOrganizationNode position, List<string> usersProviderKeys);
        void Update(CompanyOrganizationNode update, List<string> usersProviderKeys);
        void Delete(int id);
        List<CompanyOrganizationNode> GetAll();
        void ChangeTitleFromMigration(string newTitle);
        DepartmentNode GetDepartmentsTreeOnly();
        List<WorkPositionNode> GetWorkPositionForDepartments(List<int> departmentIds);
        List<WorkPositionNode> GetWorkPositionForRootDepartment();
        bool AnyDepartmentAndWorkPosition();
        void SetUserToWorkPositions(string userProviderKey, List<int> workPositionIds);
        List<CompanyOrganizationNode> GetUserWorkPositions(string userProviderKey);
        List<int> GetDepartmentsForWorkPositions(List<int> workPositionsIds);
        IQueryable<CompanyOrganizationNode> WorkPositionsQuery();
        IQueryable<CompanyOrganizationNode> DepartmentsQuery();
        void RemoveAllUserFromCompanyOrganizationNode(string userProviderKey);
        List<CompanyOrganizationNode> GetParentWorkPositions(List<CompanyOrganizationNode> workPositions);
        void RemoveUserWorkPositions(string userProviderKey);
    }
}
