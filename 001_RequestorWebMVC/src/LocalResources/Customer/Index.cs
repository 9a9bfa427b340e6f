using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace LocalResources.Customer
{
    /// <summary>
    /// Strings of the customer list page (Views/Customers/Index) and of the customer grid.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    public class Index
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Index()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("RequestorWebMVC.Views.Customers.App_LocalResources.Index", typeof(Index).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string ActivateCustomersConfirm
        {
            get { return ResourceManager.GetString("ActivateCustomersConfirm", resourceCulture); }
        }

        public static string Active
        {
            get { return ResourceManager.GetString("Active", resourceCulture); }
        }

        public static string All
        {
            get { return ResourceManager.GetString("All", resourceCulture); }
        }

        public static string Approaches
        {
            get { return ResourceManager.GetString("Approaches", resourceCulture); }
        }

        public static string AuthorizationOfOperatorsToCompanies
        {
            get { return ResourceManager.GetString("AuthorizationOfOperatorsToCompanies", resourceCulture); }
        }

        public static string BulkActions
        {
            get { return ResourceManager.GetString("BulkActions", resourceCulture); }
        }

        public static string City
        {
            get { return ResourceManager.GetString("City", resourceCulture); }
        }

        public static string Columns
        {
            get { return ResourceManager.GetString("Columns", resourceCulture); }
        }

        public static string Companies
        {
            get { return ResourceManager.GetString("Companies", resourceCulture); }
        }

        public static string Country
        {
            get { return ResourceManager.GetString("Country", resourceCulture); }
        }

        public static string CreateNew
        {
            get { return ResourceManager.GetString("CreateNew", resourceCulture); }
        }

        public static string CustomerFields
        {
            get { return ResourceManager.GetString("CustomerFields", resourceCulture); }
        }

        public static string Customers
        {
            get { return ResourceManager.GetString("Customers", resourceCulture); }
        }

        public static string DeactivateCustomersConfirm
        {
            get { return ResourceManager.GetString("DeactivateCustomersConfirm", resourceCulture); }
        }

        public static string DeleteCustomer
        {
            get { return ResourceManager.GetString("DeleteCustomer", resourceCulture); }
        }

        public static string DeleteCustomers
        {
            get { return ResourceManager.GetString("DeleteCustomers", resourceCulture); }
        }

        public static string DeleteCustomersMessage
        {
            get { return ResourceManager.GetString("DeleteCustomersMessage", resourceCulture); }
        }

        public static string DeleteUser
        {
            get { return ResourceManager.GetString("DeleteUser", resourceCulture); }
        }

        public static string Description
        {
            get { return ResourceManager.GetString("Description", resourceCulture); }
        }

        public static string Domain
        {
            get { return ResourceManager.GetString("Domain", resourceCulture); }
        }

        public static string Email
        {
            get { return ResourceManager.GetString("Email", resourceCulture); }
        }

        public static string Export
        {
            get { return ResourceManager.GetString("Export", resourceCulture); }
        }

        public static string FullName
        {
            get { return ResourceManager.GetString("FullName", resourceCulture); }
        }

        public static string Groups
        {
            get { return ResourceManager.GetString("Groups", resourceCulture); }
        }

        public static string Import
        {
            get { return ResourceManager.GetString("Import", resourceCulture); }
        }

        public static string Name
        {
            get { return ResourceManager.GetString("Name", resourceCulture); }
        }

        public static string NewUser
        {
            get { return ResourceManager.GetString("NewUser", resourceCulture); }
        }

        public static string None
        {
            get { return ResourceManager.GetString("None", resourceCulture); }
        }

        public static string NumberOfTickets
        {
            get { return ResourceManager.GetString("NumberOfTickets", resourceCulture); }
        }

        public static string Phone
        {
            get { return ResourceManager.GetString("Phone", resourceCulture); }
        }

        public static string PostalCode
        {
            get { return ResourceManager.GetString("PostalCode", resourceCulture); }
        }

        public static string Set
        {
            get { return ResourceManager.GetString("Set", resourceCulture); }
        }

        public static string SetVisibilityForColumns
        {
            get { return ResourceManager.GetString("SetVisibilityForColumns", resourceCulture); }
        }

        public static string StreetNo
        {
            get { return ResourceManager.GetString("StreetNo", resourceCulture); }
        }

        public static string Tags
        {
            get { return ResourceManager.GetString("Tags", resourceCulture); }
        }

        public static string ThereIsNoUser
        {
            get { return ResourceManager.GetString("ThereIsNoUser", resourceCulture); }
        }

        public static string ThisCustomerWillBeDeleted
        {
            get { return ResourceManager.GetString("ThisCustomerWillBeDeleted", resourceCulture); }
        }

        public static string ThisUserWillBeDeleted
        {
            get { return ResourceManager.GetString("ThisUserWillBeDeleted", resourceCulture); }
        }

        public static string TimeZone
        {
            get { return ResourceManager.GetString("TimeZone", resourceCulture); }
        }

        public static string Users
        {
            get { return ResourceManager.GetString("Users", resourceCulture); }
        }

        public static string UsersTab
        {
            get { return ResourceManager.GetString("UsersTab", resourceCulture); }
        }

        public static string Web
        {
            get { return ResourceManager.GetString("Web", resourceCulture); }
        }
    }
}
