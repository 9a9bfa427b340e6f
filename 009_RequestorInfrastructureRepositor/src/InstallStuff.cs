/*
 * Offers installer checks against SQL Server, each opening its own connection. Every method
 * catches any exception and returns false, putting the exception message in the out parameter. On
 * success the method returns true and the error is null. Callers can run them in sequence: server
 * reachable, database reachable, database creation, then permission to create and drop a table.
 */
using System;
using System.Data.SqlClient;

namespace Requestor.Infrastructure.Repository.EF
{
    public static class InstallStuff
    {
        /// <summary>
        /// Success means only that the connection opened; no command is run.
        /// </summary>
        public static bool TestServerConnection(string connectionString, out string error)
        {
            error = null;
            var result = false;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    result = true;
                }
            }
            catch (Exception exception)
            {
                result = false;
                error = exception.Message;
            }
            return result;
        }

        public static bool TestDatabaseConnection(string connectionString, out string error)
        {
            error = null;
            var result = false;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("SELECT 1", connection);
                    // A result of 1 from the query confirms that the database answers commands,
                    // not just that the connection opened.
                    result = Convert.ToInt32(command.ExecuteScalar()) == 1;
                }
            }
            catch (Exception exception)
            {
                result = false;
                error = exception.Message;
            }
            return result;
        }

        public static bool CreateDatabase(string connectionString, string databasename, out string error)
        {
            error = null;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    // The name is bracket-quoted and any "]" is doubled, so "a]b" becomes
                    // "[a]]b]". This keeps the whole value a single identifier inside the CREATE
                    // DATABASE text.
                    var quotedName = "[" + (databasename ?? string.Empty).Replace("]", "]]") + "]";
                    var query = string.Format("CREATE DATABASE {0}", quotedName);
                    SqlCommand command = new SqlCommand(query, connection);
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception exception)
            {
                error = exception.Message;
                return false;
            }
        }

        /// <summary>
        /// Checks DDL rights by creating a table named Test and then dropping it.
        /// </summary>
        public static bool TestCreateDropTable(string connectionString, out string error)
        {
            error = null;
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("CREATE TABLE Test (Id int)", connection);
                    // If a table named Test already exists, this throws and the method returns
                    // false.
                    command.ExecuteNonQuery();
                    SqlCommand dropCommand = new SqlCommand("DROP TABLE Test", connection);
                    // If the create succeeds but the drop fails, the method returns false and the
                    // Test table is left in place.
                    dropCommand.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception exception)
            {
                error = exception.Message;
                return false;
            }
        }
    }
}
