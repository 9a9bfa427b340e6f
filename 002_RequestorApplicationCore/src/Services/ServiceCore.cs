/*
 * Decides which users count as operators for a service, ticket type and support line. A service
 * restricts access only when one of its TicketTypeSupportLineParams matches that ticket type and
 * support line and has LimitedAccess set. Without such a row, the global operator status alone
 * decides. Both methods resolve IServiceService from the container and load the service on each
 * call.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Application.Core.Users;
using Requestor.IoC;
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain;
using Requestor.Application.Core.Utils;
using Requestor.Application.Core.Roles;

namespace Requestor.Application.Core.Services
{
    public static class ServiceCore
    {
        public static bool IsServiceOperator(int serviceId, string userProviderKey, TicketTypeEnum ticketType, int supportLine)
        {
            IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();

            Service service = _serviceService.Get(serviceId);
            bool isOperator = MembershipR.GetUserByUserProviderKey(userProviderKey).IsOperator;
            if (!service.TicketTypeSupportLineParams.Any(x => x.TicketType == ticketType && x.LimitedAccess == true && x.SupportLine == supportLine))
                return isOperator;

            // With limited access, the user needs both the global operator flag and the
            // per-service assignment.
            return (isOperator && _serviceService.IsServiceOperator(serviceId, userProviderKey, ticketType, supportLine));

        }
        public static List<MembershipUserR> GetServiceOperators(int serviceId, TicketTypeEnum ticketType, int supportLine)
        {
            IServiceService _serviceService = IoCWorker.Resolve<IServiceService>();

            Service service = _serviceService.Get(serviceId);

            List<MembershipUserR> operators = RolesR.GetUsersInRole(RolesEnum.Operator);
            List<string> userProviderKeys = new List<string>();

            if (service.TicketTypeSupportLineParams.Any(x => x.TicketType == ticketType && x.LimitedAccess == true && x.SupportLine == supportLine))
            {
                userProviderKeys = _serviceService.GetOperatorsIncludingOperatorGroups(serviceId, ticketType, supportLine, false);
                // Intersecting with members of the Operator role drops assigned keys whose users
                // do not hold that role, and the remaining keys are loaded back as users.
                return MembershipR.GetUsersByUserProviderKeys(operators.Select(x => x.UserProviderKey).Intersect(userProviderKeys).ToList());
            }
            return operators;
        }
    }
}
