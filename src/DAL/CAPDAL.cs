/*
 * Each helper opens its own connection from ConnectionString, builds its command through Command
 * and disposes the connection before returning, so no connection or transaction carries over from
 * one call to the next. GetDataSet and GetTable answer filled, disconnected tables, Execute
 * answers a row count and Scalar a single value.
 */
using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace NsCAPDAL
{
    /// <summary>
    /// What every DAL of the module shares: the PostgreSQL connection named "CAP" in web.config, and
    /// commands whose values go in as parameters @p0, @p1, … in the order given.
    /// </summary>
    public class CAPDAL
    {
        public static string ConnectionString
        {
            // The setting is read on every call, so a missing "CAP" entry makes the indexer give
            // null and the first query fails with a NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["CAP"].ConnectionString; }
        }

        protected static NpgsqlCommand Command(NpgsqlConnection con, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            // Names are positional: values[0] binds to @p0, values[1] to @p1, and a placeholder
            // used twice in the sql takes the same value both times; a null value is sent as SQL
            // NULL through DBNull.Value.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        protected static DataSet GetDataSet(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself, so no Open is needed here; each result
            // set of a multi-statement sql becomes its own table, in order.
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(Command(con, sql, values)))
                da.Fill(ds);
            return ds;
        }

        protected static DataTable GetTable(string sql, params object[] values)
        {
            // Only the first result set is kept, although every statement in the sql still runs.
            return GetDataSet(sql, values).Tables[0];
        }

        protected static int Execute(string sql, params object[] values)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                // Unlike Fill, ExecuteNonQuery and ExecuteScalar need an open connection.
                con.Open();
                return Command(con, sql, values).ExecuteNonQuery();
            }
        }

        protected static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                // Gives the first column of the first row, null when there are no rows, and
                // DBNull.Value when that value is NULL.
                return Command(con, sql, values).ExecuteScalar();
            }
        }
    }
}
