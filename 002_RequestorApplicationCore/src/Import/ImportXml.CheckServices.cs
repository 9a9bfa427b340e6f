/*
 * Validates a tree of imported services and departments before it is imported, and searches that
 * tree by name. CheckDataIntegration_Services checks one node's structure and required fields. It
 * then resolves every referenced customer, group and user name, first against the lists built from
 * the import and only then against the repositories or the membership store. Failures go into a
 * StringBuilder and counter shared by ref. It then visits the node's children with the same ref
 * arguments, limited by a depth budget, and throws the collected text once any error has been
 * counted. ImportServiceExists searches from RootService for a non-department node with a given
 * name.
 */
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Repository;

namespace Requestor.Application.Core.Import
{
    public partial class ImportXml
    {
        /// <summary>
        /// Checks one node and then its subtree. sb, errorsCount and recursionDepthLimit are shared
        /// by ref across every recursive call, so messages and the count build up for the whole
        /// walk. The method throws when the count is non-zero after this node and its children are
        /// handled. Because that throw sits outside the try, an exception from a child passes up
        /// through each ancestor call without being caught.
        /// </summary>
        private void CheckDataIntegration_Services(ImportService service, ref StringBuilder sb, ref int errorsCount, ref int recursionDepthLimit)
        {
            // Each check below reports by throwing, so only the first failing check of a node is
            // recorded, and the checks after it are not run for that node.
            try
            {
                // Only a non-department service is barred from having service children. A
                // department may hold both departments and services, and a service may still hold
                // departments.
                if (!service.IsDepartment && service.Children != null && service.Children.Where(x => !x.IsDepartment).Any()) throw new Exception("The Service type cannot have any child of type Service.");
                // The label in the message follows the node type, for example "Department Name is
                // required." for an unnamed department.
                if (string.IsNullOrEmpty(service.Name)) throw new Exception(string.Format("{0} Name is required.", service.IsDepartment ? "Department" : "Service"));

                // All four manager user names are mandatory for services only. For departments
                // they are optional and are checked further down only when present.
                if (!service.IsDepartment)
                {
                    if (string.IsNullOrEmpty(service.IncidentManagerUserName)) throw new Exception("IncidentManagerUserName is required.");
                    if (string.IsNullOrEmpty(service.ServiceRequestManagerUserName)) throw new Exception("ServiceRequestManagerUserName is required.");
                    if (string.IsNullOrEmpty(service.ProblemManagerUserName)) throw new Exception("ProblemManagerUserName is required.");
                    if (string.IsNullOrEmpty(service.ChangeManagerUserName)) throw new Exception("ChangeManagerUserName is required.");
                }

                // A null list is skipped and an empty one checks nothing. Each name is looked up
                // first in the import's own Customers list, and the repository is queried only
                // when that fails. A customer defined in the same import therefore passes without
                // hitting the database.
                if (service.CustomerNames != null)
                    foreach (var customerName in service.CustomerNames)
                        if (!Customers.Exists(x => x.Name == customerName))
                            if (!_customerRepository.Query().Where(x => x.Name == customerName).Any())
                                throw new Exception(string.Format("CustomerName \"{0}\" does not exist neither in the import nor in the database.", customerName));

                // User names resolve against the import's Users list first, then through
                // GetMembershipUserRFromUserName. A null result from that call is treated as "not
                // found".
                if (service.EndUserNames != null)
                    foreach (var customerUserName in service.EndUserNames)
                        if (!Users.Exists(x => x.UserName == customerUserName))
                            if (GetMembershipUserRFromUserName(customerUserName, false) == null)
                                throw new Exception(string.Format("CustomerUserName \"{0}\" does not exist neither in the import nor in the membership.", customerUserName));

                if (service.InternalGroupNames != null)
                    foreach (var internalGroupName in service.InternalGroupNames)
                        if (!InternalGroups.Exists(x => x.Name == internalGroupName))
                            if (!_internalGroupRepository.Query().Where(x => x.Name == internalGroupName).Any())
                                throw new Exception(string.Format("InternalGroupName \"{0}\" does not exist neither in the import nor in the database.", internalGroupName));

                // The same two-step lookup repeats for the Incident, 2nd support line,
                // ServiceRequest, Problem and Change operator groups and users. Group names go to
                // OperatorGroups and then the operator group repository; user names go to Users
                // and then membership.
                if (service.IncidentOperatorGroupNames != null)
                    foreach (var operatorGroupName in service.IncidentOperatorGroupNames)
                        if (!OperatorGroups.Exists(x => x.Name == operatorGroupName))
                            if (!_operatorGroupRepository.Query().Where(x => x.Name == operatorGroupName).Any())
                                throw new Exception(string.Format("IncidentOperatorGroupName \"{0}\" does not exist neither in the import nor in the database.", operatorGroupName));

                if (service.IncidentOperatorUserNames != null)
                    foreach (var operatorGroupUserName in service.IncidentOperatorUserNames)
                        if (!Users.Exists(x => x.UserName == operatorGroupUserName))
                            if (GetMembershipUserRFromUserName(operatorGroupUserName, false) == null)
                                throw new Exception(string.Format("IncidentOperatorGroupUserName \"{0}\" does not exist neither in the import nor in the membership.", operatorGroupUserName));

                if (service.Incident2ndSupportLineOperatorGroupNames != null)
                    foreach (var operatorGroupName in service.Incident2ndSupportLineOperatorGroupNames)
                        if (!OperatorGroups.Exists(x => x.Name == operatorGroupName))
                            if (!_operatorGroupRepository.Query().Where(x => x.Name == operatorGroupName).Any())
                                throw new Exception(string.Format("Incident2ndSupportLineOperatorGroupName \"{0}\" does not exist neither in the import nor in the database.", operatorGroupName));

                if (service.Incident2ndSupportLineOperatorUserNames != null)
                    foreach (var operatorGroupUserName in service.Incident2ndSupportLineOperatorUserNames)
                        if (!Users.Exists(x => x.UserName == operatorGroupUserName))
                            if (GetMembershipUserRFromUserName(operatorGroupUserName, false) == null)
                                throw new Exception(string.Format("Incident2ndSupportLineOperatorUserName \"{0}\" does not exist neither in the import nor in the membership.", operatorGroupUserName));

                if (service.ServiceRequestOperatorGroupNames != null)
                    foreach (var operatorGroupName in service.ServiceRequestOperatorGroupNames)
                        if (!OperatorGroups.Exists(x => x.Name == operatorGroupName))
                            if (!_operatorGroupRepository.Query().Where(x => x.Name == operatorGroupName).Any())
                                throw new Exception(string.Format("ServiceRequestOperatorGroupName \"{0}\" does not exist neither in the import nor in the database.", operatorGroupName));

                if (service.ServiceRequestOperatorUserNames != null)
                    foreach (var operatorGroupUserName in service.ServiceRequestOperatorUserNames)
                        if (!Users.Exists(x => x.UserName == operatorGroupUserName))
                            if (GetMembershipUserRFromUserName(operatorGroupUserName, false) == null)
                                throw new Exception(string.Format("ServiceRequestOperatorGroupUserName \"{0}\" does not exist neither in the import nor in the membership.", operatorGroupUserName));

                if (service.ProblemOperatorGroupNames != null)
                    foreach (var operatorGroupName in service.ProblemOperatorGroupNames)
                        if (!OperatorGroups.Exists(x => x.Name == operatorGroupName))
                            if (!_operatorGroupRepository.Query().Where(x => x.Name == operatorGroupName).Any())
                                throw new Exception(string.Format("ProblemOperatorGroupName \"{0}\" does not exist neither in the import nor in the database.", operatorGroupName));

                if (service.ProblemOperatorUserNames != null)
                    foreach (var operatorGroupUserName in service.ProblemOperatorUserNames)
                        if (!Users.Exists(x => x.UserName == operatorGroupUserName))
                            if (GetMembershipUserRFromUserName(operatorGroupUserName, false) == null)
                                throw new Exception(string.Format("ProblemOperatorGroupUserName \"{0}\" does not exist neither in the import nor in the membership.", operatorGroupUserName));

                if (service.ChangeOperatorGroupNames != null)
                    foreach (var operatorGroupName in service.ChangeOperatorGroupNames)
                        if (!OperatorGroups.Exists(x => x.Name == operatorGroupName))
                            if (!_operatorGroupRepository.Query().Where(x => x.Name == operatorGroupName).Any())
                                throw new Exception(string.Format("ChangeOperatorGroupName \"{0}\" does not exist neither in the import nor in the database.", operatorGroupName));

                if (service.ChangeOperatorUserNames != null)
                    foreach (var operatorGroupUserName in service.ChangeOperatorUserNames)
                        if (!Users.Exists(x => x.UserName == operatorGroupUserName))
                            if (GetMembershipUserRFromUserName(operatorGroupUserName, false) == null)
                                throw new Exception(string.Format("ChangeOperatorGroupUserName \"{0}\" does not exist neither in the import nor in the membership.", operatorGroupUserName));

                // The guard is on emptiness rather than node type. A manager given on a department
                // is still resolved. For services, the required-field checks above already ensure
                // these values are non-empty.
                if (!string.IsNullOrEmpty(service.IncidentManagerUserName))
                    if (!Users.Exists(x => x.UserName == service.IncidentManagerUserName))
                        if (GetMembershipUserRFromUserName(service.IncidentManagerUserName, false) == null)
                            throw new Exception(string.Format("IncidentManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", service.IncidentManagerUserName));

                if (!string.IsNullOrEmpty(service.ServiceRequestManagerUserName))
                    if (!Users.Exists(x => x.UserName == service.ServiceRequestManagerUserName))
                        if (GetMembershipUserRFromUserName(service.ServiceRequestManagerUserName, false) == null)
                            throw new Exception(string.Format("ServiceRequestManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", service.ServiceRequestManagerUserName));

                if (!string.IsNullOrEmpty(service.ProblemManagerUserName))
                    if (!Users.Exists(x => x.UserName == service.ProblemManagerUserName))
                        if (GetMembershipUserRFromUserName(service.ProblemManagerUserName, false) == null)
                            throw new Exception(string.Format("ProblemManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", service.ProblemManagerUserName));

                if (!string.IsNullOrEmpty(service.ChangeManagerUserName))
                    if (!Users.Exists(x => x.UserName == service.ChangeManagerUserName))
                        if (GetMembershipUserRFromUserName(service.ChangeManagerUserName, false) == null)
                            throw new Exception(string.Format("ChangeManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", service.ChangeManagerUserName));

                // Deputy managers are optional lists per ticket type. Each listed name must exist
                // in the import or in membership, and a duplicated name is simply checked again.
                if (service.IncidentDeputyManagerUserNames != null)
                    foreach (var username in service.IncidentDeputyManagerUserNames)
                        if (!Users.Exists(x => x.UserName == username))
                            if (GetMembershipUserRFromUserName(username, false) == null)
                                throw new Exception(string.Format("IncidentDeputyManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", username));

                if (service.ServiceRequestDeputyManagerUserNames != null)
                    foreach (var username in service.ServiceRequestDeputyManagerUserNames)
                        if (!Users.Exists(x => x.UserName == username))
                            if (GetMembershipUserRFromUserName(username, false) == null)
                                throw new Exception(string.Format("ServiceRequestDeputyManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", username));

                if (service.ProblemDeputyManagerUserNames != null)
                    foreach (var username in service.ProblemDeputyManagerUserNames)
                        if (!Users.Exists(x => x.UserName == username))
                            if (GetMembershipUserRFromUserName(username, false) == null)
                                throw new Exception(string.Format("ProblemDeputyManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", username));

                if (service.ChangeDeputyManagerUserNames != null)
                    foreach (var username in service.ChangeDeputyManagerUserNames)
                        if (!Users.Exists(x => x.UserName == username))
                            if (GetMembershipUserRFromUserName(username, false) == null)
                                throw new Exception(string.Format("ChangeDeputyManagerUserName \"{0}\" does not exist neither in the import nor in the membership.", username));
            }
            catch (Exception ex)
            {
                // Produces lines such as: Service: "Mail", ERROR: ChangeManagerUserName is
                // required.
                sb.AppendLine(string.Format("{0}: \"{1}\", ERROR: {2}", service.IsDepartment ? "Department" : "Service", service.Name, ex.Message));
                // The counter is shared by ref, so it totals errors across the whole walk, not
                // just for this node.
                errorsCount++;
            }

            // Once more than 20 errors have been counted, this note is appended and the else
            // branch is skipped, so this node's children are not visited.
            if (errorsCount > 20)
                sb.AppendLine("There may be even some more errors.");

            else if (service.Children != null)
            {
                // The postfix decrement compares the old value. With a budget of 1, the root tests
                // 1 > 0, drops to 0 and visits its children. Each child then tests 0 > 0, drops to
                // -1 and visits nothing. So the budget counts the levels of descendants allowed
                // below the starting node.
                if (recursionDepthLimit-- > 0)
                    foreach (var childService in service.Children)
                        CheckDataIntegration_Services(childService, ref sb, ref errorsCount, ref recursionDepthLimit);
                recursionDepthLimit++;
            }

            // The exception carries the whole accumulated text, including messages appended by
            // earlier calls in the walk.
            if (errorsCount > 0) throw new Exception(sb.ToString());
        }

        /// <summary>
        /// Returns false when no tree has been loaded; otherwise it searches the whole tree from
        /// the root.
        /// </summary>
        private bool ImportServiceExists(string name)
        {
            // A null RootService means there is nothing to search, so the answer is false instead
            // of a dereference.
            if (RootService == null) return false;
            return ImportServiceExists(RootService, name);
        }

        /// <summary>
        /// A depth-first search with no depth limit. It returns on the first match, and the name
        /// comparison is an exact, case-sensitive string equality.
        /// </summary>
        private bool ImportServiceExists(ImportService service, string name)
        {
            // Departments never match, even when their name equals the one searched for, but their
            // children are still searched below.
            if (!service.IsDepartment)
                if (service.Name == name) return true;

            // A child subtree that finds the name ends the search at once, so later siblings are
            // not visited.
            if (service.Children != null)
                foreach (var child in service.Children)
                    if (ImportServiceExists(child, name))
                        return true;

            // Reached when neither this node nor any of its descendants is a service with that
            // name.
            return false;
        }
    }
}
