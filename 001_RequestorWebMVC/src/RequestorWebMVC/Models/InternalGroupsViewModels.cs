/*
 * View models for internal user groups. InternalGroupDataModel is a list row with user count,
 * colour, type and directory group id. InternalGroupModel edits one group together with its
 * members. InternalGroupsModel carries a single hasActiveDirectory flag.
 */
using Requestor.Application.Core.Config;
using Requestor.Domain.Model;
using Requestor.Domain.Model.Entities;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace RequestorWebMVC.Models
{
    public class InternalGroupDataModel
    {
        public int Id { get; set; }

        public int UsersCount { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }

        public string Type { get; set; }

        public string AdUserGroupId { get; set; }
    }

    public class InternalGroupModel
    {
        /// <summary>
        /// Reads the default time zone from RequestorConfig.loadedConfig when the model is built,
        /// so the configuration must already be loaded. A posted or assigned value replaces it.
        /// </summary>
        public InternalGroupModel()
        {
            InternalGroupTimeZone = RequestorConfig.loadedConfig.DefaultTimeZone;
        }

        [Display(Name = nameof(Name), ResourceType = typeof(ModelResources.InternalGroupModels))]
        [Required(ErrorMessageResourceName = "NameRequired", ErrorMessageResourceType = typeof(ModelResources.InternalGroupModels))]
        [StringLength(256)]
        public string Name { get; set; }

        [Display(Name = nameof(Description), ResourceType = typeof(ModelResources.InternalGroupModels))]
        public string Description { get; set; }

        [Display(Name = "Disable", ResourceType = typeof(ModelResources.CustomerModels))]
        public bool Disabled { get; set; }

        [Display(Name = nameof(Location), ResourceType = typeof(ModelResources.CustomerModels))]
        [StringLength(256)]
        public string Location { get; set; }

        [Display(Name = nameof(TimeZone), ResourceType = typeof(ModelResources.CustomerModels))]
        public TimeZoneInfo InternalGroupTimeZone { get; set; }

        public string UserProviderKey { get; set; }
        public Dictionary<string, string> AllUsers { get; set; }

        public List<InternalGroupUserModel> InternalGroupUsers { get; set; }

        public int Id { get; set; }

        public int NumberOfUsers { get; set; }

        public string AdUserGroupId { get; set; }

        /// <summary>
        /// Color starts as a hex colour string and Tab as "Form". Tab is a public field, so the
        /// default model binder does not set it from a post.
        /// </summary>
        public string Color { get; set; } = "#FF9900";
        public string Tab = "Form";
    }

    public class InternalGroupUserModel
    {

        public string UserProviderKey { get; set; }
        public bool CanAccessOthersTickets { get; set; }

        public InternalGroupUserModel.User UserData { get; set; }

        /// <summary>
        /// Nested member details whose setters are internal, so only code in this assembly can fill
        /// them.
        /// </summary>
        public class User
        {
            public string UserProviderKey { get; internal set; }
            public string UserName { get; internal set; }
            public string Domain { get; internal set; }
            public string Email { get; internal set; }
            public string FullName { get; internal set; }
            public string UserInitials { get; internal set; }
            public string UserColor { get; internal set; }
            public string Avatar { get; internal set; }
        }
    }

    public class InternalGroupsModel
    {
        public bool hasActiveDirectory { get; set; }
    }


}
