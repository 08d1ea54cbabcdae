namespace ellanix.Tests
{
    using System;
    using System.Configuration;
    using System.Data.Entity.Core.EntityClient;
    using System.IO;
    using MySql.Data.MySqlClient;

    /// <summary>
    /// Direct access to the test database, beside the program's own Entity Framework context.
    /// </summary>
    public static class Db
    {
        public static readonly string Connection = new EntityConnectionStringBuilder(
            ConfigurationManager.ConnectionStrings["WeltaDexEntities"].ConnectionString).ProviderConnectionString;

        /// <summary>
        /// Recreates the database from the schema file that ships with the program.
        /// </summary>
        public static void Reset()
        {
            using (var connection = new MySqlConnection(Connection))
            {
                connection.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS WeltaDex", connection).ExecuteNonQuery();
                new MySqlScript(connection, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WeltaDex.sql"))).Execute();
            }
        }

        public static int Exec(string sql, params object[] values)
        {
            return Run(sql, values, command => command.ExecuteNonQuery());
        }

        public static object Scalar(string sql, params object[] values)
        {
            return Run(sql, values, command => command.ExecuteScalar());
        }

        /// <summary>
        /// Runs the statement with its values bound to @0, @1 and so on.
        /// </summary>
        private static T Run<T>(string sql, object[] values, Func<MySqlCommand, T> execute)
        {
            using (var connection = new MySqlConnection(Connection))
            {
                connection.Open();
                var command = new MySqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@" + i, values[i]);
                }
                return execute(command);
            }
        }
    }
}
