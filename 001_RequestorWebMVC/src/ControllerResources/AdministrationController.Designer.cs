namespace ControllerResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AdministrationController {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdministrationController() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RequestorWebMVC.Controllers.App_LocalResources.AdministrationController", typeof(AdministrationController).Assembly);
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

        public static string Approve {
            get {
                return ResourceManager.GetString("Approve", resourceCulture);
            }
        }

        public static string ArchiveMonthsOrDaysMustBePositive {
            get {
                return ResourceManager.GetString("ArchiveMonthsOrDaysMustBePositive", resourceCulture);
            }
        }

        public static string ArchiveProccessWasSuccess {
            get {
                return ResourceManager.GetString("ArchiveProccessWasSuccess", resourceCulture);
            }
        }

        public static string ArchiveProccessWasSuccessButThereWasNoForArchiving {
            get {
                return ResourceManager.GetString("ArchiveProccessWasSuccessButThereWasNoForArchiving", resourceCulture);
            }
        }

        public static string CacheHasBeenUpdated {
            get {
                return ResourceManager.GetString("CacheHasBeenUpdated", resourceCulture);
            }
        }

        public static string CacheIsBeingUpdated {
            get {
                return ResourceManager.GetString("CacheIsBeingUpdated", resourceCulture);
            }
        }

        public static string ColorsReverted {
            get {
                return ResourceManager.GetString("ColorsReverted", resourceCulture);
            }
        }

        public static string CpSubheaderText {
            get {
                return ResourceManager.GetString("CpSubheaderText", resourceCulture);
            }
        }

        public static string CpTextOnLeft {
            get {
                return ResourceManager.GetString("CpTextOnLeft", resourceCulture);
            }
        }

        public static string CpTextOnRight {
            get {
                return ResourceManager.GetString("CpTextOnRight", resourceCulture);
            }
        }

        public static string CustomerPortalSaved {
            get {
                return ResourceManager.GetString("CustomerPortalSaved", resourceCulture);
            }
        }

        public static string CustomerSetup {
            get {
                return ResourceManager.GetString("CustomerSetup", resourceCulture);
            }
        }

        public static string DeletedUsers {
            get {
                return ResourceManager.GetString("DeletedUsers", resourceCulture);
            }
        }

        public static string DisabledUsers {
            get {
                return ResourceManager.GetString("DisabledUsers", resourceCulture);
            }
        }

        public static string EmailSettingsSaved {
            get {
                return ResourceManager.GetString("EmailSettingsSaved", resourceCulture);
            }
        }

        public static string EnabledUsers {
            get {
                return ResourceManager.GetString("EnabledUsers", resourceCulture);
            }
        }

        public static string InternalGroupSetup {
            get {
                return ResourceManager.GetString("InternalGroupSetup", resourceCulture);
            }
        }

        public static string InvalidColorName {
            get {
                return ResourceManager.GetString("InvalidColorName", resourceCulture);
            }
        }

        public static string LogoReverted {
            get {
                return ResourceManager.GetString("LogoReverted", resourceCulture);
            }
        }

        public static string LogoSaved {
            get {
                return ResourceManager.GetString("LogoSaved", resourceCulture);
            }
        }

        public static string NotDeletedUsers {
            get {
                return ResourceManager.GetString("NotDeletedUsers", resourceCulture);
            }
        }

        public static string NotDisabledUsers {
            get {
                return ResourceManager.GetString("NotDisabledUsers", resourceCulture);
            }
        }

        public static string NotEnabledUsers {
            get {
                return ResourceManager.GetString("NotEnabledUsers", resourceCulture);
            }
        }

        public static string NotSaved {
            get {
                return ResourceManager.GetString("NotSaved", resourceCulture);
            }
        }

        public static string NoUserSelected {
            get {
                return ResourceManager.GetString("NoUserSelected", resourceCulture);
            }
        }

        public static string OperatorGroupSetup {
            get {
                return ResourceManager.GetString("OperatorGroupSetup", resourceCulture);
            }
        }

        public static string Reject {
            get {
                return ResourceManager.GetString("Reject", resourceCulture);
            }
        }

        public static string RoleSetup {
            get {
                return ResourceManager.GetString("RoleSetup", resourceCulture);
            }
        }

        public static string SettingsSaved {
            get {
                return ResourceManager.GetString("SettingsSaved", resourceCulture);
            }
        }

        public static string UserDelete {
            get {
                return ResourceManager.GetString("UserDelete", resourceCulture);
            }
        }
    }
}
