/*
 * Holds one SQLite connection to the file named by AppData.DataPath and builds commands on it.
 * Connection() must run first: until then the field is null, GetConnectionState reports Closed and
 * GetDatabaseCommand has nothing to create a command from.
 */
using Apps72.Dev.Data;
using Microsoft.Data.Sqlite;
using System;
using System.Data;

namespace PlanningProCore.Services
{
    /// <summary>
    /// The connection to the SQLite file at AppData.DataPath.
    /// </summary>
    public class DataService : IDisposable
    {
        private SqliteConnection connection;

        public void Connection()
        {
            // DataPath is read here, when Connection() is called, so the host has to set it
            // beforehand.
            connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = AppData.DataPath }.ToString());
            connection.Open();
        }

        public ConnectionState GetConnectionState
        {
            get { return connection == null ? ConnectionState.Closed : connection.State; }
        }

        public DatabaseCommand GetDatabaseCommand()
        {
            return new DatabaseCommand(connection);
        }

        public void Dispose()
        {
            connection?.Dispose();
        }
    }
}
