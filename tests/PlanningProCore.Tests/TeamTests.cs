/*
 * Takes TeamService through add, list by name, rename and remove, including the Res_Team links, on
 * emptied tables.
 */
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System.Linq;
using Xunit;

namespace PlanningProCore.Tests
{
    public class TeamTests
    {
        [Fact]
        public void TeamsAreAddedListedByNameRenamedAndRemovedWithTheirLinks()
        {
            TestDatabase.Empty("Team", "Res_Team");
            var service = new TeamService();

            Team beta = service.AddTeam("beta");
            Team alpha = service.AddTeam("Alpha");
            Assert.Equal(new[] { "Alpha", "beta" }, service.GetTeams().Select(t => t.Name));
            // GetTeams can be indexed, and its first entry is Alpha although Alpha was added
            // second.
            Assert.Equal(alpha.ID, service.GetTeams()[0].ID);

            Assert.True(service.SetTeam(new Team { ID = beta.ID, Name = "Gamma" }));
            Assert.Equal("Gamma", service.GetTeams().Single(t => t.ID == beta.ID).Name);

            TestDatabase.Execute("INSERT INTO Res_Team (IDResource, IDTeam) VALUES (@p0, @p1), (@p0, @p2)", 7, alpha.ID, beta.ID);
            // Only the removed team's Res_Team links go; the other team's link stays, and a second
            // removal returns false.
            Assert.True(service.RemoveTeam(alpha.ID));
            Assert.Equal(new[] { beta.ID }, service.GetTeams().Select(t => t.ID));
            Assert.Equal(1L, TestDatabase.Execute("SELECT COUNT(*) FROM Res_Team WHERE IDTeam = @p0", beta.ID));
            Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM Res_Team WHERE IDTeam = @p0", alpha.ID));
            Assert.False(service.RemoveTeam(alpha.ID));
        }
    }
}
