using System.Collections.Generic;
using Requestor.Domain.Model.Entities;
using RequestorWebMVC.Models.Extensions;

namespace RequestorWebMVC.Models.Administration
{
    /// <summary>
    /// The predefined replies page: every reply and the operator groups the replies are shared with.
    /// </summary>
    public class PredefinedReplyModels
    {
        public List<PredefinedReply> PredefinedReplies { get; set; }
        public List<UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
    }
}
