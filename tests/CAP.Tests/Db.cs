/*
 * Runs SQL on the database named by NsCAPDAL.CAPDAL.ConnectionString, opening a new connection for
 * each statement and disposing of it once the statement has run.
 */
using System.Data;
using Npgsql;

namespace CAP.Tests
{
    // The test database that test.sh makes: runs SQL to put data in and read what a job left.
    static class Db
    {
        public static void Run(string sql, params object[] values)
        {
            Command(sql, values, c => c.ExecuteNonQuery());
        }

        public static object Scalar(string sql, params object[] values)
        {
            object result = null;
            Command(sql, values, c => result = c.ExecuteScalar());
            return result;
        }

        static void Command(string sql, object[] values, System.Action<NpgsqlCommand> run)
        {
            using (var con = new NpgsqlConnection(NsCAPDAL.CAPDAL.ConnectionString))
            {
                con.Open();
                var cmd = new NpgsqlCommand(sql, con);
                // Each value is bound by its position, so the first is @p0 and the second @p1, and
                // the SQL must use those names.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, values[i]);
                run(cmd);
            }
        }
    }
}
