using Microsoft.Data.Sqlite;
using PlanningProCore;
using System;
using System.IO;
using Xunit;

// The services share one static connection: the tests run one at a time on one file.
[assembly: Xunit.v3.Parallelization(Mode = Xunit.Sdk.ParallelMode.None)]

namespace PlanningProCore.Tests
{
    /// <summary>
    /// A temporary database made from the shipped schema, set as AppData.DataPath before any
    /// service is built.
    /// </summary>
    internal static class TestDatabase
    {
        private static readonly string file = Path.Combine(Path.GetTempPath(), $"PlanningProCore.Tests-{Guid.NewGuid()}.db");

        static TestDatabase()
        {
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "schema.sql")));
            AppData.DataPath = file;
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(file);
        }

        /// <summary>
        /// Empties the tables, so that a test reads only its own rows.
        /// </summary>
        public static void Empty(params string[] tables)
        {
            foreach (string table in tables)
                Execute($"DELETE FROM [{table}]");
        }

        /// <summary>
        /// Runs sql on a connection of its own, with values bound to @p0, @p1...
        /// </summary>
        public static object Execute(string sql, params object[] values)
        {
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                return command.ExecuteScalar();
            }
        }
    }
}
