/*
 * Holds models for filtering, creating and editing customers. CustomerEditModel extends
 * CustomerNewModel, so the edit page gets the same field list and tags. The edit model adds
 * counts, attachments, group choices and the viewing user.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Requestor.Application.Core.Config;
using Requestor.Application.Interfaces;
using Requestor.Domain.Enumerations;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using ModelResources;
using Requestor.IoC;
using RequestorWebMVC.Models.Extensions;
using RequestorWebMVC.Models.Shared;
using Resources;

namespace RequestorWebMVC.Models
{
    public class CustomerFilterModel
    {
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so a missing group id leaves the filter off that criterion.
        /// </summary>
        public int? Groups { get; set; }
    }

    public class CustomerNewModel
    {
        public List<CustomerFieldDataModel> Fields { get; set; }
        /// <summary>
        /// Each read resolves ITagService and runs the tag query again, so repeated reads in a view
        /// repeat the query.
        /// </summary>
        public List<Tag> Tags => IoCWorker.Resolve<ITagService>().AllTagsQueryable(TagTypeEnum.UserAndCompany).ToList();
    }

    /// <summary>
    /// Inherits Fields and Tags, so code that fills a new-customer form also serves the edit form.
    /// </summary>
    public class CustomerEditModel : CustomerNewModel
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public int? ActiveTab { get; set; }
        public int MessagesCount { get; set; }
        public int GroupsCount { get; set; }
        public int ProductsCount { get; set; }
        public string IdentifierForAsyncAttachments { get; set; }
        public bool Disabled { get; set; }
        public int TicketCounts { get; set; }
        public List<CustomerAttachment> CustomerAttachments { get; set; }
        public string TicketRef { get; set; }
        public string ReturnType { get; set; }
        public bool HaveImage { get; set; }
        public int CustomerUsersCount { get; set; }

        public int NumberOfClosedTickets { get; set; }
        public int NumberOfOpenedTickets { get; set; }
        /// <summary>
        /// A public field, not a property. MVC's default model binder fills properties only, so
        /// this is never set from posted form data.
        /// </summary>
        public LastUpdatedModel LastUpdated;
        public bool IsEventModuleAvailable { get; set; }
        public bool IsProductModuleAvailable { get; set; }
        /// <summary>
        /// The logged user viewing the page.
        /// </summary>
        public Requestor.Application.Core.Users.MembershipUserR User { get; set; }

        /// <summary>
        /// GroupIds holds the chosen group ids; Groups holds the options offered for them.
        /// </summary>
        [Display(Name = "Groups", ResourceType = typeof(CustomerModels))]
        public List<int> GroupIds { get; set; }
        public List<ExtendedSelectListItem> Groups { get; set; }
    }
}
