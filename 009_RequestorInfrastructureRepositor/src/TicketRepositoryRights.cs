using LinqKit;
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Repository;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Z.EntityFramework.Plus;
using Requestor.Domain.Enumerations;

namespace Requestor.Infrastructure.Repository.EF
{
    public partial class TicketRepository : GenericRepository<Ticket>, ITicketRepository
    {


        /// <summary>
        /// Loads the active custom fields in display order, each paired with the stored value for
        /// the given ticket. When ticketId is null, every customFieldData is null, which is the
        /// case for a new ticket.
        /// </summary>
        public List<CustomFieldsAndData> GetCustomFieldsForNewTicket(bool onlyEndUser, int? ticketId)
        {
            // The value lookup stays inside the projection, so the whole result comes from one
            // query. FirstOrDefault leaves customFieldData null when the ticket has no value for a
            // field.
            var test = context.CustomFields.Where(cf => cf.Active).OrderBy(cf => cf.Order)
                                .Select(x => new CustomFieldsAndData
                                {
                                    customField = x,
                                    customFieldData = ticketId != null ?
                                                       context.CustomFieldsInTickets.Where(cfit => cfit.CustomFieldId == x.Id && cfit.TicketId == ticketId).FirstOrDefault() :
                                                       null
                                });
            // The end-user filter is applied to the still-unexecuted query, so it runs in the
            // database before ToList.
            if (onlyEndUser) test = test.Where(x => x.customField.EndUserVisible == true);
            // Nothing is sent to the database until this call; an empty list means there are no
            // matching active fields.
            return test.ToList();
        }


        /// <summary>
        /// End-user tickets are looked up by their own Id (as TicketREF numbers them); other ticket
        /// types are looked up by type plus TicketTypeIdREF, since that number is only unique within its type.
        /// </summary>
        private Expression<Func<Ticket, bool>> WhereTicketId(TicketTypeEnum ticketType, int ticketTypeIdREF)
        {
            if (ticketType == TicketTypeEnum.EndUserTicket)
                return x => x.Id == ticketTypeIdREF;
            else
                return x => x.TicketType == ticketType && x.TicketTypeIdREF == ticketTypeIdREF;
        }


        /// <summary>
        /// Builds the visibility filter for one user. The requested set is narrowed before use:
        /// SuperOperator stays only for super operators and otherwise becomes ManagersInclude, and
        /// ManagersInclude or ManagersOnly becomes Standard for non-operators. Example: a non-super,
        /// non-operator asking for SuperOperator gets ManagersInclude, then Standard, so only the
        /// involvement rules apply and the manager rule is skipped.
        /// </summary>
        private Expression<Func<Ticket, bool>> WhereRights(string userProviderKey, bool isOperator, bool isSuperOperator, BaseTicketSetEnum baseTicketSet = BaseTicketSetEnum.SuperOperator, bool includeReadOnlyAccess = true)
        {
            if (baseTicketSet == BaseTicketSetEnum.SuperOperator && !isSuperOperator) baseTicketSet = BaseTicketSetEnum.ManagersInclude;

            if (baseTicketSet == BaseTicketSetEnum.ManagersInclude || baseTicketSet == BaseTicketSetEnum.ManagersOnly)
                if (!isOperator) baseTicketSet = BaseTicketSetEnum.Standard;

            // Returns an expression that matches every ticket, so super operators asking for
            // SuperOperator see the whole table.
            if (baseTicketSet == BaseTicketSetEnum.SuperOperator)
                return t => true; // On renvoi toujours vrai pour le filtre, pas de filtrage


            //Envoyé par / Envoyé par mon assistance / Affecté assistance / Routé vers / Seconde ligne de l’assistance
            Expression<Func<Ticket, bool>> involvedTickets =
                                                t => t.SubmitterKey == userProviderKey ||
                                                     t.OperatorKey == userProviderKey ||
                                                     t.SolverKey == userProviderKey ||
                                                     t.Escalated2ndLineSupportKey == userProviderKey ||

                                                     //Tickets sur lesquels l'utilisateur est invité
                                                     t.TicketInvitations.Any(x => x.InvitedUserProviderKey == userProviderKey) ||

                                                     //Tickets envoyés par un confrère + tickets sur lesquels l'utilisateur a le droit d'accéder aux tickets des autres
                                                     t.Submitter.CustomerUsers.SelectMany(cu => cu.Customer.Users).Any(x => x.CanAccessOthersTickets && x.UserProviderKey == userProviderKey) ||

                                                     //Tickets envoyés par un confrère + tickets sur lesquels l'utilisateur a le droit d'accéder aux tickets des autres
                                                     t.Submitter.InternalGroupsUsers.SelectMany(x => x.InternalGroup.Users).Any(x => x.CanAccessOthersTickets && x.UserProviderKey == userProviderKey) ||

                                                     //Tickets dans un de mes groupes d'approbation
                                                     t.TicketApprovals.SelectMany(x => x.TicketApprovalItems.OfType<TicketApprovalItemApproving>()).SelectMany(y => y.Users).Any(x => x.UserProviderKey == userProviderKey) ||



                                                    (isOperator &&

                                                        //Objet / Modele / Demande : j'ai le droit de prendre en charge
                                                        ((t.TicketType == TicketTypeEnum.Incident && t.Service == null) ||
                                                         ((t.Service.TicketTypeParams.Any(x => x.TicketType == t.TicketType && x.AllowAccessToOtherOperators) && t.SolverKey != null) ||
                                                         ((t.TicketState == TicketStateEnum.TicketInQueue || t.TicketState == TicketStateEnum.IncidentInQueue || t.TicketState == TicketStateEnum.ServiceRequestInQueue || t.TicketState == TicketStateEnum.ProblemRegistered || t.TicketState == TicketStateEnum.ChangeRegistered) && t.Service.TicketTypeParams.Any(x => x.TicketType == t.TicketType && !x.WfDisableTakeFromQueueAction)))

                                                        &&

                                                        //J'ai le droit de prendre en charge : soit je suis "opérateur", soit je suis dans un groupe "opérateur"
                                                        (t.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == t.TicketType && x.SupportLine == 1 && !x.LimitedAccess) ||

                                                        t.Service.Operators.Any(so => so.TicketType == t.TicketType && so.UserProviderKey == userProviderKey && so.SupportLine == 1 && !so.ReadOnly) ||

                                                        t.Service.ServiceOperatorGroups.Where(x => x.TicketType == t.TicketType && x.SupportLine == 1 && !x.ReadOnly).SelectMany(x => x.OperatorGroup.Users).Any(x => x.UserProviderKey == userProviderKey)
                                                        ||
                                                        //Accès en lecture seule (on peut voir le ticket, mais pas le prendre en charge)
                                                        (includeReadOnlyAccess &&
                                                            (t.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == t.TicketType && x.SupportLine == 1 && x.ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.AllOperators) ||
                                                            t.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == t.TicketType && x.SupportLine == 1 && x.ReadOnlyAccessMode == TicketReadOnlyAccessModeEnum.Listed) &&
                                                            (t.Service.Operators.Any(so => so.TicketType == t.TicketType && so.UserProviderKey == userProviderKey && so.SupportLine == 1 && so.ReadOnly) ||

                                                            t.Service.ServiceOperatorGroups.Where(x => x.TicketType == t.TicketType && x.SupportLine == 1 && x.ReadOnly).SelectMany(x => x.OperatorGroup.Users).Any(x => x.UserProviderKey == userProviderKey)))
                                                        ))
                                                        ||
                                                        //Il n'a pas le droit de prendre en charge, mais peut voir les tickets des autres --> en fonction du CanAccessOthersTickets, le ticket peut arriver ici via l'instruction "t.TicketApprovals.Approving.Any(x => x.Users". Rien de plus à implementer

                                                        //Levée (FunctionEscalatedTo2ndLineSupport) / contrat de niveau 1
                                                        (t.FunctionEscalatedTo2ndLineSupport && t.Escalated2ndLineSupportKey == null) &&
                                                          //J'ai le droit de prendre en charge : soit je suis "opérateur", soit je suis dans un groupe "opérateur de 2nd ligne"
                                                          (t.Service.TicketTypeSupportLineParams.Any(x => x.TicketType == t.TicketType && x.SupportLine == 2 && !x.LimitedAccess) ||

                                                        t.Service.Operators.Any(so => so.TicketType == t.TicketType && so.UserProviderKey == userProviderKey && so.SupportLine == 2) ||

                                                        t.Service.ServiceOperatorGroups.Where(x => x.TicketType == t.TicketType && x.SupportLine == 2).SelectMany(x => x.OperatorGroup.Users).Any(x => x.UserProviderKey == userProviderKey))
                                                    )
                                                    )
                                                    ;

            //On ajoute les tickets pour les gestionnaires
            Expression<Func<Ticket, bool>> managedTickets = t => isOperator && t.Service != null && t.Service.Managers.Any(x => x.TicketType == t.TicketType && x.UserProviderKey == userProviderKey);

            // Starts from false so each Or below only widens access; if neither branch applies, no
            // ticket matches.
            Expression<Func<Ticket, bool>> whereRights = t => false;

            // Standard still gets the involvement rules, so non-operators keep their own, invited,
            // colleague and approval tickets. Expand inlines the combined expression so Entity
            // Framework can translate it to SQL.
            if (baseTicketSet == BaseTicketSetEnum.Standard || baseTicketSet == BaseTicketSetEnum.ManagersInclude)
                whereRights = whereRights.Or(involvedTickets).Expand();


            // Manager access is added only for ManagersInclude and ManagersOnly, which are reached only
            // by operators, and managedTickets checks isOperator as well.
            if (baseTicketSet == BaseTicketSetEnum.ManagersInclude || baseTicketSet == BaseTicketSetEnum.ManagersOnly)
                whereRights = whereRights.Or(managedTickets).Expand();

            return whereRights;
        }


    }
}
