/*
 * Manages approval templates and the per-ticket approval rounds built from them. Templates are
 * created, updated and deleted together with their services and one approving item, whose
 * approvers are looked up from the given id lists. InitiateTicketApprovals clears a ticket's
 * rounds for a workflow phase and copies each matching template into a new TicketApproval,
 * resolving approver keys by mode and inviting the first or all approvers. TicketApproveVote then
 * records each vote, passes sequential rounds to the next approver and settles the outcome,
 * closing the ticket on a decline when configured. Every operation that changes data commits
 * through the shared unit of work.
 */
using Requestor.Application.Core;
using Requestor.Application.Core.Notifications;
using Requestor.Application.Core.Tickets;
using Requestor.Application.Core.Users;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using Requestor.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Requestor.Application.Services
{
	public class ApprovalService : IApprovalService
	{
		/// <summary>
		/// Injected collaborators; the repositories only stage changes, and nothing is persisted
		/// until _unitOfWork.SaveChanges is called.
		/// </summary>
		private IUnitOfWork _unitOfWork;
		private ITicketRepository _ticketRepository;
		private ICompanyOrganizationNodeService _companyOrganizationNodeService;
		private IApprovalRepository _approvalRepository;
		private ITicketApprovalRepository _ticketApprovalRepository;
		private IServiceRepository _serviceRepository;
		private ICustomerRepository _customerRepository;
		private IInternalGroupRepository _internalGroupRepository;
		private IOperatorGroupRepository _operatorGroupRepository;

		public ApprovalService(IUnitOfWork unitOfWork, ITicketRepository ticketRepository, ICompanyOrganizationNodeService companyOrganizationNodeService, IApprovalRepository approvalRepository, ITicketApprovalRepository ticketApprovalRepository, IServiceRepository serviceRepository, ICustomerRepository customerRepository, IInternalGroupRepository internalGroupRepository, IOperatorGroupRepository operatorGroupRepository)
		{
			this._unitOfWork = unitOfWork;
			this._ticketRepository = ticketRepository;
			this._companyOrganizationNodeService = companyOrganizationNodeService;
			this._approvalRepository = approvalRepository;
			this._ticketApprovalRepository = ticketApprovalRepository;
			this._serviceRepository = serviceRepository;
			this._customerRepository = customerRepository;
			this._internalGroupRepository = internalGroupRepository;
			this._operatorGroupRepository = operatorGroupRepository;
		}

		public List<Approval> GetAll()
		{
			// Templates come back sorted by Name.
			return _approvalRepository.Query().OrderBy(x => x.Name).ToList();
		}

		public void InsertApproval(Approval approval, List<int> servicesIds, ApprovalItemApproving approvalItemApproving, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds, List<string> usersProviderKeys, List<int> workPositions, List<ApprovalItemApprovingObject> approvingObjects)
		{
			// A null id list leaves the matching collection as it is, while an empty list still
			// runs the lookup and assigns an empty result.
			if (servicesIds != null)
			{
				var services = _serviceRepository.Query().Where(x => servicesIds.Contains(x.Id)).ToList();
				approval.Services = services;
			}
			// No ids, or an empty list, marks the template as applying to every service; a list
			// such as [3, 7] sets AllServices false and links services 3 and 7.
			approval.AllServices = (servicesIds == null || servicesIds.Count == 0);

			if (operatorGroupsIds != null)
			{
				var operatorGroups = _operatorGroupRepository.Query().Where(x => operatorGroupsIds.Contains(x.Id)).ToList();
				approvalItemApproving.OperatorGroups = operatorGroups;
			}
			if (internalGroupsIds != null)
			{
				var internalGroups = _internalGroupRepository.Query().Where(x => internalGroupsIds.Contains(x.Id)).ToList();
				approvalItemApproving.InternalGroups = internalGroups;
			}
			if (customersIds != null)
			{
				var customers = _customerRepository.Query().Where(x => customersIds.Contains(x.Id)).ToList();
				approvalItemApproving.Customers = customers;
			}
			if (usersProviderKeys != null)
			{
				// Index is the key's position in the given list, so ["a", "b"] yields indexes 0
				// and 1; sequential rounds later order users by this value.
				var users = usersProviderKeys.Select((x, index) => new ApprovalItemApprovingUser { UserProviderKey = x, Index = index++ }).ToList();
				approvalItemApproving.Users = users;
			}
			if (workPositions != null)
			{
				// Work positions keep their list order as Index, which the SequentialWorkPositions
				// mode reads back when building the approver list.
				var companyOrganizationNodes = workPositions.Select((sl, index) => new ApprovalItemApprovingCompanyOrganizationNode { CompanyOrganizationNodeId = sl, Index = index++ }).ToList();
				approvalItemApproving.CompanyOrganizationNodes = companyOrganizationNodes;
			}
			if (approvingObjects != null)
			{
				// Objects are attached as given, without any repository lookup.
				approvalItemApproving.Objects = approvingObjects;
			}
			approvalItemApproving.Index = 0;

			// The template ends up with exactly one item, the approving item at Index 0, replacing
			// any item collection already on the object.
			approval.ApprovalItems = new System.Collections.ObjectModel.Collection<ApprovalItem>();
			approval.ApprovalItems.Add(approvalItemApproving);

			_approvalRepository.Insert(approval);

			_unitOfWork.SaveChanges();
		}

		public Approval GetApproval(int id)
		{
			return _approvalRepository.Get(id);
		}

		public void UpdateApproval(Approval approval, List<int> servicesIds, ApprovalItemApproving approvalItemApproving, List<int> operatorGroupsIds, List<int> internalGroupsIds, List<int> customersIds, List<string> usersProviderKeys, List<int> workPositions, List<ApprovalItemApprovingObject> approvingObjects)
		{
			// Unlike InsertApproval, every collection is cleared before reassignment, so passing
			// null for a list empties that collection instead of keeping the old entries.
			if (approval.Services != null)
				approval.Services.Clear();
			if (servicesIds != null)
			{
				var services = _serviceRepository.Query().Where(x => servicesIds.Contains(x.Id)).ToList();
				approval.Services = services;
			}

			approval.AllServices = (servicesIds == null || servicesIds.Count == 0);

			// The passed approving item is modified in place; it is not re-added to
			// approval.ApprovalItems here.
			if (approvalItemApproving.OperatorGroups != null)
				approvalItemApproving.OperatorGroups.Clear();
			if (approvalItemApproving.InternalGroups != null)
				approvalItemApproving.InternalGroups.Clear();
			if (approvalItemApproving.Customers != null)
				approvalItemApproving.Customers.Clear();
			if (approvalItemApproving.Users != null)
				approvalItemApproving.Users.Clear();
			if (approvalItemApproving.CompanyOrganizationNodes != null)
				approvalItemApproving.CompanyOrganizationNodes.Clear();
			if (approvalItemApproving.Objects != null)
				approvalItemApproving.Objects.Clear();

			if (operatorGroupsIds != null)
			{
				var operatorGroups = _operatorGroupRepository.Query().Where(x => operatorGroupsIds.Contains(x.Id)).ToList();
				approvalItemApproving.OperatorGroups = operatorGroups;
			}
			if (internalGroupsIds != null)
			{
				var internalGroups = _internalGroupRepository.Query().Where(x => internalGroupsIds.Contains(x.Id)).ToList();
				approvalItemApproving.InternalGroups = internalGroups;
			}
			if (customersIds != null)
			{
				var customers = _customerRepository.Query().Where(x => customersIds.Contains(x.Id)).ToList();
				approvalItemApproving.Customers = customers;
			}
			if (usersProviderKeys != null)
			{
				var users = usersProviderKeys.Select((x, index) => new ApprovalItemApprovingUser { UserProviderKey = x, Index = index++ }).ToList();
				approvalItemApproving.Users = users;
			}
			if (workPositions != null)
			{
				var companyOrganizationNodes = workPositions.Select((sl, index) => new ApprovalItemApprovingCompanyOrganizationNode { CompanyOrganizationNodeId = sl, Index = index++ }).ToList();
				approvalItemApproving.CompanyOrganizationNodes = companyOrganizationNodes;
			}
			if (approvingObjects != null)
			{
				approvalItemApproving.Objects = approvingObjects;
			}

			_approvalRepository.Update(approval);

			_unitOfWork.SaveChanges();
		}

		public void DeleteApproval(int id)
		{
			// Ticket rounds created from this template are unlinked rather than deleted, so they
			// remain with their own copied Name and Description after the template is gone.
			var ticketApprovals = _ticketApprovalRepository.Query().Where(ta => ta.ApprovalId == id);
			foreach (var ta in ticketApprovals.ToList())
				ta.ApprovalId = null;

			_approvalRepository.DeleteQuiet(id);

			_unitOfWork.SaveChanges();
		}

		/// <summary>
		/// Copies one template into a round for the ticket. Name and Description are copied so the
		/// round does not depend on the template staying unchanged. Each approving item becomes a
		/// TicketApprovalItemApproving whose approver keys are built according to its ApproveMode.
		/// Invitations are queued for the approvers who may vote now, and the round is saved
		/// immediately, so each call commits separately.
		/// </summary>
		private TicketApproval MakeTicketApproval(Approval fromApproval, int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase)
		{
			var ticketApproval = new TicketApproval
			{
				TicketId = ticketId,
				Approval = fromApproval,
				Name = fromApproval.Name,
				Description = fromApproval.Description,
				StartWorkflowPhase = startWorkflowPhase,

				Finished = false,
				Approved = false,
				CreatedUTC = DateTime.UtcNow,
				ApprovedOrNotUTC = null,
			};

			// The ticket may be null; the special-value branches that need it check for that
			// before reading submitter or configuration items.
			var ticket = _ticketRepository.Get(ticketId);

			if (fromApproval.ApprovalItems != null)
			{
				ticketApproval.TicketApprovalItems = new System.Collections.ObjectModel.Collection<TicketApprovalItem>();

				foreach (var item in fromApproval.ApprovalItems.OfType<ApprovalItemApproving>().ToList())
				{
					var ticketApprovalItemApproving = new TicketApprovalItemApproving
					{
						ApproveMode = item.ApproveMode,
						ApprovePercentage = item.ApprovePercentage,
						DueInDays = item.DueInDays,
						CloseTicketWhenDeclined = item.CloseTicketWhenDeclined,
						Users = new System.Collections.ObjectModel.Collection<TicketApprovalItemApprovingUser>(),
					};

					ticketApproval.TicketApprovalItems.Add(ticketApprovalItemApproving);

					List<string> approvingUsersProviderKeys = null;

					if (item.ApproveMode == ApprovalModeEnum.SequentialUsers)
					{
						if (item.Users != null)
							approvingUsersProviderKeys = item.Users.OrderBy(x => x.Index).Select(x => x.UserProviderKey).ToList();
					}
					else if (item.ApproveMode == ApprovalModeEnum.SequentialWorkPositions)
					{
						if (item.CompanyOrganizationNodes != null)
							approvingUsersProviderKeys = item.CompanyOrganizationNodes.OrderBy(or => or.Index).SelectMany(x => x.CompanyOrganizationNode.Users.OrderBy(or => or.Index)).Select(x => x.UserProviderKey).ToList();
					}
					else if (item.ApproveMode == ApprovalModeEnum.Sequential)
					{
						// Sequential mode builds its list from the item's Objects in their stored
						// order; each object contributes either a special-value group or one
						// node's users.
						approvingUsersProviderKeys = new List<string>();

						if (item.Objects != null)
						{
							foreach (var o in item.Objects)
							{
								if (o.SpecialValue != null)
								{
									switch (o.SpecialValue.Value)
									{
										case ApprovalItemApprovingObjectSpecialValueEnum.SubmitterBossWorkPosition:
											if (ticket != null)
											{
												List<CompanyOrganizationNode> userWorkPositions = _companyOrganizationNodeService.GetUserWorkPositions(ticket.SubmitterKey);
												// Finds the submitter's work positions and then
												// their parent positions; the users of those parent
												// positions become the approvers.
												List<CompanyOrganizationNode> parentWorkPositions = _companyOrganizationNodeService.GetParentWorkPositions(userWorkPositions);

												approvingUsersProviderKeys.AddRange(parentWorkPositions.SelectMany(x => x.Users.OrderBy(o => o.Index)).Select(x => x.UserProviderKey).ToList());
											}
											break;

										case ApprovalItemApprovingObjectSpecialValueEnum.WorkPositionsOnConfigurationItem:
											if (fromApproval.ConfigurationItems != null && fromApproval.ConfigurationItems.Any())
											{
												// Template configuration items take priority and are
												// walked in Name order, adding each item's
												// work-position users by Index.
												approvingUsersProviderKeys.AddRange(fromApproval.ConfigurationItems.OrderBy(or => or.Name).SelectMany(sl => sl.WorkPositions).SelectMany(sl => sl.Users.OrderBy(or => or.Index)).Select(sl => sl.UserProviderKey).ToList());
											}
											else
											{
												if (ticket != null)
													approvingUsersProviderKeys.AddRange(fromApproval.InventoryCategory.Values.Where(wh => ticket.ConfigurationItems.Any(an => an.Id == wh.Id)).SelectMany(sl => sl.WorkPositions).SelectMany(sl => sl.Users.OrderBy(or => or.Index)).Select(sl => sl.UserProviderKey).ToList());
											}
											break;

										case ApprovalItemApprovingObjectSpecialValueEnum.ParentWorkPositionsOfWorkPositionsOnConfigurationItem:
											if (fromApproval.ConfigurationItems != null && fromApproval.ConfigurationItems.Any())
											{
												foreach (ConfigurationItem ci in fromApproval.ConfigurationItems)
												{
													// This value means users in the parent positions of
													// each configuration item's work positions.
													var parentWorkPositions = _companyOrganizationNodeService.GetParentWorkPositions(ci.WorkPositions.ToList());
													approvingUsersProviderKeys.AddRange(parentWorkPositions.SelectMany(x => x.Users.OrderBy(o => o.Index)).Select(x => x.UserProviderKey).ToList());
												}
											}
											else
											{
												if (ticket != null)
												{
													// Same filtering as the previous case, but the
													// approvers come from the parent positions of the
													// matched work positions.
													var cp = fromApproval.InventoryCategory.Values.Where(wh => ticket.ConfigurationItems.Any(an => an.Id == wh.Id)).SelectMany(sl => sl.WorkPositions).ToList();
													var parentWorkPositions = _companyOrganizationNodeService.GetParentWorkPositions(cp);
													approvingUsersProviderKeys.AddRange(parentWorkPositions.SelectMany(x => x.Users.OrderBy(o => o.Index)).Select(x => x.UserProviderKey).ToList());
												}
											}
											break;
									}
								}
								else if (o.CompanyOrganizationNode != null)
								{
									// A plain node object adds that node's users in Index order.
									approvingUsersProviderKeys.AddRange(o.CompanyOrganizationNode.Users.OrderBy(x => x.Index).Select(x => x.UserProviderKey).ToList());
								}
							}
						}
					}
					else
					{
						// Non-sequential modes merge keys from operator groups, internal groups,
						// customers, direct users and nodes; Union drops repeats, so someone in
						// two groups appears once.
						approvingUsersProviderKeys = item.OperatorGroups.SelectMany(x => x.Users).Select(x => x.UserProviderKey)
							.Union(item.InternalGroups.SelectMany(x => x.Users).Select(x => x.UserProviderKey))
							.Union(item.Customers.SelectMany(x => x.Users).Select(x => x.UserProviderKey))
							.Union(item.Users.Select(x => x.UserProviderKey))
							.Union(item.CompanyOrganizationNodes.SelectMany(x => x.CompanyOrganizationNode.Users).Select(x => x.UserProviderKey)).ToList();
					}

					if (approvingUsersProviderKeys != null)
					{
						// Distinct keeps the first occurrence of each key. In a sequential item
						// only the first user gets CreatedUTC now; later users wait with null
						// until the previous vote sets it. Index is the position for sequential
						// items and 0 for all users otherwise, so keys ["a", "b", "a"] become a at
						// 0 and b at 1.
						ticketApprovalItemApproving.Users = approvingUsersProviderKeys.Distinct().Select((x, index) => new TicketApprovalItemApprovingUser { UserProviderKey = x, CreatedUTC = ticketApprovalItemApproving.IsSequential && index != 0 ? null : (DateTime?)DateTime.UtcNow, Index = !ticketApprovalItemApproving.IsSequential ? 0 : index++, Approved = null, ApprovedOrNotUTC = null }).ToList();
					}

					if (ticketApprovalItemApproving.Users.Any())
					{
						var toNotify = new List<string>();
						// Sequential items invite only the first approver, and the others are
						// invited one by one as votes arrive; other modes invite everyone at once.
						if (ticketApprovalItemApproving.IsSequential)
							toNotify.Add(ticketApprovalItemApproving.Users.First().UserProviderKey);
						else
							toNotify = ticketApprovalItemApproving.Users.Select(x => x.UserProviderKey).ToList();

						// Keys with no matching membership user receive no invitation.
						var membershipUsers = MembershipR.GetUsersByUserProviderKeys(toNotify);
						// Each membership user found is invited once.
						foreach (var u in membershipUsers)
						{
							NotificationCore.AddNotifications(NotificationResourceEnum.TicketApprovalVoteInvitation, u.UserProviderKey, ticket, true, true);
						}
					}
				}
			}

			_ticketApprovalRepository.Insert(ticketApproval);

			_unitOfWork.SaveChanges();

			return ticketApproval;
		}

		public void DeleteTicketApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase)
		{
			// Removes rounds for one phase whatever their state, finished ones included.
			var ticketApprovals = _ticketApprovalRepository.Query().Where(ta => ta.TicketId == ticketId && ta.StartWorkflowPhase == startWorkflowPhase);
			DeleteTicketApprovals(ticketId, ticketApprovals.ToList());
		}

		public void DeleteActiveTicketApprovals(int ticketId)
		{
			// Removes only unfinished rounds, across all phases.
			var ticketApprovals = _ticketApprovalRepository.Query().Where(ta => ta.TicketId == ticketId && !ta.Finished);
			DeleteTicketApprovals(ticketId, ticketApprovals.ToList());
		}

		private void DeleteTicketApprovals(int ticketId, List<TicketApproval> ticketApprovals)
		{
			// Skips the save when nothing matched.
			if (ticketApprovals.Any())
			{
				foreach (var ticketApproval in ticketApprovals)
					_ticketApprovalRepository.Delete(ticketApproval);

				_unitOfWork.SaveChanges();
			}
		}

		public void InitiateTicketApprovals(Ticket ticket, ApprovalStartWorkflowPhaseEnum startWorkflowPhase)
		{
			// Tickets without a service get no rounds. Earlier rounds for the same phase are
			// deleted first, so running this again replaces them instead of adding duplicates.
			if (ticket.ServiceId != null)
			{
				DeleteTicketApprovals(ticket.Id, startWorkflowPhase);

				var approvals = _approvalRepository.GetApprovals(ticket.Id, startWorkflowPhase).ToList();
				foreach (var approval in approvals)
					MakeTicketApproval(approval, ticket.Id, startWorkflowPhase);
			}
		}

		public bool ShoudBeApproved(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase)
		{
			// Checks only whether any template matches; existing ticket rounds are not considered.
			return _approvalRepository.GetApprovals(ticketId, startWorkflowPhase).Any();
		}

		public List<TicketApproval> GetTicketApprovals(int ticketId)
		{
			// Rounds are grouped by phase and then sorted by name.
			var query = _ticketApprovalRepository.Query().Where(ta => ta.TicketId == ticketId).OrderBy(ta => ta.StartWorkflowPhase).ThenBy(ta => ta.Name);
			return query.ToList();
		}

		public bool ExistActiveTicketApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase)
		{
			var query = _ticketApprovalRepository.Query().Where(ta => ta.TicketId == ticketId && ta.StartWorkflowPhase == startWorkflowPhase && !ta.Finished).OrderBy(ta => ta.Name);
			return query.Any();
		}

        public bool ExistActiveTicketApprovals(int ticketId)
        {
            var query = _ticketApprovalRepository.Query().Where(ta => ta.TicketId == ticketId && !ta.Finished).OrderBy(ta => ta.Name);
            return query.Any();
        }

        public bool ExistActiveOrDeclinedTicketApprovals(int ticketId, ApprovalStartWorkflowPhaseEnum startWorkflowPhase)
		{
			// True for a round that is still open, or one that finished without approval; only
			// finished, approved rounds are excluded.
			var query = _ticketApprovalRepository.Query().Where(ta => ta.TicketId == ticketId && ta.StartWorkflowPhase == startWorkflowPhase && (!ta.Finished || !ta.Approved)).OrderBy(ta => ta.Name);
			return query.Any();
		}

		public void TicketApproveVote(string userProviderKey, int ticketApprovalId, bool approve, ActionInterfaceSourceEnum actionInterfaceSource)
		{
			var ticketApproval = _ticketApprovalRepository.Get(ticketApprovalId);
			// Single requires the round to have exactly one approving item, and the lookup below
			// requires the voter to appear exactly once; otherwise these calls throw.
			var tai = ticketApproval.TicketApprovalItems.OfType<TicketApprovalItemApproving>().Single();
			// Captured before the vote so a vote on an already settled round is still recorded but
			// cannot change its outcome.
			bool wasFinished = ticketApproval.Finished;

			var taiau = tai.Users.Single(x => x.UserProviderKey == userProviderKey);
			taiau.Approved = approve;
			taiau.ApprovedOrNotUTC = DateTime.UtcNow;

			if (tai.IsSequential)
			{
				// The next approver is the user at Index + 1. Setting CreatedUTC to this vote's
				// time opens their turn, and they are invited whether this vote approved or
				// declined.
				var nextTaiau = tai.Users.FirstOrDefault(x => x.Index == taiau.Index + 1);
				if (nextTaiau != null)
				{
					nextTaiau.CreatedUTC = taiau.ApprovedOrNotUTC;
					var nextMembershipUser = MembershipR.GetUserByUserProviderKey(nextTaiau.UserProviderKey);
					if (nextMembershipUser != null)
					{
						NotificationCore.AddNotifications(NotificationResourceEnum.TicketApprovalVoteInvitation, nextMembershipUser.UserProviderKey, ticketApproval.Ticket, true, true);
					}
				}
			}

			bool? ready = null;
			// Approval rules: AtLeastOne needs one yes, All and sequential items need every user
			// to say yes, and MoreThanPercentage uses integer division, so 3 yes of 5 gives 60,
			// which beats a threshold of 50.
			if ((tai.ApproveMode == ApprovalModeEnum.AtLeastOne && tai.Users.Any(x => x.Approved.HasValue && x.Approved.Value))
				|| (tai.ApproveMode == ApprovalModeEnum.All && tai.Users.Count(x => x.Approved.HasValue && x.Approved.Value) == tai.Users.Count)
				|| (tai.ApproveMode == ApprovalModeEnum.MoreThanPercentage && tai.Users.Count() > 0 && tai.Users.Count(x => x.Approved.HasValue && x.Approved.Value) * 100 / tai.Users.Count() > tai.ApprovePercentage)
				|| (tai.IsSequential && tai.Users.Count(x => x.Approved.HasValue && x.Approved.Value) == tai.Users.Count)
				)
			{
				ready = true;
			}
			else if ((tai.ApproveMode == ApprovalModeEnum.AtLeastOne && tai.Users.Count(x => x.Approved.HasValue && !x.Approved.Value) == tai.Users.Count)
				|| (tai.ApproveMode == ApprovalModeEnum.All && tai.Users.Any(x => x.Approved.HasValue && !x.Approved.Value))
				|| (tai.ApproveMode == ApprovalModeEnum.MoreThanPercentage && tai.Users.Count() > 0 && tai.Users.Count(x => (x.Approved.HasValue && x.Approved.Value) || !x.Approved.HasValue) * 100 / tai.Users.Count() <= tai.ApprovePercentage)
				|| (tai.IsSequential && tai.Users.Any(x => x.Approved.HasValue && !x.Approved.Value))
				)
			{
				ready = false;
			}

			// When neither branch matched, ready stays null. The round then stays unfinished,
			// Approved stays false and no decision time is set. A finished round keeps its outcome.
			if (!wasFinished)
			{
				ticketApproval.Finished = ready != null;
				ticketApproval.Approved = ready != null ? ready.Value : false;
				ticketApproval.ApprovedOrNotUTC = ready != null ? DateTime.UtcNow : (DateTime?)null;
			}

			// The vote and any outcome are saved before workflow or ticket closing runs.
			_unitOfWork.SaveChanges();

			// Follow-up steps run only on the vote that settles the round.
			if (!wasFinished && ticketApproval.Finished)
			{
				// Actions Workflow
				TicketActionEnum? ticketActionEnum = null;

				if (ticketActionEnum != null)
					Workflow.DoAction(ticketApproval.Ticket.Id, userProviderKey, ticketActionEnum.Value, null, actionInterfaceSource, true, false, false, null, null, false);

				// A declined round closes the ticket only when its item has
				// CloseTicketWhenDeclined set; the ticket service is resolved from the container
				// at this point, and its changes are saved again afterwards.
				if (!ticketApproval.Approved && tai.CloseTicketWhenDeclined)
				{
					var membershipUser = MembershipR.GetUserByUserProviderKey(userProviderKey);
					var ticketService = IoCWorker.Resolve<ITicketService>();
					ticketService.CloseTicket(ticketApproval.Ticket.Id, userProviderKey, actionInterfaceSource, false, Localization.ApprovalDenied, true, false, false);
					_unitOfWork.SaveChanges();
				}
			}
		}
	}
}
