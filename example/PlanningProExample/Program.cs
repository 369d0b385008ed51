/*
 * Command-line host that takes a database path and an optional team name and returns 1 without the
 * path, 0 otherwise. When the file is absent it creates the database from Data/schema.sql next to
 * the executable. It then fills AppData before any service is built, adds the team if one is given
 * and prints every team.
 */
using Microsoft.Data.Sqlite;
using PlanningProCore;
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System;
using System.IO;

namespace PlanningProExample
{
    /// <summary>
    /// Does the host program's part: sets AppData, loads the texts, adds the given team and
    /// prints every team.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PlanningProExample.exe <database file> [team name]");
                return 1;
            }
            string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Only a missing file gets the schema; an existing file is used as it is, even an
            // empty one.
            if (!File.Exists(args[0]))
            {
                // A new database is made from the shipped schema.
                using (var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = args[0] }.ToString()))
                {
                    connection.Open();
                    SqliteCommand command = connection.CreateCommand();
                    command.CommandText = File.ReadAllText(Path.Combine(baseDirectory, "Data", "schema.sql"));
                    command.ExecuteNonQuery();
                }
            }

            AppData.DataPath = args[0];
            AppData.MessagesPath = Path.Combine(baseDirectory, "Locale", "francais.xml");
            // MessagesPath has to be set before GetMessages, which loads the texts from that file.
            AppData.MessagesList = new MessageService().GetMessages();
            Console.WriteLine($"{AppData.MessagesList.Count} texts loaded");

            var teamService = new TeamService();
            // An empty second argument adds nothing, and the listing still runs.
            if (args.Length > 1 && !string.IsNullOrEmpty(args[1]))
            {
                teamService.AddTeam(args[1]);
            }
            foreach (Team team in teamService.GetTeams())
            {
                Console.WriteLine($"{team.ID}\t{team.Name}");
            }
            return 0;
        }
    }
}
