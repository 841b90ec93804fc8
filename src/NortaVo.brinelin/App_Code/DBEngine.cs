/*
 * Runs SQL on PostgreSQL through Npgsql, using the connection string given to the constructor.
 * GetDataTable either builds a select from its parts or takes finished SQL, and fills a new table.
 * ExecuteNonQuery, open only to subclasses, opens a connection for each call and returns the count
 * of rows affected.
 */
using System;
using System.Data;
using Npgsql;

public class DBEngine
{
    string ConnectionString;

    public DBEngine(string connectionString)
    {
        ConnectionString = connectionString;
    }

    public DataTable GetDataTable(string TableName, string FieldName, string WhereClause)
    {
        string Sql = "select " + FieldName + " from " + TableName;
        // Only null leaves out the where: an empty string is not null, so it still appends " where
        // " with nothing after it.
        if (WhereClause != null)
        {
            Sql = Sql + " where " + WhereClause;
        }
        return GetDataTable(Sql);
    }

    public DataTable GetDataTable(string Sql)
    {
        DataTable dt = new DataTable();
        // The adapter opens and closes the connection itself around Fill.
        using (NpgsqlDataAdapter oAdapter = new NpgsqlDataAdapter(Sql, ConnectionString))
        {
            oAdapter.Fill(dt);
        }
        return dt;
    }

    protected int ExecuteNonQuery(string Sql)
    {
        using (NpgsqlConnection oConnection = new NpgsqlConnection(ConnectionString))
        {
            oConnection.Open();
            using (NpgsqlCommand oCommand = new NpgsqlCommand(Sql, oConnection))
            {
                return oCommand.ExecuteNonQuery();
            }
        }
    }
}
