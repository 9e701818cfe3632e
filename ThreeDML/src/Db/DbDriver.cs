/*
 * Opens ADO.NET connections to SQL Server, Oracle or PostgreSQL through one shared path. A static
 * method picks the provider's factory. The constructor rewrites the connection string once, with
 * the Pooling key set. OpenConnection then creates, configures and opens a new connection on every
 * call.
 */
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;
using Npgsql;

namespace ThreeDML.Db
{
    /// <summary>
    /// Opens connections of one provider on one connection string.
    /// </summary>
    public class DbDriver
    {
        /// <summary>
        /// The provider's shared Instance, used only to create connections.
        /// </summary>
        private readonly DbProviderFactory _factory;
        private readonly string _connectionString;

        private DbDriver(DbProviderFactory factory, string connectionString, bool pooling)
        {
            _factory = factory;
            // Every provider here reads the same "Pooling" key.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            // Setting the key through the builder replaces any Pooling value already in the string
            // instead of adding a second one.
            builder["Pooling"] = pooling;
            // The builder writes the string out again, so key spelling and order can differ from
            // what the caller passed.
            _connectionString = builder.ConnectionString;
        }

        public static DbDriver MsSql(string connectionString, bool pooling)
        {
            return new DbDriver(SqlClientFactory.Instance, connectionString, pooling);
        }

        public static DbDriver Oracle(string connectionString, bool pooling)
        {
            return new DbDriver(OracleClientFactory.Instance, connectionString, pooling);
        }

        public static DbDriver PostgreSQL(string connectionString, bool pooling)
        {
            return new DbDriver(NpgsqlFactory.Instance, connectionString, pooling);
        }

        /// <summary>
        /// A failed open throws the provider's own exception.
        /// </summary>
        public DbConnection OpenConnection()
        {
            DbConnection connection = _factory.CreateConnection();
            connection.ConnectionString = _connectionString;
            connection.Open();
            // The caller owns the open connection and must dispose it.
            return connection;
        }
    }
}
