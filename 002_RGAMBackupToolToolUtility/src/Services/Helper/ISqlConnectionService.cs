using RGAMBackupTool.ToolUtility.DataTypes;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// interface for sql connection service.
    /// </summary>
    public interface ISqlConnectionService
    {
        #region Methods

        /// <summary>
        /// Checks the database connection to the specified db for the passed credentials.
        /// </summary>
        /// <param name="serverInstance">The server instance.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="mode">The mode.</param>
        /// <returns>True value indicating connection to the specified db was success and false value indicating otherwise.</returns>
        bool CheckDatabaseConnection(string serverInstance, string databaseName, string username, string password, DatabaseToolServiceMode mode);

        /// <summary>
        /// Checks if user is allowed to restore.
        /// </summary>
        /// <param name="serverInstance">The server instance.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="rgamAdminUsername">The rgam admin username.</param>
        /// <param name="rgamAdminPassword">The rgam admin password.</param>
        /// <returns>True value indicating the user has permissions to restore and false value indicating otherwise.</returns>
        bool CheckIfUserIsAllowedToRestore(string serverInstance, string username, string password, string rgamAdminUsername, string rgamAdminPassword);

        #endregion Methods
    }
}
