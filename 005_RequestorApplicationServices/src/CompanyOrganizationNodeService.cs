/*
 * Keeps a company organization tree of nodes, where each node's Type marks it as a department or a
 * work position and each node holds user links identified by a provider key with an Index. Writes
 * load or build nodes through the node repository, and user-link rows are deleted through a
 * separate repository. Each public method that changes data commits with one
 * _unitOfWork.SaveChanges call at its end. Read methods start at the root (the node with no
 * ParentId) or at given ids and walk Children down to build DepartmentNode or WorkPositionNode
 * trees. Other helpers walk Parent up to the nearest department or work position.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Requestor.Application.Services
{
    public class CompanyOrganizationNodeService : ICompanyOrganizationNodeService
    {
        /// <summary>
        /// Changes queued through either repository reach storage only when _unitOfWork.SaveChanges
        /// runs.
        /// </summary>
        private ICompanyOrganizationNodeRepository _companyOrganizationNodeRepository;
        private ICompanyOrganizationNodeUserRepository _companyOrganizationNodeUserRepository;
        private IUnitOfWork _unitOfWork;

        public CompanyOrganizationNodeService(ICompanyOrganizationNodeRepository companyOrganizationNodeRepository,
            IUnitOfWork unitOfWork, ICompanyOrganizationNodeUserRepository companyOrganizationNodeUserRepository)
        {
            _companyOrganizationNodeRepository = companyOrganizationNodeRepository;
            _companyOrganizationNodeUserRepository = companyOrganizationNodeUserRepository;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the first node without a ParentId, or null when there are no nodes; if several
        /// parentless nodes exist, query order decides which one is returned.
        /// </summary>
        public CompanyOrganizationNode GetRootPosition()
        {
            return _companyOrganizationNodeRepository.Query().FirstOrDefault(fr => !fr.ParentId.HasValue);
        }

        public CompanyOrganizationNode Get(int id)
        {
            return _companyOrganizationNodeRepository.Get(id);
        }

        /// <summary>
        /// When keys are given, they replace any users already set on the node. Each link's Index
        /// is the key's position in the list, so keys ["a","b"] get Index 0 and 1. A null list
        /// leaves existing users as they are, or an empty list if Users was null.
        /// </summary>
        public void Insert(CompanyOrganizationNode position, List<string> usersProviderKeys)
        {
            if (position.Users == null)
            {
                position.Users = new List<CompanyOrganizationNodeUser>();
            }

            if (usersProviderKeys != null)
            {
                position.Users = usersProviderKeys.Select((x, index) => new CompanyOrganizationNodeUser()
                {
                    UserProviderKey = x,
                    Index = index++
                }).ToList();
            }

            _companyOrganizationNodeRepository.Insert(position);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Only ParentId, Title and the user list are copied from the passed node onto the stored
        /// one; Type and other fields keep their stored values. Users is always cleared, so a null
        /// key list leaves the node with no users, and otherwise Index follows list order as in
        /// Insert.
        /// </summary>
        public void Update(CompanyOrganizationNode update, List<string> usersProviderKeys)
        {
            CompanyOrganizationNode position = _companyOrganizationNodeRepository.Get(update.Id);
            position.ParentId = update.ParentId;
            position.Title = update.Title;

            position.Users.Clear();

            if (usersProviderKeys != null)
            {
                position.Users = usersProviderKeys.Select((x, index) => new CompanyOrganizationNodeUser
                {
                    UserProviderKey = x,
                    Index = index++
                }).ToList();
            }

            _companyOrganizationNodeRepository.Update(position);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// With one node or none in the table, the call does nothing and reports nothing, so the
        /// last remaining node is never deleted.
        /// </summary>
        public void Delete(int id)
        {
            if (_companyOrganizationNodeRepository.Query().Count() > 1) //prevent to delete last access
            {
                var node = _companyOrganizationNodeRepository.Get(id);
                // Its users and configuration items' links go with it.
                node.Users.Clear();
                node.DepartmentsConfigurationItems.Clear();
                node.WorkPositionsConfigurationItems.Clear();
                _companyOrganizationNodeRepository.Delete(node);
                _unitOfWork.SaveChanges();
            }
        }

        public List<CompanyOrganizationNode> GetAll()
        {

            return _companyOrganizationNodeRepository.GetAll();
        }

        public void ChangeTitleFromMigration(string newTitle)
        {
            // Renames only the first node whose title is still the literal placeholder; with no
            // such node, nothing is saved.
            var organizationNode = _companyOrganizationNodeRepository.Query().FirstOrDefault(fr=>  fr.Title == "%COMPANY%"); 
            if (organizationNode != null)
            {
                organizationNode.Title = newTitle;
                _companyOrganizationNodeRepository.Update(organizationNode);
                _unitOfWork.SaveChanges();
            }
        }

        #region Department And Work Position
        /// <summary>
        /// The root becomes the top DepartmentNode whatever its Type, and the rest of the tree
        /// keeps only departments. Returns null when there is no root.
        /// </summary>
        public DepartmentNode GetDepartmentsTreeOnly()
        {
            CompanyOrganizationNode companyOrganization = GetRootPosition();
            if (companyOrganization != null)
            {
                DepartmentNode node = new DepartmentNode()
                {
                    Id = companyOrganization.Id,
                    Title = companyOrganization.Title
                };

                ScanNodeChildren(companyOrganization.Children, ref node);

                return node;
            }
            return null;
        }

        /// <summary>
        /// True only when at least one department and at least one work position exist; the second
        /// query runs only if the first finds a department.
        /// </summary>
        public bool AnyDepartmentAndWorkPosition()
        {
            if (_companyOrganizationNodeRepository.Query().Any(an => an.Type == CompanyOrganizationNodeEnum.Department))
            {
                return _companyOrganizationNodeRepository.Query().Any(an => an.Type == CompanyOrganizationNodeEnum.WorkPosition);
            }
            return false;
        }

        /// <summary>
        /// A department child becomes a new branch under node. Any other child is not kept, but its
        /// children are scanned into the same node. Example: root &gt; work position W &gt;
        /// department D puts D directly in root.Departments.
        /// </summary>
        private void ScanNodeChildren(IEnumerable<CompanyOrganizationNode> organizationNodes, ref DepartmentNode node)
        {
            foreach (var organizationNode in organizationNodes)
            {
                if (organizationNode.Type == CompanyOrganizationNodeEnum.Department)
                {
                    DepartmentNode newNode = new DepartmentNode
                    {
                        Id = organizationNode.Id,
                        Title = organizationNode.Title,
                    };

                    ScanNodeChildren(organizationNode.Children, ref newNode);

                    node.Departments.Add(newNode);
                }
                else
                {
                    ScanNodeChildren(organizationNode.Children, ref node);
                }
            }
        }

        public List<WorkPositionNode> GetWorkPositionForRootDepartment()
        {
            List<WorkPositionNode> result = new List<WorkPositionNode>();
            var root = GetRootPosition();
            if (root != null)
            {
                // Collects work positions found anywhere under the root through departments or
                // other non-work-position nodes, with nested work positions as their children.
                CheckDepartmentForScan(root, ref result);
            }
            return result;
        }

        /// <summary>
        /// Ids are handled in list order and their results are appended together. Unknown ids add
        /// nothing because CheckRootDepartmentForScan ignores null, and a repeated id adds its work
        /// positions twice.
        /// </summary>
        public List<WorkPositionNode> GetWorkPositionForDepartments(List<int> departmentIds)
        {
            List<WorkPositionNode> result = new List<WorkPositionNode>();
            if (departmentIds != null)
            {
                foreach (var id in departmentIds)
                {
                    var department = _companyOrganizationNodeRepository.Get(id);
                    CheckRootDepartmentForScan(department, ref result);
                }
            }
            return result;
        }

        /// <summary>
        /// A work-position child becomes a top-level entry in nodes. Any other child is searched
        /// recursively for further top-level work positions, so W1 &gt; department D &gt; W2 gives
        /// W2 as a child of W1, while department D &gt; W2 adds W2 as its own entry.
        /// </summary>
        private void CheckDepartmentForScan(CompanyOrganizationNode department, ref List<WorkPositionNode> nodes)
        {
            if (department != null)
            {
                foreach (var companyOrganizationNode in department.Children)
                {
                    if (companyOrganizationNode.Type == CompanyOrganizationNodeEnum.WorkPosition)
                    {
                        WorkPositionNode node = new WorkPositionNode()
                        {
                            Id = companyOrganizationNode.Id,
                            Title = companyOrganizationNode.Title
                        };

                        ScanNodeChildrenSelectOnlyWorkPosition(companyOrganizationNode.Children, ref node);

                        nodes.Add(node);
                    }
                    else
                    {
                        CheckDepartmentForScan(companyOrganizationNode, ref nodes);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike CheckDepartmentForScan, only direct work-position children of the department are
        /// taken. Their subtrees are built with the ScanNodeChildren overload, which stops at any
        /// non-work-position node.
        /// </summary>
        private void CheckRootDepartmentForScan(CompanyOrganizationNode department, ref List<WorkPositionNode> nodes)
        {
            if (department != null)
            {
                foreach (var companyOrganizationNode in department.Children)
                {
                    if (companyOrganizationNode.Type == CompanyOrganizationNodeEnum.WorkPosition)
                    {
                        WorkPositionNode node = new WorkPositionNode()
                        {
                            Id = companyOrganizationNode.Id,
                            Title = companyOrganizationNode.Title
                        };

                        ScanNodeChildren(companyOrganizationNode.Children, ref node);

                        nodes.Add(node);
                    }
                }
            }
        }

        /// <summary>
        /// Non-work-position children are passed through: their work-position descendants attach to
        /// the current node instead of being dropped.
        /// </summary>
        private void ScanNodeChildrenSelectOnlyWorkPosition(ICollection<CompanyOrganizationNode> organizationNodes, ref WorkPositionNode node)
        {
            foreach (var organizationNode in organizationNodes)
            {
                if (organizationNode.Type == CompanyOrganizationNodeEnum.WorkPosition)
                {
                    WorkPositionNode newNode = new WorkPositionNode
                    {
                        Id = organizationNode.Id,
                        Title = organizationNode.Title,
                    };

                    ScanNodeChildrenSelectOnlyWorkPosition(organizationNode.Children, ref newNode);

                    node.WorkPositions.Add(newNode);
                }
                else
                {
                    ScanNodeChildrenSelectOnlyWorkPosition(organizationNode.Children, ref node);
                }
            }
        }

        /// <summary>
        /// Non-work-position children are skipped together with their whole subtree, so W1 &gt;
        /// department D &gt; W2 leaves W2 out.
        /// </summary>
        private void ScanNodeChildren(IEnumerable<CompanyOrganizationNode> organizationNodes, ref WorkPositionNode node)
        {
            foreach (var organizationNode in organizationNodes)
            {
                if (organizationNode.Type == CompanyOrganizationNodeEnum.WorkPosition)
                {
                    WorkPositionNode newNode = new WorkPositionNode
                    {
                        Id = organizationNode.Id,
                        Title = organizationNode.Title,
                    };

                    ScanNodeChildren(organizationNode.Children, ref newNode);

                    node.WorkPositions.Add(newNode);
                }
            }
        }

        /// <summary>
        /// All of the user's existing links on every node are removed first, and the new links are
        /// added afterwards, all within one save. Ids that are not found or are not work positions
        /// are skipped. A new link's Index is one past the highest existing Index, for example 0
        /// and 2 give 3, or 0 when the node has no users.
        /// </summary>
        public void SetUserToWorkPositions(string userProviderKey, List<int> workPositionIds)
        {
            RemoveWorkPositionsByUserProviderKey(userProviderKey);

            foreach (var workPositionId in workPositionIds)
            {
                var workPosition = _companyOrganizationNodeRepository.Get(workPositionId);
                if (workPosition != null && workPosition.Type == CompanyOrganizationNodeEnum.WorkPosition)
                {
                    if (!workPosition.Users.Any(an => an.UserProviderKey == userProviderKey))
                    {
                        workPosition.Users.Add(new CompanyOrganizationNodeUser()
                        {
                            UserProviderKey = userProviderKey,
                            Index = !workPosition.Users.Any() ? 0 : workPosition.Users.Max(mx => mx.Index) + 1
                        });

                    }
                }
            }

            _unitOfWork.SaveChanges();
        }

        public void RemoveUserWorkPositions(string userProviderKey)
        {
            RemoveWorkPositionsByUserProviderKey(userProviderKey);
            _unitOfWork.SaveChanges();
        }

        /// <summary>
        /// Only queues deletions of every link with this key, on nodes of any type; callers must
        /// call SaveChanges.
        /// </summary>
        private void RemoveWorkPositionsByUserProviderKey(string userProviderKey)
        {
            var userWorkPositions = _companyOrganizationNodeUserRepository.Query()
                .Where(w => w.UserProviderKey == userProviderKey).ToList();

            foreach (var userWorkPosition in userWorkPositions)
            {
                _companyOrganizationNodeUserRepository.Delete(userWorkPosition);
            }
        }

        /// <summary>
        /// Returns every node with a link for this key, whatever its Type.
        /// </summary>
        public List<CompanyOrganizationNode> GetUserWorkPositions(string userProviderKey)
        {
            return _companyOrganizationNodeRepository.Query().Where(con => con.Users.Any(an => an.UserProviderKey == userProviderKey))
                .ToList();
        }

        /// <summary>
        /// The query is not run here, so callers can add filters before it executes.
        /// </summary>
        public IQueryable<CompanyOrganizationNode> WorkPositionsQuery()
        {
            return _companyOrganizationNodeRepository.Query().Where(con => con.Type == CompanyOrganizationNodeEnum.WorkPosition);
        }

        public IQueryable<CompanyOrganizationNode> DepartmentsQuery()
        {
            return _companyOrganizationNodeRepository.Query().Where(con => con.Type == CompanyOrganizationNodeEnum.Department);
        }

        /// <summary>
        /// Checks ancestors only, never the passed node itself. Returns null when the chain reaches
        /// the root without finding a department.
        /// </summary>
        private CompanyOrganizationNode FindParentDepartment(CompanyOrganizationNode workPosition)
        {
            if (workPosition.Parent == null)
            {
                return null;
            }
            if (workPosition.Parent.Type == CompanyOrganizationNodeEnum.Department)
            {
                return workPosition.Parent;
            }

            return FindParentDepartment(workPosition.Parent);
        }

        /// <summary>
        /// Ids that are not found or have no department ancestor add nothing. Work positions under
        /// the same department repeat its id, so [5,6] both under department 2 give [2,2].
        /// </summary>
        public List<int> GetDepartmentsForWorkPositions(List<int> workPositionsIds)
        {
            List<int> result = new List<int>();

            foreach (var id in workPositionsIds)
            {
                var workPosition = _companyOrganizationNodeRepository.Get(id);
                var departmentPosition = workPosition != null ? FindParentDepartment(workPosition) : null;

                if (departmentPosition != null)
                {
                    result.Add(departmentPosition.Id);
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Deletes the same rows as RemoveUserWorkPositions and commits them.
        /// </summary>
        public void RemoveAllUserFromCompanyOrganizationNode(string userProviderKey)
        {
            var userWorkPositions = _companyOrganizationNodeUserRepository.Query()
                .Where(wh => wh.UserProviderKey == userProviderKey).ToList();

            foreach (var userWorkPosition in userWorkPositions)
            {
                _companyOrganizationNodeUserRepository.Delete(userWorkPosition);
            }

            _unitOfWork.SaveChanges();
        }


        /// <summary>
        /// Entries with no work-position ancestor are dropped, so the result can be shorter than
        /// the input and its positions may not match the input's.
        /// </summary>
        public List<CompanyOrganizationNode> GetParentWorkPositions(List<CompanyOrganizationNode> workPositions)
        {
            return workPositions.Select(x => GetParentWorkPosition(x)).Where(x => x != null).ToList();
        }

        /// <summary>
        /// Stops at a node without a ParentId, which returns null; otherwise it climbs through
        /// Parent until a work position is found.
        /// </summary>
        private CompanyOrganizationNode GetParentWorkPosition(CompanyOrganizationNode workPosition)
        {
            if (!workPosition.ParentId.HasValue)
            {
                return null;
            }
            else
            {
                if (workPosition.Parent.Type == CompanyOrganizationNodeEnum.WorkPosition)
                {
                    return workPosition.Parent;
                }
                return GetParentWorkPosition(workPosition.Parent);
            }
        }
    }
}
