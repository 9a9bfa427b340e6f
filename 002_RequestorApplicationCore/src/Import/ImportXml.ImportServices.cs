/*
 * Recursively imports one node of a deserialized service tree, and its subtree, into the
 * repositories. It first builds a Service entity in memory: per-ticket-type parameters,
 * support-line access flags, one manager per ticket type and the workflow and permission flags. It
 * then inserts it and attaches customers, end users, internal groups, operators, operator groups
 * and deputy managers, each found by name. The node is committed with SaveChanges before its
 * children are imported, and the call then recurses with the new service as their parent. Every
 * node needs a SQL-stored user named "admin", and every named customer, group or user must
 * resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Import
{
	public partial class ImportXml
	{
		/// <summary>
		/// Creates the service described by importService under parent, then calls itself for each
		/// child with the newly created service as the parent, so the stored hierarchy mirrors the
		/// import tree depth-first.
		/// </summary>
		private void Import_Service(Service parent, ImportService importService)
		{
			// Looked up again on every call, including each recursive one; its UserProviderKey is
			// the fallback for any ticket type whose manager user name is null or empty.
			MembershipUserR importAdmin = MembershipR.GetUser("admin", UserAccountStorageEnum.SQL);
			if (importAdmin is null)
			{
				// Raised before anything is inserted for this node, but nodes already imported by
				// earlier calls have already been committed by their own SaveChanges, so a failure
				// deep in the tree leaves the ancestors in place.
				throw new Exception("Username \"admin\" doesn't exist, cannot import Service");
			}

			// The whole entity, with its child lists, is built in memory first and handed to the
			// repository in one Insert, so these nested parameter rows go in together with the
			// service.
			Service service = new Service
			{
				Parent = parent,
				IsDepartment = importService.IsDepartment,
				InheritsFromDepartment = importService.InheritsFromDepartment,
				Name = importService.Name,
				Description = importService.Description,
				Disabled = importService.Disabled,
				NewTicketLimitedAccess = importService.NewTicketLimitedAccess,
				TicketTypeParams = new List<ServiceTicketTypeParam>()
				{
					new ServiceTicketTypeParam
					{
						// One entry per ticket type (Incident, ServiceRequest, Problem, Change);
						// the Problem entry sets no WfDisableTakeFromQueueAction, so that property
						// keeps whatever default ServiceTicketTypeParam gives it.
						TicketType = TicketTypeEnum.Incident,
						WfDisableTakeFromQueueAction = importService.WfDisableIncidentTakeFromQueueAction,
						AllowAccessToOtherOperators = importService.AllowAccessToOtherOperatorsIncidents
					},
					new ServiceTicketTypeParam
					{
						TicketType = TicketTypeEnum.ServiceRequest,
						WfDisableTakeFromQueueAction = importService.WfDisableServiceRequestTakeFromQueueAction,
						AllowAccessToOtherOperators = importService.AllowAccessToOtherOperatorsServiceRequests
					},
					new ServiceTicketTypeParam
					{
						TicketType = TicketTypeEnum.Problem,
						AllowAccessToOtherOperators = importService.AllowAccessToOtherOperatorsProblems,
					},
					new ServiceTicketTypeParam
					{
						TicketType = TicketTypeEnum.Change,
						WfDisableTakeFromQueueAction = importService.WfDisableChangeTakeFromQueueAction,
						AllowAccessToOtherOperators = importService.AllowAccessToOtherOperatorsChanges
					}
				},
				TicketTypeSupportLineParams = new List<ServiceTicketTypeSupportLineParam>
				{
					new ServiceTicketTypeSupportLineParam
					{
						TicketType = TicketTypeEnum.Incident,
						SupportLine = 1,
						LimitedAccess = importService.Incident1stLineSupportLimitedAccess
					},
					new ServiceTicketTypeSupportLineParam
					{
						TicketType = TicketTypeEnum.Incident,
						SupportLine = 2,
						LimitedAccess = importService.Incident2ndLineSupportLimitedAccess
					},
					new ServiceTicketTypeSupportLineParam
					{
						TicketType = TicketTypeEnum.ServiceRequest,
						SupportLine = 1,
						LimitedAccess = importService.ServiceRequest1stLineSupportLimitedAccess
					},
					new ServiceTicketTypeSupportLineParam
					{
						TicketType = TicketTypeEnum.ServiceRequest,
						SupportLine = 2,
						LimitedAccess = importService.ServiceRequest2ndLineSupportLimitedAccess
					},
					new ServiceTicketTypeSupportLineParam
					{
						TicketType = TicketTypeEnum.Problem,
						SupportLine = 1,
						LimitedAccess = importService.ProblemLimitedAccess
					},
					new ServiceTicketTypeSupportLineParam
					{
						TicketType = TicketTypeEnum.Change,
						SupportLine = 1,
						LimitedAccess = importService.ChangeLimitedAccess
					}
				},
				Managers = new List<ServiceManager>
				{
					new ServiceManager
					{
						// Each manager key is chosen per ticket type: a null or empty user name
						// gives the admin's key, otherwise the named user's key. For example, an
						// empty ProblemManagerUserName with ChangeManagerUserName set to a real
						// login yields admin for Problem and that login's user for Change. The
						// lookup result is dereferenced directly, so a given name must resolve to
						// a user.
						TicketType = TicketTypeEnum.Incident,
						UserProviderKey = string.IsNullOrEmpty(importService.IncidentManagerUserName) ? importAdmin.UserProviderKey : GetMembershipUserRFromUserName(importService.IncidentManagerUserName, false).UserProviderKey
					},
					new ServiceManager
					{
						TicketType = TicketTypeEnum.ServiceRequest,
						UserProviderKey = string.IsNullOrEmpty(importService.ServiceRequestManagerUserName) ? importAdmin.UserProviderKey : GetMembershipUserRFromUserName(importService.ServiceRequestManagerUserName, false).UserProviderKey
					},
					new ServiceManager
					{
						TicketType = TicketTypeEnum.Problem,
						UserProviderKey = string.IsNullOrEmpty(importService.ProblemManagerUserName) ? importAdmin.UserProviderKey : GetMembershipUserRFromUserName(importService.ProblemManagerUserName, false).UserProviderKey
					},
					new ServiceManager
					{
						TicketType = TicketTypeEnum.Change,
						UserProviderKey = string.IsNullOrEmpty(importService.ChangeManagerUserName) ? importAdmin.UserProviderKey : GetMembershipUserRFromUserName(importService.ChangeManagerUserName, false).UserProviderKey
					}
				},
				WfDisableIncidentAssignedState = importService.WfDisableIncidentAssignedState,
				WfDisableIncidentConfirmedState = importService.WfDisableIncidentConfirmedState,
				WfDisableIncidentCompletedState = importService.WfDisableIncidentCompletedState,
				WfDisableIncidentFinishSolutionAction = importService.WfDisableIncidentFinishSolutionAction,
				WfDisableIncidentPostponeAction = importService.WfDisableIncidentPostponeAction,
				WfDoIncidentCompleteActionBySubmittersMessage = importService.WfDoIncidentCompleteActionBySubmittersMessage,
				WfDoIncidentCancelPostponementActionBySubmittersMessage = importService.WfDoIncidentCancelPostponementActionBySubmittersMessage,
				WfDisableIncidentAcceptedState = importService.WfDisableIncidentAcceptedState,
				WfDisableServiceRequestAssignedState = importService.WfDisableServiceRequestAssignedState,
				WfDisableServiceRequestConfirmedState = importService.WfDisableServiceRequestConfirmedState,
				WfDisableServiceRequestCompletedState = importService.WfDisableServiceRequestCompletedState,
				WfDisableServiceRequestFinishSolutionAction = importService.WfDisableServiceRequestFinishSolutionAction,
				WfDisableServiceRequestPostponeAction = importService.WfDisableServiceRequestPostponeAction,
				WfDoServiceRequestCompleteActionBySubmittersMessage = importService.WfDoServiceRequestCompleteActionBySubmittersMessage,
				WfDoServiceRequestCancelPostponementActionBySubmittersMessage = importService.WfDoServiceRequestCancelPostponementActionBySubmittersMessage,
				WfDisableServiceRequestAcceptedState = importService.WfDisableServiceRequestAcceptedState,
				WfDisableChangeAssignedState = importService.WfDisableChangeAssignedState,
				WfDisableChangeStartPreparationAction = importService.WfDisableChangeStartPreparationAction,
				AllowSelectSolverBySubmitterForIncidents = importService.AllowSelectSolverBySubmitterForIncidents,
				AllowSelectSolverBySubmitterForServiceRequests = importService.AllowSelectSolverBySubmitterForServiceRequests,
				AllowSelectSolverBySubmitterForProblems = importService.AllowSelectSolverBySubmitterForProblems,
				AllowSelectSolverBySubmitterForChanges = importService.AllowSelectSolverBySubmitterForChanges,
				AllowDeadlineForIncidents = importService.AllowDeadlineForIncidents,
				AllowDeadlineForServiceRequests = importService.AllowDeadlineForServiceRequests,
				AllowDeadlineForProblems = importService.AllowDeadlineForProblems,
				AllowDeadlineForChanges = importService.AllowDeadlineForChanges,
				AllowChangeDeadlineForIncidents = importService.AllowChangeDeadlineForIncidents,
				AllowChangeDeadlineForServiceRequests = importService.AllowChangeDeadlineForServiceRequests,
				AllowChangeDeadlineForProblems = importService.AllowChangeDeadlineForProblems,
				AllowChangeDeadlineForChanges = importService.AllowChangeDeadlineForChanges
			};
			// Inserted before the name-based links below, because the ServiceUser,
			// ServiceOperator, ServiceOperatorGroup and deputy ServiceManager rows all reference
			// this service object.
			_serviceRepository.Insert(service);

			// Every optional list in this method follows the same rule: a null list is skipped, an
			// empty list adds nothing, and each entry is resolved individually.
			if (importService.CustomerNames != null)
			{
				foreach (string cn in importService.CustomerNames)
				{
					// First throws when no customer has exactly this name, which aborts the import
					// of this node; if several customers share the name, whichever the query
					// returns first is linked. Duplicate names in the list add the same customer
					// more than once.
					service.Customers.Add(_customerRepository.Query().First(x => x.Name == cn));
				}
			}

			if (importService.EndUserNames != null)
			{
				foreach (string un in importService.EndUserNames)
				{
					// End users are stored as separate ServiceUser rows through their own
					// repository rather than through a collection on the service.
					ServiceUser serviceEndUser = new ServiceUser
					{
						Service = service,
						UserProviderKey = GetMembershipUserRFromUserName(un, false).UserProviderKey
					};
					_serviceEndUserRepository.Insert(serviceEndUser);
				}
			}
			if (importService.InternalGroupNames != null)
			{
				foreach (string ign in importService.InternalGroupNames)
				{
					// Resolved the same way as customers: an exact name match via First, so an
					// unknown group name throws.
					service.InternalGroups.Add(_internalGroupRepository.Query().First(x => x.Name == ign));
				}
			}
			// Each ticket type has a list of operator group names and a list of operator user
			// names. Both become rows tagged with the ticket type and a support line, which is 1
			// here and in every list except the two incident second-line lists.
			if (importService.IncidentOperatorGroupNames != null)
			{
				foreach (string iogn in importService.IncidentOperatorGroupNames)
				{
					ServiceOperatorGroup serviceOperatorGroup = new ServiceOperatorGroup
					{
						Service = service,
						OperatorGroup = _operatorGroupRepository.Query().First(x => x.Name == iogn),
						SupportLine = 1,
						TicketType = TicketTypeEnum.Incident
					};
					// One ServiceOperatorGroup row per listed name; a name appearing twice
					// produces two rows for the same group.
					_serviceOperatorGroupRepository.Insert(serviceOperatorGroup);
				}
			}
			if (importService.IncidentOperatorUserNames != null)
			{
				foreach (string oun in importService.IncidentOperatorUserNames)
				{
					// Operators are keyed by the user's UserProviderKey, so each name must resolve
					// to a membership user before the row can be built.
					ServiceOperator serviceOperator = new ServiceOperator
					{
						Service = service,
						UserProviderKey = GetMembershipUserRFromUserName(oun, false).UserProviderKey,
						SupportLine = 1,
						TicketType = TicketTypeEnum.Incident
					};
					_serviceOperatorRepository.Insert(serviceOperator);
				}
			}
			if (importService.Incident2ndSupportLineOperatorGroupNames != null)
			{
				foreach (string i2ogn in importService.Incident2ndSupportLineOperatorGroupNames)
				{
					ServiceOperatorGroup serviceOperatorGroup = new ServiceOperatorGroup
					{
						Service = service,
						OperatorGroup = _operatorGroupRepository.Query().First(x => x.Name == i2ogn),
						SupportLine = 2,
						TicketType = TicketTypeEnum.Incident
					};
					_serviceOperatorGroupRepository.Insert(serviceOperatorGroup);
				}
			}
			if (importService.Incident2ndSupportLineOperatorUserNames != null)
			{
				foreach (string oun in importService.Incident2ndSupportLineOperatorUserNames)
				{
					ServiceOperator serviceOperator = new ServiceOperator
					{
						Service = service,
						UserProviderKey = GetMembershipUserRFromUserName(oun, false).UserProviderKey,
						SupportLine = 2,
						TicketType = TicketTypeEnum.Incident
					};
					_serviceOperatorRepository.Insert(serviceOperator);
				}
			}
			if (importService.ServiceRequestOperatorGroupNames != null)
			{
				foreach (string srogn in importService.ServiceRequestOperatorGroupNames)
				{
					ServiceOperatorGroup serviceOperatorGroup = new ServiceOperatorGroup
					{
						Service = service,
						OperatorGroup = _operatorGroupRepository.Query().First(x => x.Name == srogn),
						SupportLine = 1,
						TicketType = TicketTypeEnum.ServiceRequest
					};
					_serviceOperatorGroupRepository.Insert(serviceOperatorGroup);
				}
			}
			if (importService.ServiceRequestOperatorUserNames != null)
			{
				foreach (string oun in importService.ServiceRequestOperatorUserNames)
				{
					ServiceOperator serviceOperator = new ServiceOperator
					{
						Service = service,
						UserProviderKey = GetMembershipUserRFromUserName(oun, false).UserProviderKey,
						SupportLine = 1,
						TicketType = TicketTypeEnum.ServiceRequest
					};
					_serviceOperatorRepository.Insert(serviceOperator);
				}
			}
			// Problem and change lists below follow the same pattern, always with SupportLine 1.
			if (importService.ProblemOperatorGroupNames != null)
			{
				foreach (string pogn in importService.ProblemOperatorGroupNames)
				{
					ServiceOperatorGroup serviceOperatorGroup = new ServiceOperatorGroup
					{
						Service = service,
						OperatorGroup = _operatorGroupRepository.Query().First(x => x.Name == pogn),
						SupportLine = 1,
						TicketType = TicketTypeEnum.Problem
					};
					_serviceOperatorGroupRepository.Insert(serviceOperatorGroup);
				}
			}
			if (importService.ProblemOperatorUserNames != null)
			{
				foreach (string oun in importService.ProblemOperatorUserNames)
				{
					ServiceOperator serviceOperator = new ServiceOperator
					{
						Service = service,
						UserProviderKey = GetMembershipUserRFromUserName(oun, false).UserProviderKey,
						SupportLine = 1,
						TicketType = TicketTypeEnum.Problem
					};
					_serviceOperatorRepository.Insert(serviceOperator);
				}
			}
			if (importService.ChangeOperatorGroupNames != null)
			{
				foreach (string cogn in importService.ChangeOperatorGroupNames)
				{
					ServiceOperatorGroup serviceOperatorGroup = new ServiceOperatorGroup
					{
						Service = service,
						OperatorGroup = _operatorGroupRepository.Query().First(x => x.Name == cogn),
						SupportLine = 1,
						TicketType = TicketTypeEnum.Change
					};
					_serviceOperatorGroupRepository.Insert(serviceOperatorGroup);
				}
			}
			if (importService.ChangeOperatorUserNames != null)
			{
				foreach (string oun in importService.ChangeOperatorUserNames)
				{
					ServiceOperator serviceOperator = new ServiceOperator
					{
						Service = service,
						UserProviderKey = GetMembershipUserRFromUserName(oun, false).UserProviderKey,
						SupportLine = 1,
						TicketType = TicketTypeEnum.Change
					};
					_serviceOperatorRepository.Insert(serviceOperator);
				}
			}
			// Deputy managers use the same ServiceManager type as the Managers list above. They
			// are inserted through _serviceDeputyManagerRepository instead of the service's
			// collection, and their number per ticket type is whatever the list holds.
			if (importService.IncidentDeputyManagerUserNames != null)
			{
				foreach (string dmun in importService.IncidentDeputyManagerUserNames)
				{
					ServiceManager serviceDeputyManager = new ServiceManager
					{
						Service = service,
						TicketType = TicketTypeEnum.Incident,
						UserProviderKey = GetMembershipUserRFromUserName(dmun, false).UserProviderKey
					};
					_serviceDeputyManagerRepository.Insert(serviceDeputyManager);
				}
			}
			if (importService.ServiceRequestDeputyManagerUserNames != null)
			{
				foreach (string dmun in importService.ServiceRequestDeputyManagerUserNames)
				{
					ServiceManager serviceDeputyManager = new ServiceManager
					{
						Service = service,
						TicketType = TicketTypeEnum.ServiceRequest,
						UserProviderKey = GetMembershipUserRFromUserName(dmun, false).UserProviderKey
					};
					_serviceDeputyManagerRepository.Insert(serviceDeputyManager);
				}
			}
			if (importService.ProblemDeputyManagerUserNames != null)
			{
				foreach (string dmun in importService.ProblemDeputyManagerUserNames)
				{
					ServiceManager serviceDeputyManager = new ServiceManager
					{
						Service = service,
						TicketType = TicketTypeEnum.Problem,
						UserProviderKey = GetMembershipUserRFromUserName(dmun, false).UserProviderKey
					};
					_serviceDeputyManagerRepository.Insert(serviceDeputyManager);
				}
			}
			if (importService.ChangeDeputyManagerUserNames != null)
			{
				foreach (string dmun in importService.ChangeDeputyManagerUserNames)
				{
					ServiceManager serviceDeputyManager = new ServiceManager
					{
						Service = service,
						TicketType = TicketTypeEnum.Change,
						UserProviderKey = GetMembershipUserRFromUserName(dmun, false).UserProviderKey
					};
					_serviceDeputyManagerRepository.Insert(serviceDeputyManager);
				}
			}
			// The single commit point for this node: everything inserted or added since the start
			// of this call is saved here, before any child is processed, so children are created
			// under an already saved parent.
			_unitOfWork.SaveChanges();

			// A null Children list marks a leaf; the recursion stops there.
			if (importService.Children != null)
			{
				foreach (ImportService child in importService.Children)
				{
					// Each child runs the full method, including its own admin lookup and its own
					// SaveChanges, so the tree depth sets the recursion depth and a failing child
					// does not undo its parent or earlier siblings.
					Import_Service(service, child);
				}
			}
		}
	}
}
