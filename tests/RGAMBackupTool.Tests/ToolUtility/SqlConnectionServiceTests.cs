/*
 * Checks the SQL connection service against the SQL Server on localhost: logins that connect, and
 * restore permission looked up through membership users. Each refusal is a
 * DatabaseServiceToolException whose message names the user and instance. One test duplicates a
 * membership user in the server's data file and relies on SqlServer.WithData to put the file back
 * afterwards.
 */
using System.Linq;
using System.Xml.Linq;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.Exceptions;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.ToolUtility
{
    /// <summary>
    /// Connection and restore-permission checks against the SQL Server stand-in.
    /// </summary>
    public class SqlConnectionServiceTests
    {
        /// <summary>
        /// Each test instance gets a new container, but only the connection service is kept from
        /// it.
        /// </summary>
        private readonly ISqlConnectionService service = ProgramContainer.Create().Resolve<ISqlConnectionService>();

        [Fact]
        public void GoodLoginConnects()
        {
            Assert.True(this.service.CheckDatabaseConnection(SqlServer.Instance, null, SqlServer.AdminUser, SqlServer.AdminPassword, DatabaseToolServiceMode.Backup));
        }

        [Fact]
        public void BuiltInInstanceConnectsWithTheDefaultAdministrator()
        {
            // An empty user name and password still connect on this instance.
            Assert.True(this.service.CheckDatabaseConnection(SqlServer.Instance, null, string.Empty, string.Empty, DatabaseToolServiceMode.Backup));
        }

        [Fact]
        public void WrongPasswordGivesTheLoginFailedMessage()
        {
            var refused = Assert.Throws<DatabaseServiceToolException>(
                () => this.service.CheckDatabaseConnection(SqlServer.Instance, null, SqlServer.AdminUser, "wrong", DatabaseToolServiceMode.Backup));

            // A wrong password for a known login gives a message naming the login and the
            // instance.
            Assert.Equal("Login failed for user 'sa' on the database server instance 'localhost'.", refused.Message);
        }

        [Fact]
        public void ServerWhereNothingListensIsReported()
        {
            // Mono's SqlClient does not carry the "server was not found" text, so the general
            // connection check message answers here.
            var refused = Assert.Throws<DatabaseServiceToolException>(
                () => this.service.CheckDatabaseConnection("localhost,1", null, SqlServer.AdminUser, SqlServer.AdminPassword, DatabaseToolServiceMode.Restore));

            Assert.Equal("The connection to the database server instance 'localhost,1' could not be checked.", refused.Message);
        }

        [Fact]
        public void AdminWithTheRightPasswordMayRestore()
        {
            // Restore is allowed only after both the server login and the membership user's
            // password check out.
            Assert.True(this.service.CheckIfUserIsAllowedToRestore(SqlServer.Instance, SqlServer.AdminUser, SqlServer.AdminPassword, SqlServer.MembershipAdmin, SqlServer.MembershipAdminPassword));
        }

        [Fact]
        public void WrongAdminPasswordUnknownUserAndTwoUsersAreRefused()
        {
            // The server login is right, so the refusal comes from the membership user's wrong
            // password.
            var wrongPassword = Assert.Throws<DatabaseServiceToolException>(
                () => this.service.CheckIfUserIsAllowedToRestore(SqlServer.Instance, SqlServer.AdminUser, SqlServer.AdminPassword, SqlServer.MembershipAdmin, "wrong"));
            Assert.Equal("The password of the user 'admin' on the database server instance 'localhost' is wrong.", wrongPassword.Message);

            var unknown = Assert.Throws<DatabaseServiceToolException>(
                () => this.service.CheckIfUserIsAllowedToRestore(SqlServer.Instance, SqlServer.AdminUser, SqlServer.AdminPassword, "O'Brien", "x"));
            Assert.Equal("The user 'O'Brien' is not allowed to restore on the database server instance 'localhost'.", unknown.Message);

            // WithData restores the original data file in a finally block, so the duplicate user
            // is gone even when the assertion fails.
            SqlServer.WithData(
                data =>
                {
                    var user = data.Descendants("MembershipUser").First();
                    // new XElement(user) copies the element with all its children, so the copy is
                    // a second user with the same name and password.
                    user.AddAfterSelf(new XElement(user));
                },
                () =>
                {
                    var twoUsers = Assert.Throws<DatabaseServiceToolException>(
                        () => this.service.CheckIfUserIsAllowedToRestore(SqlServer.Instance, SqlServer.AdminUser, SqlServer.AdminPassword, SqlServer.MembershipAdmin, SqlServer.MembershipAdminPassword));
                    Assert.Equal("The database server instance 'localhost' holds more than one user named 'admin'.", twoUsers.Message);
                });
        }
    }
}
