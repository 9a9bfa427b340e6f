/*
 * Carries the search page's text, chosen search type and the modules the user may search. It also
 * holds the logged user, read when the model is built.
 */
using System.Collections.Generic;
using Requestor.Application.Core.Users;
using Requestor.Domain.Model.Enumerations;

namespace RequestorWebMVC.Models
{
    public class SearchForModel
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the current user is fetched
        /// once, when the model is created.
        /// </summary>
        public MembershipUserR LoggedUser = MembershipR.GetUser();
        public string SearchText;
        public SearchType? SearchType;
        public List<RequestorModuleEnum> RequestorModulesForUser;

        public SearchForModel(string searchText, int? searchType, List<RequestorModuleEnum> requestorModulesForUser)
        {
            SearchText = searchText;
            // A null searchType stays null. Any other int is cast as is, even if it names no
            // SearchType member.
            SearchType = (SearchType?) searchType;
            RequestorModulesForUser = requestorModulesForUser;
        }
    }
}
