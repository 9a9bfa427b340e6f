/*
 * Groups the view models behind several admin settings pages: JWT single sign-on, TOTP two-factor
 * status, password policy, the IP allow list, notification email filters, operator access to
 * customer groups and the Fenromex switchboard. Most types are plain property bags that
 * controllers fill and views read. Validation lives in data annotation attributes, and their
 * labels and messages come from resource classes. FenromexLineModel is the one type that does work
 * on read: it looks up a user each time its User property is read.
 */
using Requestor.Application.Core.Config;
using RequestorLicense;
using RequestorWebMVC.Models.Shared;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;
using Requestor.Domain.Model.Enumerations;
using Requestor.Application.Core.Localization;
using Requestor.Domain.Enumerations;

namespace RequestorWebMVC.Areas.Admin.Models
{
    public class SingleSignOnModel
    {
        public bool JWTTurnOn { get; set; }
        public string JWTRemoteLoginURL { get; set; }
        public string JWTBearerURL { get; set; }
        /// <summary>
        /// Together the Required, MinLength and MaxLength attributes demand exactly 32 characters,
        /// and all three report the same SecretKeyLength message, so an empty, a 31-character or a
        /// 33-character secret shows one error text.
        /// </summary>
        [Required(ErrorMessageResourceName = "SecretKeyLength", ErrorMessageResourceType = typeof(ModelResources.Administration.SingleSignOnModels))]
        [MinLength(32, ErrorMessageResourceName = "SecretKeyLength", ErrorMessageResourceType = typeof(ModelResources.Administration.SingleSignOnModels))]
        [MaxLength(32, ErrorMessageResourceName = "SecretKeyLength", ErrorMessageResourceType = typeof(ModelResources.Administration.SingleSignOnModels))]
        public string JWTSharedSecret { get; set; }
        public string JWTEndPoint { get; set; }
        public string JWTLoginButtonText { get; set; }
        public Requestor.Domain.Model.Enumerations.IdentificationDataEnum JWTIdentificationData { get; set; }
        public Requestor.Domain.Model.Enumerations.JWTSignatureVerificationEnum JWTSignatureVerification { get; set; }
    }

    public class MultiFactorAuthenticationModel
    {
        public bool TOTPAuthenticatorTurnOn { get; set; }
        /// <summary>
        /// A number shown next to the on/off switch; the model itself does not compute it.
        /// </summary>
        public int TOTPAuthenticationCountOfEnabledUsers { get; set; }
    }

    public class PasswordPolicyModel
    {
        public bool PasswordPolicyAllowed { get; set; }
        public Requestor.Domain.Model.Enumerations.PasswordPolicyTypeEnum PasswordPolicyType { get; set; }
        /// <summary>
        /// Options for the minimum length drop-down, paired with MinLength, which holds the chosen
        /// value; NumberOfAttempsList plays the same part for NumberOfAttemps.
        /// </summary>
        public List<System.Web.Mvc.SelectListItem> MinLengthList { get; set; }
        public int MinLength { get; set; }
        public int MinLengthBasic { get; set; }
        public int MinLengthAdvance { get; set; }
        public Requestor.Domain.Model.Enumerations.ExpirationEnum Expiration { get; set; }
        public Requestor.Domain.Model.Enumerations.PasswordHistoryDifferenceEnum HistoryDifference { get; set; }
        public List<System.Web.Mvc.SelectListItem> NumberOfAttempsList { get; set; }
        public int NumberOfAttemps { get; set; }
        public int NumberOfAttempsBasic { get; set; }
        public Requestor.Domain.Model.Enumerations.LockTimeEnum LockTime { get; set; }
        public bool PasswordCantContainUserNameOrEmail { get; set; }
        public bool PasswordMustContainSmallAndBigCharacters { get; set; }
        public bool PasswordMustContainSpecialCharacter { get; set; }
        public bool PasswordMustContainCharactesAndNumbers { get; set; }
    }

    public class IpWhiteListModel
    {
        public bool TurnOn { get; set; }
        public IpWhiteListConfig.ControlledAreaEnum ControlledArea { get; set; }
        public IpWhiteListConfig.ControlledUsersEnum ControlledUsers { get; set; }
        public IList<Requestor.Application.Core.Utils.IpAddressUtils.IpAddressRange> IpAddressRangeList { get; set; }
        public string CurrentIpAddress { get; set; }
    }

    public class NotificationEmailFilterModel
    {
        /// <summary>
        /// Starts the four selection lists empty, so a view can enumerate them at once. A post with
        /// nothing selected also leaves an empty list rather than null, because the binder does not
        /// touch a property with no posted values. Mailboxes is left null and has to be set before
        /// a view reads it.
        /// </summary>
        public NotificationEmailFilterModel()
        {
            Emails = new List<string>();
            SelectedEmails = new List<string>();
            SelectedNotificationResources = new List<int>();
            SelectedMailboxes = new List<int>();
        }

        public int Id { get; set; }

        [Display(Name = "Name", ResourceType = typeof(ModelResources.NotificationEmailFilterModels))]
        public string Name { get; set; }

        [Display(Name = "SelectedNotificationResource", ResourceType = typeof(ModelResources.NotificationEmailFilterModels))]
        public List<int> SelectedNotificationResources { get; set; }

        /// <summary>
        /// Domains is one string rather than a list, and the model neither splits nor checks it.
        /// </summary>
        [Display(Name = "EmailDomain", ResourceType = typeof(ModelResources.NotificationEmailFilterModels))]
        public string Domains { get; set; }

        public List<SelectListItem> Mailboxes { get; set; }

        [Display(Name = "SelectedMailboxes", ResourceType = typeof(ModelResources.NotificationEmailFilterModels))]
        public List<int> SelectedMailboxes { get; set; }

        public List<string> Emails { get; set; }

        [Display(Name = "SelectedEmails", ResourceType = typeof(ModelResources.NotificationEmailFilterModels))]
        public List<string> SelectedEmails { get; set; }
    }

    public class OperatorGroupAccessToCustomerGroupModel
    {
        public bool RestrictOperatorsAccessToCustomers { get; set; }
        public bool AnyOperatorGroup { get; set; }
        public List<RequestorWebMVC.Models.Extensions.UserGroupsAjaxSelect2SelectListItem> OperatorGroups { get; set; }
        public bool AnyCustomerGroup { get; set; }
        public List<RequestorWebMVC.Models.Extensions.ExtendedSelectListItem> CustomerGroups { get; set; }
    }

    /// <summary>
    /// The connection and webhook settings take their localized labels from the
    /// PhoneSwitchboardModels resources through their Display attributes.
    /// </summary>
    public class FenromexModel
    {
        [Display(Name = "URI", ResourceType = typeof(ModelResources.PhoneSwitchboardModels))]
        public string URI { get; set; }
        [Display(Name = "Key", ResourceType = typeof(ModelResources.PhoneSwitchboardModels))]
        public string Key { get; set; }
        [Display(Name = "Secret", ResourceType = typeof(ModelResources.PhoneSwitchboardModels))]
        public string Secret { get; set; }
        [Display(Name = "WebHookName", ResourceType = typeof(ModelResources.PhoneSwitchboardModels))]
        public string WebHookName { get; set; }
        [Display(Name = "WebHookPassword", ResourceType = typeof(ModelResources.PhoneSwitchboardModels))]
        public string WebHookPassword { get; set; }
        /// <summary>
        /// Type, Lines and Operators carry no Display attribute, so they get no localized label.
        /// </summary>
        public string Type { get; set; }
        public List<FenromexLineModel> Lines { get; set; }
        public List<SelectListItem> Operators { get; set; }
        [Display(Name = "EnableDownloadRecords", ResourceType = typeof(ModelResources.PhoneSwitchboardModels))]
        public bool EnableDownloadRecords { get; set; }
    }

    public class FenromexLineModel
    {
        public string Line { get; set; }
        public string AgentId { get; set; }
        public string UserProviderKey { get; set; }
        /// <summary>
        /// Computed on every read by a lookup through MembershipR with UserProviderKey and not
        /// cached, so a view that reads User several times repeats the lookup each time.
        /// </summary>
        public Requestor.Application.Core.Users.MembershipUserR User
        {
            get
            {
                return Requestor.Application.Core.Users.MembershipR.GetUserByUserProviderKey(UserProviderKey);
            }
        }
    }
}
