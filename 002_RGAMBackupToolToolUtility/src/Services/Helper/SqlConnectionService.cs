/*
 * Checks SQL Server connectivity and verifies an administrator's credentials before a restore,
 * turning SQL and SMO failures into DatabaseServiceToolException with a localized message key.
 * Both public checks first build a connection string through ComposeConnectionString, which adds
 * defaults for the database and the credentials. The restore check runs an embedded script against
 * the membership database through ExecuteQueriesWithResult. It then compares the stored password
 * hash with one computed by EncodePassword from the stored salt and the supplied password.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;

using System.Reflection;

using Microsoft.Practices.Composite.Events;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
using Qiagen.ApplicationFramework.Foundation.Logging;
using Qiagen.ApplicationFramework.Foundation.Services;
using Qiagen.ApplicationFramework.Internationalization;

using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.Exceptions;
using RGAMBackupTool.ToolUtility.Resources;

using System.Security.Cryptography;
using System.Text;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// Sql Server service which handles the interactions with the SQL server.
    /// </summary>
    [QiagenExcludeFromCodeCoverage("Excluded from code coverage as sql server connection can not be tested in unit tests.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
    public class SqlConnectionService : ServiceBase, ISqlConnectionService
    {
        #region String constants

        /// <summary>
        /// The two texts are searched for inside SqlException.Message to choose which error to
        /// report, so a message that contains neither text falls through to the generic
        /// local-server error.
        /// </summary>
        private const String ERROR_MASSAGE_SERVER_NOT_FOUND = "The server was not found or was not accessible";
        private const String ERROR_MASSAGE_LOGIN_FAILED = "Login failed for user";

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlConnectionService"/> class.
        /// </summary>
        /// <param name="eventAggregator">
        /// The event aggregator.
        /// </param>
        /// <param name="logger">
        /// The logger.
        /// </param>
        public SqlConnectionService(IEventAggregator eventAggregator, IQiagenLoggerFacade logger) : base(eventAggregator,logger)
        {

        }

        /// <summary>
        /// Checks whether the connection is possible
        /// </summary>
        /// <param name="serverInstance">a valid SQL Server instance</param>
        /// <param name="databaseName">optionally the database</param>
        /// <param name="username">optionally a login username</param>
        /// <param name="password">possibly a login password</param>
        /// <returns></returns>
        public bool CheckDatabaseConnection(String serverInstance, String databaseName, String username, String password, DatabaseToolServiceMode mode)
        {
            // Only returns true or throws: a successful open returns true, a SqlException becomes
            // a DatabaseServiceToolException, and any other exception propagates unchanged.
            try
            {
                // The caller's username and password are used as given unless
                // ComposeConnectionString replaces them with its defaults.
                String sqlConnection = ComposeConnectionString(serverInstance, databaseName, username, password);

                // this operation could possibly also be used to check whether the database exists
                using (SqlConnection con = new SqlConnection(sqlConnection + Labels.Timeout0))
                {
                    // Opening the connection is the whole test, and the using block closes it
                    // again straight away.
                    con.Open();
                    return true;
                }
            }
            catch (SqlException sqlEx)
            {
                // The mode only matters for the server-not-found case, where Backup and any other
                // mode get different message keys.
                if (sqlEx.Message.Contains(ERROR_MASSAGE_SERVER_NOT_FOUND))
                {
                    if (mode == DatabaseToolServiceMode.Backup)
                    {
                        throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_ServerInstanceIsNotLocal, serverInstance), sqlEx);
                    }
                    else
                    {
                         throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_ServerInstanceIsNotLocal_Restore, serverInstance), sqlEx);
                    }
                }
                else if (sqlEx.Message.Contains(ERROR_MASSAGE_LOGIN_FAILED))
                {
                    // Login failures name both the user and the instance in the message.
                    throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_LoginFailedForUser, username, serverInstance), sqlEx);
                }
                else
                {
                    throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_LocalServerCheckError, serverInstance), sqlEx);
                }
            }
        }

        /// <summary>
        /// Composes the correct connection string depending on username and password values
        /// </summary>
        /// <param name="databaseName"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private String ComposeConnectionString(String serverInstance, String databaseName, String username, String password)
        {
            String serverConnectionString = String.Empty;

            // A null or empty database name becomes the master database label, so the connection
            // always targets a named catalog.
            if (String.IsNullOrEmpty(databaseName))
            {
                databaseName = Labels.MasterDatabaseName;
            }

            // Default credentials are filled in only when the instance matches the default
            // instance label, ignoring case, and both username and password are null or empty. A
            // non-empty username with an empty password keeps the caller's values. A null
            // serverInstance throws here.
            if (serverInstance.Equals(Labels.DefaultRGAMServerInstance, StringComparison.InvariantCultureIgnoreCase) && String.IsNullOrEmpty(username) && String.IsNullOrEmpty(password))
            {
                username = Labels.DefaultSystemAdministratorUsername;
                password = Labels.DefaultSystemAdministratorPassword;
            }

            // The instance that matches the SQLEXPRESS label uses Windows authentication, so any
            // username and password, including the defaults set above, are left out of the string.
            if (serverInstance.Equals(Labels.SQLEXPRESS_Instance, StringComparison.OrdinalIgnoreCase))
            {
                serverConnectionString = "Data Source=" + serverInstance +
                                                  ";Initial Catalog=" + databaseName
                                                  + ";Trusted_Connection=True; MultipleActiveResultSets=True";
            }
            else
            {
                // Every other instance uses SQL authentication through the builder, which handles
                // quoting of the values.
                SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();
                connectionStringBuilder.DataSource = serverInstance;
                connectionStringBuilder.InitialCatalog = databaseName;
                // Null credentials are turned into empty strings before they are assigned to the
                // builder.
                connectionStringBuilder.UserID = username ?? String.Empty;
                connectionStringBuilder.Password = password ?? String.Empty;
                serverConnectionString = connectionStringBuilder.ConnectionString;
            }

            // Both branches get the same prefix label in front of the composed string.
            return Labels.NetSQLConnectionString + serverConnectionString;
        }

        /// <summary>
        /// Determines if user is allowed to restore ESESAM databases
        /// </summary>
        /// <param name="serverInstance"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="rgamAdminUsername"></param>
        /// <param name="rgamAdminPassword"></param>
        /// <returns></returns>
        public bool CheckIfUserIsAllowedToRestore(string serverInstance, string username, string password, string rgamAdminUsername, string rgamAdminPassword)
        {
            try
            {
                // Connects to the membership database with the caller's SQL login, not with the
                // administrator credentials being checked.
                String sMembershipConnection = ComposeConnectionString(serverInstance, Labels.MembershipDatabaseName, username, password);
                // Recieve input from text file and convert it to String
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Labels.RetrieveAdminUserScriptFilePath_ToolUtility))
                {
                    // The query text comes from a resource embedded in the executing assembly.
                    StreamReader reader = new StreamReader(stream);

                    String sQuery = reader.ReadToEnd();

                    // Doubling single quotes keeps the name inside a SQL string literal: O'Brien
                    // becomes O''Brien.
                    String sEscapedUsername = rgamAdminUsername == null ? null : rgamAdminUsername.Replace("'", "''");

                    // The script is treated as a format string, with the escaped username filled
                    // in as the first argument using invariant culture.
                    String sFinalQuery = Qiagen.ApplicationFramework.Internationalization.StringFormatter.Format(System.Globalization.CultureInfo.InvariantCulture,
                                                                                                                sQuery,
                                                                                                                sEscapedUsername);

                    // The final query is turned back into a UTF-8 stream because
                    // ExecuteQueriesWithResult takes a stream.
                    using (MemoryStream queryStream = new MemoryStream(Encoding.UTF8.GetBytes(sFinalQuery)))
                    {
                        // create query
                        DataSet dsResult = ExecuteQueriesWithResult(queryStream, sMembershipConnection);
                        // if result empty throw error
                        if (dsResult.Tables.Count == 0 || dsResult.Tables[0].Rows.Count == 0)
                        {
                            // No table or no row means no account matched the given name.
                            throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_UserIsNotAllowedToRestore, rgamAdminUsername, serverInstance));
                        }
                        // if there are multiple rows in the resut, throw an error.
                        else if (dsResult.Tables.Count > 1 || dsResult.Tables[0].Rows.Count > 1)
                        {
                            // More than one table or row is reported as a separate error rather
                            // than picking one of them.
                            throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_UserIsAllowedToRestoreCheckMultipleUsersError, serverInstance, rgamAdminUsername));
                        }
                        else // Check if password is correct
                        {
                            // The single row must have UserName, Password and PasswordSalt
                            // columns. The stored Password is compared with the Base64 hash that
                            // EncodePassword computes from the stored salt.
                            Object oUserName = dsResult.Tables[0].Rows[0]["UserName"];
                            Object oPassword = dsResult.Tables[0].Rows[0]["Password"];
                            Object oPasswordSalt = dsResult.Tables[0].Rows[0]["PasswordSalt"];
                            String sEncodedPassword = EncodePassword(rgamAdminPassword, oPasswordSalt.ToString());
                            // Both comparisons are ordinal and case-sensitive. If the hash matches
                            // but the returned UserName differs from the input, for example only
                            // in case, neither branch applies and control reaches the throw after
                            // the block.
                            if (oPassword.ToString() == sEncodedPassword && oUserName.ToString() == rgamAdminUsername)
                            {
                                return true;
                            }
                            else if (oPassword.ToString() != sEncodedPassword)
                            {
                                throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_UserIsNotAllowedToRestore_WrongPassword, rgamAdminUsername, serverInstance));
                            }
                        }
                    }
                    // Reached only when the password hash matched but the user name did not.
                    throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_UserIsNotAllowedToRestore, rgamAdminUsername, serverInstance));
                }

            }
            catch (Microsoft.SqlServer.Management.Smo.SmoException ex)
            {
                // SMO and SQL errors during the query are reported as a general failure of the
                // restore permission check.
                throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_UserIsAllowedToRestoreCheckError, serverInstance), ex);
            }
            catch (SqlException sqlException)
            {
                throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_UserIsAllowedToRestoreCheckError, serverInstance), sqlException);
            }
            catch (NullReferenceException refException)
            {
                // A null reference during the check is reported as the same general check failure.
                throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_UserIsAllowedToRestoreCheckError, serverInstance), refException);
            }
            catch (Microsoft.SqlServer.Management.Common.ExecutionFailureException execException)
            {
                // Execution and connection failures from the management layer are reported as the
                // instance not being local for restore.
                throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_ServerInstanceIsNotLocal_Restore, serverInstance), execException);
            }
            catch (Microsoft.SqlServer.Management.Common.ConnectionFailureException conException)
            {
                throw new DatabaseServiceToolException(new QiagenMessage(Resources.ErrorMessages.MessageKeys.SQL_ServerInstanceIsNotLocal_Restore, serverInstance), conException);
            }

        }

        /// <summary>
        /// Standard encoding function
        /// </summary>
        /// <param name="password"></param>
        /// <param name="salt"></param>
        /// <returns></returns>
        private String EncodePassword(string password, string salt)
        {
            // The password is taken as UTF-16LE bytes and the salt is Base64-decoded. A salt that
            // is not valid Base64 throws FormatException, which none of the caller's catch blocks
            // handle.
            byte[] bSrcPassword = Encoding.Unicode.GetBytes(password);
            byte[] bSalt = Convert.FromBase64String(salt);

            // The buffer is the salt followed by the password: a 16-byte salt and the password
            // "abc" (6 bytes) give a 22-byte buffer.
            byte[] bAll = new byte[bSalt.Length + bSrcPassword.Length];

            Buffer.BlockCopy(bSalt, 0, bAll, 0, bSalt.Length);
            Buffer.BlockCopy(bSrcPassword, 0, bAll, bSalt.Length, bSrcPassword.Length);

            byte[] aaEnbPassword = null;
            // SHA-1 always gives 20 bytes, so the returned Base64 text is always 28 characters
            // long.
            using (HashAlgorithm halg = HashAlgorithm.Create("SHA1"))
            {
                aaEnbPassword = halg.ComputeHash(bAll);
            }
            return Convert.ToBase64String(aaEnbPassword);
        }

        /// <summary>
        /// Executes SQL queries and returns the results
        /// </summary>
        /// <param name="queryStream"></param>
        /// <param name="serverConnection"></param>
        private DataSet ExecuteQueriesWithResult(Stream queryStream, String serverConnection)
        {
            String query;
            // Disposing the StreamReader also closes queryStream, so the stream cannot be used
            // after this call.
            using (StreamReader queryReader = new StreamReader(queryStream))
            {
                query = queryReader.ReadToEnd();
            }

            using (SqlConnection conn = new SqlConnection(serverConnection))
            {
                // The SMO Server wraps the existing SqlConnection and runs the query on it instead
                // of opening a separate connection.
                Server server = new Server(new ServerConnection(conn));

                // The DataSet comes back before the using block disposes the connection, and its
                // data stays available afterwards because a DataSet holds its rows in memory.
                return server.ConnectionContext.ExecuteWithResults(query);
            }
        }
    }
}
