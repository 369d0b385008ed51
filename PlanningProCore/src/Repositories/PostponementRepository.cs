/*
 * Shifts tasks in the Task table by a number of days, using SQLite's DATETIME with a modifier such
 * as "5 day" on both datStart and datEnd, so each task keeps its length. Four variants combine two
 * choices: all users or one user, and either no upper limit or a deadline on datStart. Every
 * variant moves only tasks starting on or after DateFrom and skips those flagged Deleted. Each
 * returns true when at least one row changed.
 */
using Apps72.Dev.Data;
using PlanningProCore.Services;
using PlanningProLibrary.Contracts;
using PlanningProLibrary.Models;

namespace PlanningProCore.Repositories
{
    public class PostponementRepository: ServiceBase
    {
        /// <summary>
        /// Moves every user's tasks from DateFrom onward, with no upper bound.
        /// </summary>
        public bool UpdateNoDeadLineAllUser(PostponeContract item)
        {
            using (DatabaseCommand command = dataService.GetDatabaseCommand())
            {
                command.CommandText = new SqlString(
                    $@" UPDATE [Task]
                                        SET [datStart] = DATETIME(datStart, @delta),            
                                            [datEnd] = DATETIME(datEnd, @delta)
                                      WHERE [datStart] >= @datLeft 
                                    AND NOT COALESCE(Task.Deleted, 0) ");
                // With NumberOfDays = 3 the modifier is "3 day". A negative count such as -2 gives
                // "-2 day", which moves tasks earlier.
                command.AddParameter("delta", $"{item.NumberOfDays} day");
                command.AddParameter("datLeft", item.DateFrom);
                return command.ExecuteNonQuery() != 0;
            }
        }
        /// <summary>
        /// Same shift as the all-user form, but limited to the tasks of IDUser.
        /// </summary>
        public bool UpdateNoDeadLine(PostponeContract item)
        {
            using (DatabaseCommand command = dataService.GetDatabaseCommand())
            {
                command.CommandText = new SqlString(
                    $@" UPDATE [Task]
                                        SET [datStart] = DATETIME(datStart, @delta),            
                                            [datEnd] = DATETIME(datEnd, @delta)
                                      WHERE [datStart] >= @datLeft 
                                        AND [IDUser] = @idUser 
                                    AND NOT COALESCE(Task.Deleted, 0) ");
                command.AddParameter("delta", $"{item.NumberOfDays} day");
                command.AddParameter("datLeft", item.DateFrom);
                command.AddParameter("idUser", item.IDUser);
                return command.ExecuteNonQuery() != 0;
            }
        }
        /// <summary>
        /// Applies to all users, but only to tasks whose start lies between DateFrom and
        /// DeadLineDate, both ends included. A task that starts inside the window still moves even
        /// if it ends after the deadline.
        /// </summary>
        public bool UpdateAllUser(PostponeContract item)
        {
            using (DatabaseCommand command = dataService.GetDatabaseCommand())
            {
                command.CommandText = new SqlString(
                    $@" UPDATE [Task]
                                        SET [datStart] = DATETIME(datStart, @delta),            
                                            [datEnd] = DATETIME(datEnd, @delta)
                                      WHERE [datStart] >= @datLeft 
                                        AND [datStart] <= @datLimit
                                    AND NOT COALESCE(Task.Deleted, 0) ");
                command.AddParameter("delta", $"{item.NumberOfDays} day");
                command.AddParameter("datLeft", item.DateFrom);
                command.AddParameter("idUser", item.IDUser);
                command.AddParameter("datLimit", item.DeadLineDate);
                return command.ExecuteNonQuery() != 0;
            }
        }
        /// <summary>
        /// The narrowest variant: one user, and only tasks whose start lies in the inclusive
        /// DateFrom to DeadLineDate window.
        /// </summary>
        public bool UpdateJustDeadLine(PostponeContract item)
        {
            using (DatabaseCommand command = dataService.GetDatabaseCommand())
            {
                command.CommandText = new SqlString(
                    $@" UPDATE [Task]
                                        SET [datStart] = DATETIME(datStart, @delta),            
                                            [datEnd] = DATETIME(datEnd, @delta)
                                      WHERE [datStart] >= @datLeft 
                                        AND [datStart] <= @datLimit
                                        AND [IDUser] = @idUser
                                    AND NOT COALESCE(Task.Deleted, 0) ");
                command.AddParameter("delta", $"{item.NumberOfDays} day");
                command.AddParameter("datLeft", item.DateFrom);
                command.AddParameter("idUser", item.IDUser);
                command.AddParameter("datLimit", item.DeadLineDate);
                return command.ExecuteNonQuery() != 0;
            }
        }

    }
}
