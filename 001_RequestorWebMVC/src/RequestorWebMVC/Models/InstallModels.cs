/*
 * Holds one model per setup step: folder permissions, SQL Server connection, database choice,
 * Active Directory, license upload and finish. Each one extends InstallModelBase. Required
 * attributes carry fixed English messages instead of resource lookups.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace RequestorWebMVC.Models
{
    public class InstallPermissionModel : InstallModelBase
    {
        public string Identity;
        public string ApplicationPath;
    }

    public class SqlServerModel : InstallModelBase
    {
        public string Identity;

        /// <summary>
        /// Only the server name is required. Username and Password carry no validation, since
        /// integrated authentication may not need them.
        /// </summary>
        [Required(ErrorMessage = "Server name is required.")]
        public string ServerName { get; set; }

        public bool IntegratedAuthentication { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Integrated authentication is on by default.
        /// </summary>
        public SqlServerModel()
        {
            IntegratedAuthentication = true;
        }
    }

    public class DatabaseModel : InstallModelBase
    {
        public string ServerName;

        public bool UseExistingDatabase { get; set; }

        /// <summary>
        /// Both name properties carry Required, regardless of UseExistingDatabase.
        /// </summary>
        [Required(ErrorMessage = "Database name is required.")]
        public string UseExistingDatabaseName { get; set; }

        [Required(ErrorMessage = "Database name is required.")]
        public string CreateNewDatabaseName { get; set; }

        public DatabaseModel()
        {
        }

        /// <summary>
        /// For an admin, a new database is proposed with a default name and UseExistingDatabase is
        /// false. Otherwise UseExistingDatabase is true and no new name is set.
        /// </summary>
        public DatabaseModel(bool isAdmin)
        {
            if (isAdmin)
            {
                CreateNewDatabaseName = "RequestorDB";
            }
            UseExistingDatabase = !isAdmin;
        }
    }

    public class ActiveDirectoryModel : InstallModelBase
    {
        public string Identity;

        public bool UseActiveDirectory { get; set; }

        public string LdapString { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string AdministratorUsername { get; set; }

        /// <summary>
        /// Starts with a placeholder LDAP path showing the expected form.
        /// </summary>
        public ActiveDirectoryModel()
        {
            LdapString = "LDAP://server/DC=domain";
        }
    }

    public class LicenseModel : InstallModelBase
    {
        /// <summary>
        /// Required makes binding fail validation when no file is posted.
        /// </summary>
        [Required(ErrorMessage = "The license file is required.")]
        public HttpPostedFileBase File { get; set; }
    }

    public class FinishModel : InstallModelBase
    {
        public bool UseActiveDirectory;
    }
}
