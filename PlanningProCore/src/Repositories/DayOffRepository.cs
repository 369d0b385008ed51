/*
 * Reads and writes day-off rows through the static dataService connection inherited from
 * ServiceBase, and looks up the table name from DayOff's table attribute on every call. GetDayOffs
 * returns rows sorted by date, or an empty list when the connection is not open. The update, add
 * and remove methods do not check the connection state; they run their command directly. Add
 * inserts a row, then reads last_insert_rowid() on the same command to build the item it returns.
 */
using Apps72.Dev.Data.DbMarshal;

using PlanningProCore.Services;
using PlanningProCore.Helpers;

using PlanningProLibrary.Models;

using System.Collections.Generic;
using System.Data;

namespace PlanningProCore.Repositories
{
    public class DayOffRepository : ServiceBase
    {
        #region BASIC SERVICES

        public IList<DayOff> GetDayOffs()
        {
            // Any connection state other than Open gives an empty list instead of an error, so a
            // caller cannot tell "no rows" from "no connection".
            if (dataService.GetConnectionState == System.Data.ConnectionState.Open)
            {
                // The table name is placed into the SQL text inside brackets, while every row
                // value in this class is sent as a parameter.
                string tableName = TableNameHelper.GetTableNameFromTableAttribute<DayOff>();

                using (var dbcmd = dataService.GetDatabaseCommand())
                {
                    dbcmd.CommandText = @" SELECT * 
                                            FROM [" + tableName + @"]
                                        ORDER BY date ";

                    // ExecuteTable maps each result row to a DayOff, and the result is copied into
                    // a new List for the caller.
                    return new List<DayOff>(dbcmd.ExecuteTable<DayOff>());
                }
            }
            else
            {
                return new List<DayOff>();
            }
        }

        public bool UpdateDayOff(DayOff item)
        {
            using (var dbcmd = dataService.GetDatabaseCommand())
            {
                string tableName = TableNameHelper.GetTableNameFromTableAttribute<DayOff>();

                // Only the date and Caption columns are written here; Color keeps its stored
                // value.
                dbcmd.CommandText = $@" UPDATE [{tableName}]
                                         SET [date] = @Date,            
                                             [Caption] = @caption
                                       WHERE [ID] = @ID ";

                dbcmd.AddParameter("Date", item.date);
                dbcmd.AddParameter("caption", item.Caption);
                dbcmd.AddParameter("ID", item.ID);

                // Returns true when the WHERE clause matched at least one row with this ID, and
                // false when none matched.
                return dbcmd.ExecuteNonQuery() != 0;
            }
        }

        public DayOff Add(DayOff newDayOff)
        {
            using (var dbcmd = dataService.GetDatabaseCommand())
            {
                string tableName = TableNameHelper.GetTableNameFromTableAttribute<DayOff>();

                dbcmd.CommandText = $@" INSERT INTO [{tableName}]
                                                ( [date],
                                                  [Caption],
                                                  [Color] ) 
                                         VALUES ( @date,
                                                  @Caption,
                                                  @Color )";

                dbcmd.AddParameter("date", newDayOff.date);
                dbcmd.AddParameter("Caption", newDayOff.Caption);
                dbcmd.AddParameter("Color", newDayOff.Color);

                // The new ID is read only when the insert reports an affected row; otherwise
                // control falls through to the null return.
                if (dbcmd.ExecuteNonQuery() > 0)
                {
                    // The same command object is reused so last_insert_rowid() runs on the same
                    // connection straight after the insert; the parameters added above stay on the
                    // command, but this query does not use them.
                    dbcmd.CommandText = $" SELECT last_insert_rowid()";
                    // The cast expects the scalar to come back as a boxed long; any other runtime
                    // type throws InvalidCastException.
                    long newID = (long)dbcmd.ExecuteScalar();

                    // The caller's object is not changed, so callers must use this returned
                    // instance to get the new ID.
                    return new DayOff()
                    {
                        ID = newID,
                        DateDayOff = newDayOff.DateDayOff,
                        Caption = newDayOff.Caption,
                        Color = newDayOff.Color
                    };
                }
            }

            // Null means the insert reported zero affected rows.
            return null;
        }

        public bool Remove(long ID)
        {
            using (var dbcmd = dataService.GetDatabaseCommand())
            {
                string tableName = TableNameHelper.GetTableNameFromTableAttribute<DayOff>();

                dbcmd.CommandText = $@" DELETE FROM [{tableName}]
                                               WHERE [ID] = @ID";

                dbcmd.AddParameter("ID", ID);

                // True only when a row with this ID existed and was deleted.
                if (dbcmd.ExecuteNonQuery() > 0)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
