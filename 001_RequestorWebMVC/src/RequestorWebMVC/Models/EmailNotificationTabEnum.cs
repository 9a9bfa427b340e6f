/*
 * Numbers ten tabs 1 to 10 in order, from Ticket to Tasks; no member has the enum's default value
 * 0.
 */
using System.Linq.Expressions;
using Requestor.Domain.Enumerations;

namespace RequestorWebMVC.Models
{
    public enum EmailNotificationTabEnum
    {
        Ticket = 1,
        Incident = 2,
        ServiceRequest = 3,
        Problem = 4,
        Change = 5,
        ShieldedNotifications = 6,
        UserAccount = 7,
        Calendar = 8,
        Satisfaction = 9,
        Tasks = 10,
    }

}
