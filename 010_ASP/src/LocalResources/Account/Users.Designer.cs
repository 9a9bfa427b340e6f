// The strings are in Users.resx beside it.
namespace LocalResources.Account {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Users {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Users() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalResources.Account.Users", typeof(Users).Assembly);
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

        public static string AreYouSureYouWantToDeleteTheUser {
            get {
                return ResourceManager.GetString("AreYouSureYouWantToDeleteTheUser", resourceCulture);
            }
        }
    

        public static string AdUserGroups {
            get {
                return ResourceManager.GetString("AdUserGroups", resourceCulture);
            }
        }

        public static string AgendaTransfer {
            get {
                return ResourceManager.GetString("AgendaTransfer", resourceCulture);
            }
        }

        public static string ApprovingUsers {
            get {
                return ResourceManager.GetString("ApprovingUsers", resourceCulture);
            }
        }

        public static string ExportUsers {
            get {
                return ResourceManager.GetString("ExportUsers", resourceCulture);
            }
        }

        public static string ImportUsers {
            get {
                return ResourceManager.GetString("ImportUsers", resourceCulture);
            }
        }

        public static string LastUpdated {
            get {
                return ResourceManager.GetString("LastUpdated", resourceCulture);
            }
        }

        public static string MassActions {
            get {
                return ResourceManager.GetString("MassActions", resourceCulture);
            }
        }

        public static string RefreshUserList {
            get {
                return ResourceManager.GetString("RefreshUserList", resourceCulture);
            }
        }

        public static string RegisterNewUser {
            get {
                return ResourceManager.GetString("RegisterNewUser", resourceCulture);
            }
        }

        public static string UserCustomFields {
            get {
                return ResourceManager.GetString("UserCustomFields", resourceCulture);
            }
        }

        public static string UserList {
            get {
                return ResourceManager.GetString("UserList", resourceCulture);
            }
        }

        public static string UserListWillBeUpdated {
            get {
                return ResourceManager.GetString("UserListWillBeUpdated", resourceCulture);
            }
        }

        public static string UserSettings {
            get {
                return ResourceManager.GetString("UserSettings", resourceCulture);
            }
        }

        public static string UsersSkills {
            get {
                return ResourceManager.GetString("UsersSkills", resourceCulture);
            }
        }

        public static string UsersTitle {
            get {
                return ResourceManager.GetString("UsersTitle", resourceCulture);
            }
        }
    }
}
