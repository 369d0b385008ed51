/*
 * Lists the resources that can be chosen for a date range, optionally limited to one team, and
 * soft-deletes Task rows in a range. A soft delete writes today's date into Task.deleted and
 * stores the acting user in IDLastUser. The two read methods return an empty list when the static
 * connection is not open; the three delete methods run their UPDATE without that check. Every
 * update skips rows whose Deleted column is already set, so calling one twice changes nothing the
 * second time and returns false.
 */
using Apps72.Dev.Data.DbMarshal;

using PlanningProCore.Helpers;
using PlanningProCore.Services;

using PlanningProLibrary.Models;

using System;
using System.Collections.Generic;
using System.Data;

namespace PlanningProCore.Repositories
{
    public class DeleteRepository : ServiceBase
    {
        #region BASIC SERVICES

        /// <summary>
        /// A resource is kept when CDI = 1, or when one of its contracts overlaps the range. With a
        /// contract from day 10 to day 20, the ranges 5–12, 12–15, 18–25 and 5–25 match the four OR
        /// cases in order, and the range 1–8 matches none of them. A resource with no contract row
        /// gets null DateIn and DateOut from the LEFT JOIN, so it passes only through CDI = 1.
        /// </summary>
        public IList<DeleteReponse> GetResources(DateTime dateFrom, DateTime dateTo)
        {
            if(dataService.GetConnectionState == ConnectionState.Open)
            {
                string nameTableResource = TableNameHelper.GetTableNameFromTableAttribute<Resource>();

                using (var dbcmd = dataService.GetDatabaseCommand())
                {
                    // The display name is SurNom when it is not null; otherwise it is Nom, a space
                    // and VorName, with a null VorName replaced by ''. GROUP BY on ID merges the
                    // duplicate rows that the join produces for a resource with several contracts,
                    // and Ordre sets the output order.
                    dbcmd.CommandText = $@"SELECT [{nameTableResource}].ID, 
                                                IFNULL([{nameTableResource}].SurNom, [{nameTableResource}].Nom || ' ' || IFNULL([{nameTableResource}].VorName,'')) AS NameUser 
                                           FROM [{nameTableResource}] 
                                      LEFT JOIN [Res_Contract] ON [{nameTableResource}] .ID = [Res_Contract].IDResource 
                                          WHERE [{nameTableResource}].CDI = 1 
                                             OR ( 
                                                JULIANDAY(@dateFrom) < JULIANDAY(DateIn)  
                                                AND 
                                                DATE(@dateTo) BETWEEN DateIn AND DateOut 
                                                ) 
                                             OR ( 
                                                JULIANDAY(@dateFrom) >= JULIANDAY(DateIn)
                                                AND 
                                                JULIANDAY(@dateTo)<=JULIANDAY(DateOut)
                                                )
                                             OR ( 
                                                DATE(@dateFrom) BETWEEN DateIn AND DateOut
                                                AND
                                                JULIANDAY(@dateTo) > JULIANDAY(DateOut)
                                                )
                                             OR ( 
                                                JULIANDAY(@dateFrom) < JULIANDAY(DateIn)
                                                AND
                                                JULIANDAY(@dateTo) > JULIANDAY(DateOut) 
                                                )
                                       GROUP BY [{nameTableResource}].ID ORDER BY Ordre";

                    dbcmd.AddParameter("@dateFrom", dateFrom);
                    dbcmd.AddParameter("@dateTo", dateTo);

                    // ExecuteTable fills DeleteReponse objects from the ID and NameUser columns of
                    // the result.
                    return new List<DeleteReponse>(dbcmd.ExecuteTable<DeleteReponse>());
                }
            }
            else
            {
                return new List<DeleteReponse>();
            }
        }

        /// <summary>
        /// Uses the same contract test as the other overload, plus a team condition. The resource
        /// must be linked through Res_Team to a Team whose Name equals teamAllowed, compared
        /// without case through COLLATE NOCASE. The outer parentheses make the team test apply to
        /// every OR branch, including CDI = 1.
        /// </summary>
        public IList<DeleteReponse> GetResources(DateTime dateFrom, DateTime dateTo, string teamAllowed)
        {
            if (dataService.GetConnectionState == ConnectionState.Open)
            {
                string nameTableResource = TableNameHelper.GetTableNameFromTableAttribute<Resource>();

                using (var dbcmd = dataService.GetDatabaseCommand())
                {
                    dbcmd.CommandText = $@"SELECT [{nameTableResource}].ID, 
                                                IFNULL([{nameTableResource}].SurNom, [{nameTableResource}].Nom || ' ' || IFNULL([{nameTableResource}].VorName,'')) AS NameUser 
                                           FROM [{nameTableResource}] 
                                      LEFT JOIN [Res_Contract] ON [{nameTableResource}].ID = [Res_Contract].IDResource 
                                      LEFT JOIN [Res_Team] AS [RT] ON resource.ID = [RT].IDResource 
								      LEFT JOIN [Team] AS [T] ON [RT].IDTeam = [T].ID
                                          WHERE [T].Name = @teamAllowed COLLATE NOCASE
                                            AND (
                                                [{nameTableResource}] .CDI = 1 
                                             OR ( 
                                                JULIANDAY(@dateFrom) < JULIANDAY(DateIn)  
                                                AND 
                                                DATE(@dateTo) BETWEEN DateIn AND DateOut 
                                                ) 
                                             OR ( 
                                                JULIANDAY(@dateFrom) >= JULIANDAY(DateIn)
                                                AND 
                                                JULIANDAY(@dateTo)<=JULIANDAY(DateOut)
                                                )
                                             OR ( 
                                                DATE(@dateFrom) BETWEEN DateIn AND DateOut
                                                AND
                                                JULIANDAY(@dateTo) > JULIANDAY(DateOut)
                                                )
                                             OR ( 
                                                JULIANDAY(@dateFrom) < JULIANDAY(DateIn)
                                                AND
                                                JULIANDAY(@dateTo) > JULIANDAY(DateOut) 
                                                )
                                                )
                                       GROUP BY [{nameTableResource}].ID ORDER BY Ordre";

                    dbcmd.AddParameter("@dateFrom", dateFrom);
                    dbcmd.AddParameter("@dateTo", dateTo);
                    // The team name is sent as a parameter, so it is never written into the SQL
                    // text.
                    dbcmd.AddParameter("@teamAllowed", teamAllowed);

                    return new List<DeleteReponse>(dbcmd.ExecuteTable<DeleteReponse>());
                }
            }
            else
            {
                return new List<DeleteReponse>();
            }
        }

        /// <summary>
        /// Marks every task that is not yet deleted and lies entirely inside the range (datStart
        /// &gt;= dateFrom and datEnd &lt;= dateTo); tasks that only partly overlap the range are
        /// left alone. Returns true when at least one row changed.
        /// </summary>
        public bool DeleteAll(long UACId, DateTime dateFrom, DateTime dateTo)
        {
            using (var dbcmd = dataService.GetDatabaseCommand())
            {
                // COALESCE treats a null Deleted as 0, so tasks that were never deleted are
                // included; Date('now') is SQLite's current date.
                dbcmd.CommandText = $@" UPDATE [Task] 
                                         SET deleted = Date('now'), 
                                             IDLastUser = @IDLastUser 
                                       WHERE datStart >= @dateFrom 
                                         AND datEnd <= @dateTo 
                                         AND NOT COALESCE(Task.Deleted, 0) ";

                dbcmd.AddParameter("IDLastUser", UACId);
                dbcmd.AddParameter("dateFrom", dateFrom);
                dbcmd.AddParameter("dateTo", dateTo);

                return dbcmd.ExecuteNonQuery() != 0;
            }
        }

        /// <summary>
        /// Same range and not-yet-deleted rules as DeleteAll, limited to tasks whose IDUser is
        /// resourceID.
        /// </summary>
        public bool DeleteFromResourceID(long UACId, DateTime dateFrom, DateTime dateTo, long resourceID)
        {
            using (var dbcmd = dataService.GetDatabaseCommand())
            {
                dbcmd.CommandText = $@" UPDATE [Task] 
                                         SET deleted = Date('now'), 
                                             IDLastUser = @IDLastUser 
                                       WHERE datStart >= @dateFrom 
                                         AND datEnd <= @dateTo 
                                         AND IDUser = @resourceID
                                         AND NOT COALESCE(Task.Deleted, 0) ";

                dbcmd.AddParameter("IDLastUser", UACId);
                dbcmd.AddParameter("dateFrom", dateFrom);
                dbcmd.AddParameter("dateTo", dateTo);
                dbcmd.AddParameter("resourceID", resourceID);

                return dbcmd.ExecuteNonQuery() != 0;
            }
        }

        /// <summary>
        /// A task is marked when the correlated EXISTS finds its IDUser in Resource with a Res_Team
        /// link to teamID and the task's own dates fall inside the range. A resource that belongs
        /// to several teams qualifies when any one of its links is teamID. The date tests sit
        /// inside the subquery, but they refer to the outer task's columns.
        /// </summary>
        public bool DeleteFromTeamID(long UACId, DateTime dateFrom, DateTime dateTo, long teamID)
        {
            using (var dbcmd = dataService.GetDatabaseCommand())
            {
                dbcmd.CommandText = $@" UPDATE [Task] AS [T]
                                         SET deleted = Date('now'),
                                             IDLastUser = @IDLastUser 
                                       WHERE NOT COALESCE([T].Deleted, 0) 
                                         AND EXISTS 
                                             ( 
                                             SELECT [T].ID
                                               FROM Resource 
                                          LEFT JOIN Res_Team AS [RT]
                                                 ON [RT].IDResource = [T].IDUser
                                              WHERE [T].IDUser = Resource.ID 
                                                AND datStart >= @dateFrom 
                                                AND datEnd <= @dateTo 
                                                AND [RT].IDteam = @teamID 
                                              ) ";

                dbcmd.AddParameter("IDLastUser", UACId);
                dbcmd.AddParameter("dateFrom", dateFrom);
                dbcmd.AddParameter("dateTo", dateTo);
                dbcmd.AddParameter("teamID", teamID);

                return dbcmd.ExecuteNonQuery() != 0;
            }
        }
        #endregion
    }
}
