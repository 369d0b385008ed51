/*
 * Reads, updates, inserts and deletes rows of the table mapped to Memory through the data service
 * inherited from ServiceBase. Only the read checks that the connection is open; the write methods
 * take a command directly. An insert reads back the new key with SQLite's last_insert_rowid() and
 * returns a new object built from the input's values plus that ID.
 */
using Apps72.Dev.Data;
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Contracts;
using PlanningProLibrary.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;

namespace PlanningProCore.Repositories
{
    public class MemoryRepository : ServiceBase
    {
        /// <summary>
        /// Returns an empty list when the connection is not open; otherwise it returns every row,
        /// ascending by the date column.
        /// </summary>
        public IList<Memory> GetMemorys()
        {
            if (dataService.GetConnectionState == ConnectionState.Open)
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Memory>();
                using (DatabaseCommand command = dataService.GetDatabaseCommand())
                {
                    command.CommandText = new SqlString(
                    $@" SELECT * 
                                            FROM [{tableName}]
                                        ORDER BY date ");
                    return new List<Memory>(command.ExecuteTable<Memory>());
                }
            }
            else return new List<Memory>();
        }
        /// <summary>
        /// Returns true when a row with the item's ID was updated. An ID that matches no row gives
        /// false and raises no error.
        /// </summary>
        public bool UpdateMemory(Memory item)
        {
            using (DatabaseCommand command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Memory>();
                command.CommandText = new SqlString(
                $@" UPDATE [{tableName}]
                                         SET [date] = @Date,            
                                             [Caption] = @caption
                                       WHERE [ID] = @ID ");

                command.AddParameter("Date", item.Date);
                command.AddParameter("caption", item.Caption);
                command.AddParameter("ID", item.ID);
                return command.ExecuteNonQuery() != 0;
            }
        }
        /// <summary>
        /// Returns the stored item with its new ID, or null when the insert affected no rows.
        /// </summary>
        public Memory Add(Memory newMemory)
        {
            using (var command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Memory>();
                command.CommandText = new SqlString(
                $@" INSERT INTO [{tableName}]
                                                ( [Date],
                                                  [Caption],
                                                  [Color] ) 
                                         VALUES ( @date,
                                                  @Caption,
                                                  @Color )");
                command.AddParameter("date", newMemory.Date);
                command.AddParameter("Caption", newMemory.Caption);
                command.AddParameter("Color", newMemory.Color);


                if (command.ExecuteNonQuery() > 0)
                {
                    // The same command is reused so the follow-up query runs on the same
                    // connection, where last_insert_rowid() reports the row just inserted. SQLite
                    // returns that rowid as a 64-bit integer, which is why it is cast to long.
                    command.CommandText = " SELECT last_insert_rowid()";
                    long ID = (long)command.ExecuteScalar();
                    return new Memory { ID = ID, DateMemory = newMemory.DateMemory, Caption = newMemory.Caption, Color = newMemory.Color };
                }
            }
            return null;
        }
        /// <summary>
        /// True only when a row with that ID existed and was deleted.
        /// </summary>
        public bool Remove(long ID)
        {
            using (var command = dataService.GetDatabaseCommand())
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Memory>();
                command.CommandText = new SqlString(
                $@" DELETE FROM [{tableName}]
                                            WHERE [ID] = @ID");
                command.AddParameter("ID", ID);
                if (command.ExecuteNonQuery() > 0) return true;
            }
            return false;
        }
    }
}
