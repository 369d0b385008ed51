// Stand-in for the outside package Apps72.Dev.Data (not served by any registry here): only the
// members this project calls, handing the work to the ADO.NET provider of the given connection.
using Apps72.Dev.Data.DbMarshal;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Apps72.Dev.Data
{
    /// <summary>
    /// A command on an open connection, with its text and named parameters.
    /// </summary>
    public class DatabaseCommand : IDisposable
    {
        private readonly DbCommand command;

        public DatabaseCommand(DbConnection connection)
        {
            command = connection.CreateCommand();
        }

        public SqlString CommandText { get; set; }

        /// <summary>
        /// Binds a value to a name given with or without "@"; null binds as NULL.
        /// </summary>
        public void AddParameter(string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Reads every row into a new T, each column into the property of the same name.
        /// </summary>
        public IEnumerable<T> ExecuteTable<T>() where T : new()
        {
            var rows = new List<T>();
            using (DbDataReader reader = Prepare().ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(DataRowMapper.ToObject<T>(reader));
                }
            }
            return rows;
        }

        public int ExecuteNonQuery()
        {
            return Prepare().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return Prepare().ExecuteScalar();
        }

        /// <summary>
        /// Empties the command text and the parameters.
        /// </summary>
        public void Clear()
        {
            CommandText = null;
            command.Parameters.Clear();
        }

        public void Dispose()
        {
            command.Dispose();
        }

        private DbCommand Prepare()
        {
            command.CommandText = CommandText?.Value;
            return command;
        }
    }
}
