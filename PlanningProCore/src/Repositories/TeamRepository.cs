/*
 * Maintains the table mapped to Team: it lists rows sorted by name without regard to case,
 * renames, adds and deletes by ID. Only the listing checks that the connection is open. An add
 * reads back the key with last_insert_rowid() on the same command. Removing a team also clears its
 * membership rows in Res_Team and sets AppData.DataReturn to "1".
 */
using Apps72.Dev.Data;
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System.Collections.Generic;
using System.Data;

namespace PlanningProCore.Repositories
{
    public class TeamRepository: ServiceBase
    {
        /// <summary>
        /// Returns an empty list when the connection is not open; otherwise it returns all teams
        /// ordered by Name using SQLite's ASCII-only NOCASE collation.
        /// </summary>
        public IList<Team> GetTeams()
        {
            if (dataService.GetConnectionState == ConnectionState.Open)
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Team>();
                using (DatabaseCommand command = dataService.GetDatabaseCommand())
                {
                    command.CommandText = new SqlString(
                    $@" SELECT * 
                                            FROM [{tableName}]
                                        ORDER BY Name
                                        COLLATE NOCASE");
                    return new List<Team>(command.ExecuteTable<Team>());
                }
            }
            else return new List<Team>();
        }
        /// <summary>
        /// True when a row with the team's ID was updated. A missing ID gives false.
        /// </summary>
        public bool SetTeam(Team updatedTeam)
        {
            using (DatabaseCommand command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Team>();
                command.CommandText = new SqlString(
                $@" UPDATE [{tableName}]
                                         SET [Name] = @Name
                                       WHERE [ID] = @ID ");

                command.AddParameter("Name", updatedTeam.Name);
                command.AddParameter("ID", updatedTeam.ID);
                return command.ExecuteNonQuery() != 0;
            }
        }
        /// <summary>
        /// Returns the new Team with its generated ID, or null when the insert affected no rows.
        /// </summary>
        public Team AddTeam(string newName)
        {
            using (var command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Team>();
                command.CommandText = new SqlString(
                $@" INSERT INTO [{tableName}]
                                                    ( [Name] ) 
                                            VALUES (@name)");
                command.AddParameter("name", newName);

                if (command.ExecuteNonQuery() > 0)
                {
                    command.CommandText = " SELECT last_insert_rowid()";
                    long ID = (long)command.ExecuteScalar();
                    return new Team { ID = ID, Name = newName };
                }
            }
            return null;
        }
        /// <summary>
        /// Deletes the team first and cleans up Res_Team rows only if that succeeded. An unknown ID
        /// returns false and leaves memberships as they are.
        /// </summary>
        public bool RemoveTeam(long ID)
        {
            using (var command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Team>();
                command.CommandText = new SqlString(
                $@" DELETE FROM [{tableName}]
                                               WHERE [ID] = @ID");
                command.AddParameter("ID", ID);
                if (command.ExecuteNonQuery() > 0)
                {
                    command.Clear();
                    AppData.DataReturn = "1";
                    command.CommandText = new SqlString(
                        $@" DELETE FROM [Res_Team]
                                               WHERE [IDTeam] = @ID");
                    command.AddParameter("ID", ID);
                    // Any number of membership rows, including none, may be removed here. The
                    // method still returns true.
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            return false;
        }
    }
}
