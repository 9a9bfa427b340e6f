/*
 * Event data that carries one user read from Active Directory to the event's handlers.
 */
using Requestor.Domain.Model.DataTypes;
using System;

namespace Requestor.Application.Security
{
    public class CreateAdUserEventArgs : EventArgs
    {
        public CreateAdUserEventArgs(UserFromAD aduser)
        {
            AdUser = aduser;
        }
        public UserFromAD AdUser { get; set; }
    }
}
