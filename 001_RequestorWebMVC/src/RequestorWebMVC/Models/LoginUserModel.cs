/*
 * Builds the data for a form on which a signed-in operator registers another user. The constructor
 * reads the current user and the loaded configuration to set the registration defaults.
 * FillRegisterUserModel then resolves services through IoCWorker and fills the registration
 * fields, the role choices, the preset customer, the groups and the department tree. It reads
 * CustomerId, InternalGroupIds and OperatorGroupIds, so those need to be set before it is called.
 * RegisterUserCreatedModel carries what is known once a user has been created, and
 * RegisterUserInvitedModel carries only an email.
 */
using GlobalResources;
using Requestor.Application.Core.Config;
using RequestorWebMVC.Models.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web.Mvc;

namespace RequestorWebMVC.Models
{
    public class RegisterUserModel
    {
        /// <summary>
        /// Set by the constructor: true when the current user is a super operator or an
        /// administrator, or when the configured operator registration form is FullUserForm.
        /// </summary>
        public bool UseFullRegistration;
        /// <summary>
        /// Required, and checked by the Password attribute with its password-history check turned
        /// off.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(ModelResources.AccountModels), ErrorMessageResourceName = "PasswordRequired")]
        [Password(CheckPasswordHistory = false)]
        [DataType(DataType.Password)]
        [Display(Name = "Password", ResourceType = typeof(ModelResources.AccountModels))]
        public string Password { get; set; }

        [Display(Name = "ChangePasswordAfterLogging", ResourceType = typeof(ModelResources.AccountModels))]
        public bool ChangePasswordAfterLogging { get; set; }

        [Display(Name = "Customer", ResourceType = typeof(ModelResources.AccountModels))]
        public int? CustomerId { get; set; }

        [Display(Name = "InternalGroup", ResourceType = typeof(ModelResources.AccountModels))]
        public List<int> InternalGroupIds { get; set; }

        [Display(Name = "OperatorGroup", ResourceType = typeof(ModelResources.AccountModels))]
        public List<int> OperatorGroupIds { get; set; }

        public bool AnyDepartmentAndWorkPosition { get; set; }

        [Display(Name = "Department", ResourceType = typeof(ModelResources.AccountModels))]
        public Requestor.Application.Interfaces.DepartmentNode Department { get; set; }

        public List<int> SelectedDepartmentIds { get; set; }

        [Display(Name = "WorkPositions", ResourceType = typeof(ModelResources.AccountModels))]
        public List<Requestor.Application.Interfaces.WorkPositionNode> WorkPositions { get; set; }

        public List<int> SelectedWorkPositionIds { get; set; }

        public bool ShowAsCustomerOnly { get; set; }

        public bool ReturnToCustomer { get; set; }

        public int? ApproveId { get; set; }

        /// <summary>
        /// The constructor sets this to EmailVerification or GeneratePassword; no code in this
        /// class picks ManualPassword.
        /// </summary>
        public AutheticationTypeEnum AutheticationType { get; set; }

        public enum AutheticationTypeEnum
        {
            GeneratePassword,
            ManualPassword,
            EmailVerification
        }

        public Requestor.Domain.Model.OperationMessages.OperationMessage Result;

        public List<UserFieldModel> Fields { get; set; }
        /// <summary>
        /// Each read resolves ITagService and runs the query again for user-and-company tags, so
        /// reading it twice queries twice.
        /// </summary>
        public List<Requestor.Domain.Model.Entities.Tag> Tags
        {
            get
            {
                return Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ITagService>().AllTagsQueryable(Requestor.Domain.Model.Enumerations.TagTypeEnum.UserAndCompany).ToList();
            }
        }

        /// <summary>
        /// Both password defaults come from the Sql module's LogOnType. For example,
        /// ChangeInFirstLogIn gives ChangePasswordAfterLogging true and AutheticationType
        /// GeneratePassword. EmailVerification gives false and EmailVerification.
        /// </summary>
        public RegisterUserModel()
        {
            var user = Requestor.Application.Core.Users.MembershipR.GetUser();
            ChangePasswordAfterLogging = RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.ChangeInFirstLogIn;
            AutheticationType = RequestorConfig.loadedConfig.AuthentificationModules.Sql.LogOnType == RequestorConfig.AuthentificationModulesConfig.SqlLoginTypeEnum.EmailVerification ? AutheticationTypeEnum.EmailVerification : AutheticationTypeEnum.GeneratePassword;

            UseFullRegistration = user.IsSuperOperator || user.IsAdministrator || RequestorConfig.loadedConfig.UserRegistrationByOperatorsForm == RequestorConfig.UserRegistrationByOperatorsFormEnum.FullUserForm;
        }

        /// <summary>
        /// Fills the form's lists from the services. A non-null phoneNumber prefills the Phone
        /// field, and showAsCustomerOnly hides the administrator roles and skips the group and
        /// department data.
        /// </summary>
        public void FillRegisterUserModel(bool showAsCustomerOnly, string phoneNumber = null)
        {
            var user = Requestor.Application.Core.Users.MembershipR.GetUser();
            var customerService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ICustomerService>();
            var internalGroupsService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IInternalGroupService>();
            var operatorGrouopService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IOperatorGroupService>();
            var departmentsWorkpositionsService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.ICompanyOrganizationNodeService>();
            var userFieldService = Requestor.IoC.IoCWorker.Resolve<Requestor.Application.Interfaces.IUserFieldService>();

            // Keeps the fields marked both Show and ShowInRegistrationForm, sorted by Index. The
            // ToList before Select runs the projection in memory. Phone fields start with
            // phoneNumber, or an empty string when it is null, as their single value. Other fields
            // start with no values. Each field's items are sorted by their own Index.
            this.Fields = userFieldService.GetAllAsQueryable().Where(wh => wh.Show && wh.ShowInRegistrationForm).OrderBy(or => or.Index).ToList().Select(sl => new UserFieldModel()
            {
                Id = sl.Id,
                FieldType = sl.FieldType,
                PleaseSelect = sl.PleaseSelect,
                CustomFieldType = sl.CustomFieldType,
                CustomFieldTitle = sl.CustomFieldTitle,
                HintText = sl.HintText,
                Required = sl.Required,
                Index = sl.Index,
                StringValues = sl.FieldType == Requestor.Domain.Model.Enumerations.UserFieldTypeEnum.Phone ? new List<string> { phoneNumber ?? string.Empty } : new List<string>(),
                Items = sl.UserFieldItems.OrderBy(or => or.Index).Select(fi => new SelectListItem() { Text = fi.Title, Value = fi.Id.ToString() }).ToList()
            }).ToList();

            // The empty-value placeholder goes only on drop-down fields marked PleaseSelect, at index
            // 0, after the items were already sorted by Index.
            foreach (var item in this.Fields.Where(wh => wh.CustomFieldType == Requestor.Domain.Enumerations.CustomFieldTypeEnum.DropDown && wh.PleaseSelect))
            {
                item.Items.Insert(0, new SelectListItem() { Text = GlobalResources.Global.PleaseSelect, Value = "" });
            }

            // Only the first Language field gets the list. It holds every LanguageEnum value, each
            // with a flag CSS class, and the configured default language is both marked selected
            // and set as SelectedItem.
            if (this.Fields.Any(fr => fr.FieldType == Requestor.Domain.Model.Enumerations.UserFieldTypeEnum.Language))
            {
                var lang = this.Fields.FirstOrDefault(fr => fr.FieldType == Requestor.Domain.Model.Enumerations.UserFieldTypeEnum.Language);
                lang.ExtendedItems = Enum.GetValues(typeof(Requestor.Domain.Model.Enumerations.LanguageEnum)).Cast<Requestor.Domain.Model.Enumerations.LanguageEnum>().Select(sl => new Extensions.ExtendedSelectListItem()
                {
                    Value = ((int)sl).ToString(),
                    Text = Requestor.Application.Core.Localization.Languages.GetText(sl),
                    HtmlAttributes = new
                    {
                        @class = Requestor.Application.Core.Localization.Languages.GetFlagName(sl)
                    },
                    Selected = RequestorConfig.loadedConfig.DefaultLanguage == sl,
                }).ToList();
                lang.SelectedItem = (int)RequestorConfig.loadedConfig.DefaultLanguage;
            }


            // FirstOrDefault returns null when no shown registration field has type Role; the
            // role's list and default are then left out.
            var roleField = this.Fields.FirstOrDefault(fr => fr.FieldType == Requestor.Domain.Model.Enumerations.UserFieldTypeEnum.Role);
            if (roleField != null)
            {
                // Every role field starts with EndUser and SmartUser in that order, and the
                // administrator-only roles are appended after them.
                roleField.Items = new List<SelectListItem>() { 
                        new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Roles.RolesEnum.EndUser), Value = ((int)Requestor.Application.Core.Roles.RolesEnum.EndUser).ToString() },
                        new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Roles.RolesEnum.SmartUser), Value = ((int)Requestor.Application.Core.Roles.RolesEnum.SmartUser).ToString() }
                    };

                // With no customer preset the role defaults to EndUser; with a customer it defaults to
                // SmartUser.
                roleField.SelectedItem = this.CustomerId == null ? (int)Requestor.Application.Core.Roles.RolesEnum.EndUser : (int)Requestor.Application.Core.Roles.RolesEnum.SmartUser;

                // Only administrators, and only when the form is not restricted to customers, can also
                // assign Operator, Administrator and SuperOperator.
                if (user.IsAdministrator && !showAsCustomerOnly)
                {
                    roleField.Items.Add(new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Roles.RolesEnum.Operator), Value = ((int)Requestor.Application.Core.Roles.RolesEnum.Operator).ToString() });
                    roleField.Items.Add(new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Roles.RolesEnum.Administrator), Value = ((int)Requestor.Application.Core.Roles.RolesEnum.Administrator).ToString() });
                    roleField.Items.Add(new SelectListItem() { Text = Requestor.Application.Core.Localization.Languages.GetText(Requestor.Application.Core.Roles.RolesEnum.SuperOperator), Value = ((int)Requestor.Application.Core.Roles.RolesEnum.SuperOperator).ToString() });
                }
            }

            // The query matches only a customer that has the preset id and is not disabled. A
            // disabled or unknown id therefore leaves Customers empty rather than null.
            if (this.CustomerId != null)
            {
                this.Customers = customerService.GetAllAsQueryable().Where(x => !x.Disabled && x.Id == CustomerId.Value).Select(x => new Extensions.ExtendedSelectListItem
                {
                    Selected = true,
                    Text = x.Name,
                    Value = x.Id.ToString()
                }).ToList();
            }
            else
            {
                this.Customers = new List<Extensions.ExtendedSelectListItem>();
            }

            // When the form is restricted to customers, InternalGroups, OperatorGroups, Department
            // and AnyDepartmentAndWorkPosition are not touched here and keep whatever values they
            // already had.
            if (!showAsCustomerOnly)
            {
                // Turns the ids the form already holds into select items. A reposted form
                // therefore shows its earlier group choices again.
                this.InternalGroups = Extensions.InternalGroupsAjaxSelect2HtmlHelper.GetSelectedInternalGroups(this.InternalGroupIds);

                this.OperatorGroups = Extensions.OperatorGroupsAjaxSelect2HtmlHelper.GetSelectedOperatorGroups(this.OperatorGroupIds);

                // True only for administrators, and only when the organization service reports
                // that departments and work positions exist.
                this.AnyDepartmentAndWorkPosition = user.IsAdministrator && (departmentsWorkpositionsService.AnyDepartmentAndWorkPosition());

                this.Department = departmentsWorkpositionsService.GetDepartmentsTreeOnly();

            }

            this.ShowAsCustomerOnly = showAsCustomerOnly;
        }

        /// <summary>
        /// Set by FillRegisterUserModel, either to the single preset customer or to an empty list.
        /// </summary>
        public List<Extensions.ExtendedSelectListItem> Customers;

        public List<Extensions.UserGroupsAjaxSelect2SelectListItem> InternalGroups;
        public List<Extensions.UserGroupsAjaxSelect2SelectListItem> OperatorGroups;
    }

    /// <summary>
    /// Returned after a user is created. It holds the new account's key, name, email, password and
    /// language, whether a verification email went out, and the customer to go back to.
    /// </summary>
    public class RegisterUserCreatedModel
    {
        public bool SendPasswordToEmail { get; set; }

        public string SendPasswordToEmails { get; set; }

        /// <summary>
        /// Carries over the mode chosen on RegisterUserModel, which decides whether a password or a
        /// verification email is involved.
        /// </summary>
        public RegisterUserModel.AutheticationTypeEnum AutheticationType;

        public string UserProviderKey;

        public string UserName;

        public string Email;

        public string Password;

        public Requestor.Domain.Model.Enumerations.LanguageEnum Language;

        public bool VerificationEmailSent;

        public int? ReturnToCustomerId { get; set; }

        public Requestor.Domain.Model.OperationMessages.OperationMessage Result;
    }

    public class RegisterUserInvitedModel
    {
        public string Email;
    }
}
