namespace ControllerResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AccountController {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AccountController() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.AccountController", typeof(AccountController).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AccountCreated {
            get {
                return ResourceManager.GetString("AccountCreated", resourceCulture);
            }
        }

        public static string AccountCreatedInvitationEmailSent {
            get {
                return ResourceManager.GetString("AccountCreatedInvitationEmailSent", resourceCulture);
            }
        }

        public static string AccountDisabled {
            get {
                return ResourceManager.GetString("AccountDisabled", resourceCulture);
            }
        }

        public static string AccountEnabled {
            get {
                return ResourceManager.GetString("AccountEnabled", resourceCulture);
            }
        }

        public static string AccountLocked {
            get {
                return ResourceManager.GetString("AccountLocked", resourceCulture);
            }
        }

        public static string AccountUnlocked {
            get {
                return ResourceManager.GetString("AccountUnlocked", resourceCulture);
            }
        }

        public static string CannotDisableYourAccount {
            get {
                return ResourceManager.GetString("CannotDisableYourAccount", resourceCulture);
            }
        }

        public static string CannotRemoveAdministratorForYourself {
            get {
                return ResourceManager.GetString("CannotRemoveAdministratorForYourself", resourceCulture);
            }
        }

        public static string char1 {
            get {
                return ResourceManager.GetString("char1", resourceCulture);
            }
        }

        public static string chars2to4 {
            get {
                return ResourceManager.GetString("chars2to4", resourceCulture);
            }
        }

        public static string chars5more {
            get {
                return ResourceManager.GetString("chars5more", resourceCulture);
            }
        }

        public static string CurrentPasswordIsNotValid {
            get {
                return ResourceManager.GetString("CurrentPasswordIsNotValid", resourceCulture);
            }
        }

        public static string DefaultColumnsRestored {
            get {
                return ResourceManager.GetString("DefaultColumnsRestored", resourceCulture);
            }
        }

        public static string EmailIsNotValid {
            get {
                return ResourceManager.GetString("EmailIsNotValid", resourceCulture);
            }
        }

        public static string EmailIsOccupied {
            get {
                return ResourceManager.GetString("EmailIsOccupied", resourceCulture);
            }
        }

        public static string EmailIsRequired {
            get {
                return ResourceManager.GetString("EmailIsRequired", resourceCulture);
            }
        }

        public static string EmailNotSet {
            get {
                return ResourceManager.GetString("EmailNotSet", resourceCulture);
            }
        }

        public static string EmailSaved {
            get {
                return ResourceManager.GetString("EmailSaved", resourceCulture);
            }
        }

        public static string EmailSentSuccessfully {
            get {
                return ResourceManager.GetString("EmailSentSuccessfully", resourceCulture);
            }
        }

        public static string FieldIsNotUnique {
            get {
                return ResourceManager.GetString("FieldIsNotUnique", resourceCulture);
            }
        }

        public static string FieldIsNotValid {
            get {
                return ResourceManager.GetString("FieldIsNotValid", resourceCulture);
            }
        }

        public static string FieldIsRequired {
            get {
                return ResourceManager.GetString("FieldIsRequired", resourceCulture);
            }
        }

        public static string FieldMaximumLength {
            get {
                return ResourceManager.GetString("FieldMaximumLength", resourceCulture);
            }
        }

        public static string FieldMinimumLength {
            get {
                return ResourceManager.GetString("FieldMinimumLength", resourceCulture);
            }
        }

        public static string ImageWrongFormat {
            get {
                return ResourceManager.GetString("ImageWrongFormat", resourceCulture);
            }
        }

        public static string InvalidDomain {
            get {
                return ResourceManager.GetString("InvalidDomain", resourceCulture);
            }
        }

        public static string InvalidSeparator {
            get {
                return ResourceManager.GetString("InvalidSeparator", resourceCulture);
            }
        }

        public static string LastNameFirst {
            get {
                return ResourceManager.GetString("LastNameFirst", resourceCulture);
            }
        }

        public static string LastNameIsRequired {
            get {
                return ResourceManager.GetString("LastNameIsRequired", resourceCulture);
            }
        }

        public static string LoginAccountDisabled {
            get {
                return ResourceManager.GetString("LoginAccountDisabled", resourceCulture);
            }
        }

        public static string LoginAccountLockedOut {
            get {
                return ResourceManager.GetString("LoginAccountLockedOut", resourceCulture);
            }
        }

        public static string LoginAdminUnlocked {
            get {
                return ResourceManager.GetString("LoginAdminUnlocked", resourceCulture);
            }
        }

        public static string LoginCustomerDisabled {
            get {
                return ResourceManager.GetString("LoginCustomerDisabled", resourceCulture);
            }
        }

        public static string LoginEmailFailed {
            get {
                return ResourceManager.GetString("LoginEmailFailed", resourceCulture);
            }
        }

        public static string LoginFailed {
            get {
                return ResourceManager.GetString("LoginFailed", resourceCulture);
            }
        }

        public static string NameIsRequired {
            get {
                return ResourceManager.GetString("NameIsRequired", resourceCulture);
            }
        }

        public static string PasswordChangeFaildFirstLogging {
            get {
                return ResourceManager.GetString("PasswordChangeFaildFirstLogging", resourceCulture);
            }
        }

        public static string PasswordChangeFailed {
            get {
                return ResourceManager.GetString("PasswordChangeFailed", resourceCulture);
            }
        }

        public static string PasswordChangeSuccess {
            get {
                return ResourceManager.GetString("PasswordChangeSuccess", resourceCulture);
            }
        }

        public static string PasswordIsRequired {
            get {
                return ResourceManager.GetString("PasswordIsRequired", resourceCulture);
            }
        }

        public static string PasswordLinkSuccess {
            get {
                return ResourceManager.GetString("PasswordLinkSuccess", resourceCulture);
            }
        }

        public static string PasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("PasswordsDoNotMatch", resourceCulture);
            }
        }

        public static string PhotoDeleted {
            get {
                return ResourceManager.GetString("PhotoDeleted", resourceCulture);
            }
        }

        public static string PhotoPathRequired {
            get {
                return ResourceManager.GetString("PhotoPathRequired", resourceCulture);
            }
        }

        public static string PhotoSaved {
            get {
                return ResourceManager.GetString("PhotoSaved", resourceCulture);
            }
        }

        public static string PrimaryEmailSet {
            get {
                return ResourceManager.GetString("PrimaryEmailSet", resourceCulture);
            }
        }

        public static string ProfileSaved {
            get {
                return ResourceManager.GetString("ProfileSaved", resourceCulture);
            }
        }

        public static string ReCaptchaInvalid {
            get {
                return ResourceManager.GetString("ReCaptchaInvalid", resourceCulture);
            }
        }

        public static string ReCaptchaRequired {
            get {
                return ResourceManager.GetString("ReCaptchaRequired", resourceCulture);
            }
        }

        public static string RolesSaved {
            get {
                return ResourceManager.GetString("RolesSaved", resourceCulture);
            }
        }

        public static string SendPasswordFailed {
            get {
                return ResourceManager.GetString("SendPasswordFailed", resourceCulture);
            }
        }

        public static string SendPasswordSuccess {
            get {
                return ResourceManager.GetString("SendPasswordSuccess", resourceCulture);
            }
        }

        public static string SendPasswordWarning {
            get {
                return ResourceManager.GetString("SendPasswordWarning", resourceCulture);
            }
        }

        public static string SendPasswordWrongEmail {
            get {
                return ResourceManager.GetString("SendPasswordWrongEmail", resourceCulture);
            }
        }

        public static string SessionTimeout {
            get {
                return ResourceManager.GetString("SessionTimeout", resourceCulture);
            }
        }

        public static string SettingForColumnsWasSaved {
            get {
                return ResourceManager.GetString("SettingForColumnsWasSaved", resourceCulture);
            }
        }

        public static string SomeErrorOccured {
            get {
                return ResourceManager.GetString("SomeErrorOccured", resourceCulture);
            }
        }

        public static string TheFileCannotRead {
            get {
                return ResourceManager.GetString("TheFileCannotRead", resourceCulture);
            }
        }

        public static string TheFileIsInvalid {
            get {
                return ResourceManager.GetString("TheFileIsInvalid", resourceCulture);
            }
        }

        public static string ThisEmailExists {
            get {
                return ResourceManager.GetString("ThisEmailExists", resourceCulture);
            }
        }

        public static string ThisEmailWaitForApprove {
            get {
                return ResourceManager.GetString("ThisEmailWaitForApprove", resourceCulture);
            }
        }

        public static string ThisUsenameWaitForApprove {
            get {
                return ResourceManager.GetString("ThisUsenameWaitForApprove", resourceCulture);
            }
        }

        public static string ThisUsernameExists {
            get {
                return ResourceManager.GetString("ThisUsernameExists", resourceCulture);
            }
        }

        public static string TicketsCantBeTransfered {
            get {
                return ResourceManager.GetString("TicketsCantBeTransfered", resourceCulture);
            }
        }

        public static string TicketsTransfered {
            get {
                return ResourceManager.GetString("TicketsTransfered", resourceCulture);
            }
        }

        public static string UserAnonymized {
            get {
                return ResourceManager.GetString("UserAnonymized", resourceCulture);
            }
        }

        public static string UserDoesNotExist {
            get {
                return ResourceManager.GetString("UserDoesNotExist", resourceCulture);
            }
        }

        public static string UserEmailNotSet {
            get {
                return ResourceManager.GetString("UserEmailNotSet", resourceCulture);
            }
        }

        public static string UserHasAlreadyEmail {
            get {
                return ResourceManager.GetString("UserHasAlreadyEmail", resourceCulture);
            }
        }

        public static string UserNameChangeFailed {
            get {
                return ResourceManager.GetString("UserNameChangeFailed", resourceCulture);
            }
        }

        public static string UserNameChangeSuccess {
            get {
                return ResourceManager.GetString("UserNameChangeSuccess", resourceCulture);
            }
        }

        public static string UsernameHasWhiteSpace {
            get {
                return ResourceManager.GetString("UsernameHasWhiteSpace", resourceCulture);
            }
        }

        public static string UsernameIsRequired {
            get {
                return ResourceManager.GetString("UsernameIsRequired", resourceCulture);
            }
        }

        public static string UsernameWithDomainRequired {
            get {
                return ResourceManager.GetString("UsernameWithDomainRequired", resourceCulture);
            }
        }

        public static string UserPasswordChangeFailed {
            get {
                return ResourceManager.GetString("UserPasswordChangeFailed", resourceCulture);
            }
        }

        public static string UserPasswordChangeSuccess {
            get {
                return ResourceManager.GetString("UserPasswordChangeSuccess", resourceCulture);
            }
        }

        public static string YouCanDisableAccount {
            get {
                return ResourceManager.GetString("YouCanDisableAccount", resourceCulture);
            }
        }

        public static string YouCannotDeleteYourself {
            get {
                return ResourceManager.GetString("YouCannotDeleteYourself", resourceCulture);
            }
        }

        public static string YouMustSelectOneColumn {
            get {
                return ResourceManager.GetString("YouMustSelectOneColumn", resourceCulture);
            }
        }

        public static string YouMustSelectWorkPosition {
            get {
                return ResourceManager.GetString("YouMustSelectWorkPosition", resourceCulture);
            }
        }

        public static string YouMustUploadCsvFile {
            get {
                return ResourceManager.GetString("YouMustUploadCsvFile", resourceCulture);
            }
        }

        public static string YourAccessToSystemWaitForApprove {
            get {
                return ResourceManager.GetString("YourAccessToSystemWaitForApprove", resourceCulture);
            }
        }
    }
}
