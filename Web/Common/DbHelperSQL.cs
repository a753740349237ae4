/*
 * Runs SQL on the database named by the configured "ConnectionString" entry, using the provider
 * factory that entry's ProviderName selects. Each call opens its own connection, builds a command
 * through CreateCommand and disposes the connection before it returns. Query returns the rows in a
 * DataSet, ExecuteSql returns the affected-row count, and GetSingle returns one value.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

/// <summary>
/// Runs the pages' SQL on the database that Web.config names (connection string "ConnectionString"
/// and its provider).
/// </summary>
public abstract class DbHelperSQL
{
    static readonly ConnectionStringSettings Settings = ConfigurationManager.ConnectionStrings["ConnectionString"];
    /// <summary>
    /// Resolved once at type initialization, so every connection and adapter below comes from the
    /// same provider.
    /// </summary>
    static readonly DbProviderFactory Factory = DbProviderFactories.GetFactory(Settings.ProviderName);

    static DbCommand CreateCommand(DbConnection connection, string sql, SqlParameter[] parameters)
    {
        DbCommand command = connection.CreateCommand();
        command.CommandText = sql;
        // Only name and value are copied into provider parameters, so callers can pass
        // SqlParameter objects whatever provider is configured; an empty array adds none.
        foreach (SqlParameter parameter in parameters)
        {
            DbParameter copy = command.CreateParameter();
            copy.ParameterName = parameter.ParameterName;
            copy.Value = parameter.Value;
            command.Parameters.Add(copy);
        }
        return command;
    }

    static DbConnection Open()
    {
        DbConnection connection = Factory.CreateConnection();
        connection.ConnectionString = Settings.ConnectionString;
        connection.Open();
        return connection;
    }

    public static DataSet Query(string sql, params SqlParameter[] parameters)
    {
        using (DbConnection connection = Open())
        {
            DbDataAdapter adapter = Factory.CreateDataAdapter();
            adapter.SelectCommand = CreateCommand(connection, sql, parameters);
            DataSet ds = new DataSet();
            // The DataSet keeps its rows in memory, so it stays usable after the using block
            // closes the connection.
            adapter.Fill(ds);
            return ds;
        }
    }

    /// <summary>Returns the number of rows affected.</summary>
    public static int ExecuteSql(string sql, params SqlParameter[] parameters)
    {
        using (DbConnection connection = Open())
            return CreateCommand(connection, sql, parameters).ExecuteNonQuery();
    }

    /// <summary>The first column of the first row; null when there is no row or it is DBNull.</summary>
    public static object GetSingle(string sql, params SqlParameter[] parameters)
    {
        using (DbConnection connection = Open())
        {
            object value = CreateCommand(connection, sql, parameters).ExecuteScalar();
            // ExecuteScalar gives null for no row and DBNull for a null column; both become null
            // here.
            return value == null || value is System.DBNull ? null : value;
        }
    }
}
