// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Smo/Common): a server
// object over a System.Data.SqlClient connection that really runs a query into a DataSet.
namespace Microsoft.SqlServer.Management.Common
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class ServerConnection
    {
        private readonly SqlConnection connection;

        public ServerConnection(SqlConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>Opens the connection when it is closed and fills a DataSet with every result set.</summary>
        public DataSet ExecuteWithResults(string sqlCommand)
        {
            if (this.connection.State != ConnectionState.Open)
            {
                try
                {
                    this.connection.Open();
                }
                catch (SqlException ex)
                {
                    throw new ConnectionFailureException("Failed to connect to server " + this.connection.DataSource + ".", ex);
                }
            }

            try
            {
                using (var command = new SqlCommand(sqlCommand, this.connection))
                using (var adapter = new SqlDataAdapter(command))
                {
                    var result = new DataSet();
                    adapter.Fill(result);
                    return result;
                }
            }
            catch (SqlException ex)
            {
                throw new ExecutionFailureException("An exception occurred while executing a Transact-SQL statement or batch.", ex);
            }
        }
    }

    [Serializable]
    public class ConnectionFailureException : Exception
    {
        public ConnectionFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class ExecutionFailureException : Exception
    {
        public ExecutionFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using System;
    using Microsoft.SqlServer.Management.Common;

    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            this.ConnectionContext = serverConnection;
        }

        public ServerConnection ConnectionContext { get; private set; }
    }

    [Serializable]
    public class SmoException : Exception
    {
    }
}
