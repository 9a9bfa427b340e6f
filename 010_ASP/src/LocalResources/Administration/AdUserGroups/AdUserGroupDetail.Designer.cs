// The strings are in AdUserGroupDetail.resx beside it.
namespace LocalResources.Administration.AdUserGroups {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AdUserGroupDetail {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AdUserGroupDetail() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Administration.AdUserGroups.AdUserGroupDetail", typeof(AdUserGroupDetail).Assembly);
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

        public static string CountOfSetAndRepairedUsers {
            get {
                return ResourceManager.GetString("CountOfSetAndRepairedUsers", resourceCulture);
            }
        }

        public static string DefaultRole {
            get {
                return ResourceManager.GetString("DefaultRole", resourceCulture);
            }
        }

        public static string DialogAdUserGroupSettingsTitle {
            get {
                return ResourceManager.GetString("DialogAdUserGroupSettingsTitle", resourceCulture);
            }
        }

        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }

        public static string ErrorsCountInfo {
            get {
                return ResourceManager.GetString("ErrorsCountInfo", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NestedGroupsTab {
            get {
                return ResourceManager.GetString("NestedGroupsTab", resourceCulture);
            }
        }

        public static string PageTitle {
            get {
                return ResourceManager.GetString("PageTitle", resourceCulture);
            }
        }

        public static string RepairRoles {
            get {
                return ResourceManager.GetString("RepairRoles", resourceCulture);
            }
        }

        public static string RepairRolesInfo {
            get {
                return ResourceManager.GetString("RepairRolesInfo", resourceCulture);
            }
        }

        public static string Role {
            get {
                return ResourceManager.GetString("Role", resourceCulture);
            }
        }

        public static string RoleError {
            get {
                return ResourceManager.GetString("RoleError", resourceCulture);
            }
        }

        public static string RoleOk {
            get {
                return ResourceManager.GetString("RoleOk", resourceCulture);
            }
        }

        public static string RoleState {
            get {
                return ResourceManager.GetString("RoleState", resourceCulture);
            }
        }

        public static string SetRoleAutomatically {
            get {
                return ResourceManager.GetString("SetRoleAutomatically", resourceCulture);
            }
        }

        public static string SetRoleAutomaticallyInfo {
            get {
                return ResourceManager.GetString("SetRoleAutomaticallyInfo", resourceCulture);
            }
        }

        public static string UserName {
            get {
                return ResourceManager.GetString("UserName", resourceCulture);
            }
        }

        public static string UsersTab {
            get {
                return ResourceManager.GetString("UsersTab", resourceCulture);
            }
        }
    }
}
