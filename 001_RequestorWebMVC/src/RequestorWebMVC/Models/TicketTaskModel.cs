/*
 * Carries a ticket's tasks to the view, together with the user they are shown for and manager and
 * read-only flags.
 */
using System;
using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models {
    public class TicketTaskModel {

        public int TicketId { get; set; }

        public List<Task> Tasks { get; set; }

        public String UserProviderKey { get; set; }

        private MembershipUserR user;

        /// <summary>
        /// Looks the user up by UserProviderKey on the first read and caches it, so set
        /// UserProviderKey before that read; later changes to the key are not picked up.
        /// </summary>
        public MembershipUserR User {
            get {
                if (user == null) {
                    user = MembershipR.GetUserByUserProviderKey(this.UserProviderKey);
                }
                return user;
            }
        }

        public bool IsManager { get; set; }

        public bool ReadOnly;
    }
}
