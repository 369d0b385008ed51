/*
 * Maintains the table mapped to Qualification: it lists rows sorted by name, renames, adds and
 * deletes by ID. Listing checks that the connection is open and returns an empty list otherwise;
 * the other methods take a command from the inherited data service directly. Deleting a
 * qualification also removes its link rows in Res_Qualif and sets AppData.DataReturn to "1".
 */
using Apps72.Dev.Data;
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System.Collections.Generic;
using System.Data;

namespace PlanningProCore.Repositories
{
    public class QualificationRepository : ServiceBase
    {
        /// <summary>
        /// COLLATE NOCASE ignores ASCII letter case, so "alpha" sorts before "Beta" instead of
        /// after every uppercase name.
        /// </summary>
        public IList<Qualification> GetQualifications()
        {
            if (dataService.GetConnectionState == ConnectionState.Open)
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Qualification>();
                using (DatabaseCommand command = dataService.GetDatabaseCommand())
                {
                    command.CommandText = new SqlString(
                    $@" SELECT * 
                                            FROM [{tableName}]
                                        ORDER BY Name
                                        COLLATE NOCASE");
                    return new List<Qualification>(command.ExecuteTable<Qualification>());
                }
            }
            else return new List<Qualification>();
        }
        /// <summary>
        /// True when a row with the given ID was renamed. The Name is stored exactly as passed.
        /// </summary>
        public bool SetQualification(Qualification updatedQualification)
        {
            using (DatabaseCommand command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Qualification>();
                command.CommandText = new SqlString(
                $@" UPDATE [{tableName}]
                                             SET [Name] = @Name
                                           WHERE [ID] = @ID ");

                command.AddParameter("Name", updatedQualification.Name);
                command.AddParameter("ID", updatedQualification.ID);
                return command.ExecuteNonQuery() != 0;
            }
        }
        /// <summary>
        /// Returns a new Qualification carrying the ID read with last_insert_rowid() on the same
        /// command, or null when nothing was inserted.
        /// </summary>
        public Qualification AddQualification(string newName)
        {
            using (var command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Qualification>();
                command.CommandText = new SqlString(
                $@" INSERT INTO [{tableName}]
                                                        ( [Name] ) 
                                                VALUES (@name)");
                command.AddParameter("name", newName);

                if (command.ExecuteNonQuery() > 0)
                {
                    command.CommandText = " SELECT last_insert_rowid()";
                    long ID = (long)command.ExecuteScalar();
                    return new Qualification { ID = ID, Name = newName };
                }
            }
            return null;
        }
        public bool RemoveQualification(long ID)
        {
            using (var command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Qualification>();
                command.CommandText = new SqlString(
                $@" DELETE FROM [{tableName}]
                                            WHERE [ID] = @ID");
                command.AddParameter("ID", ID);
                // Link rows are touched only after the qualification row itself was deleted. An
                // unknown ID therefore leaves Res_Qualif unchanged and returns false.
                if (command.ExecuteNonQuery() > 0)
                {
                    command.Clear();
                    // The flag is set as soon as the main row is gone, before the link cleanup
                    // runs.
                    AppData.DataReturn = "1";
                    command.CommandText = new SqlString(
                        $@" DELETE FROM [Res_Qualif]
                                               WHERE [IDQualification] = @ID");
                    command.AddParameter("ID", ID);
                    // The result of the link deletion is not checked: true is returned whether or
                    // not any links existed.
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            return false;
        }
    }
}
