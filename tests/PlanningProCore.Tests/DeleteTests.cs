/*
 * Tests DeleteService on two tasks: listing the staff for a period, and marking the tasks in a
 * date range as deleted. Rows are seeded and read back with raw SQL through TestDatabase, after
 * each test empties its tables. A task counts as marked by a user when IDLastUser holds that
 * user's id.
 */
using PlanningProCore.Services;
using PlanningProLibrary.Contacts;
using System;
using System.Linq;
using Xunit;

namespace PlanningProCore.Tests
{
    public class DeleteTests
    {
        /// <summary>
        /// The period is all of March 2024, and its end is the last second of the 31st.
        /// </summary>
        private static readonly DateTime march1 = new DateTime(2024, 3, 1);
        private static readonly DateTime march31 = new DateTime(2024, 3, 31, 23, 59, 59);

        /// <summary>
        /// CDI 1 keeps a resource listed without any contract, and Ordre sets its place in the
        /// listing.
        /// </summary>
        private static void AddResource(long id, string nom, string vorName, string surNom, int cdi, int ordre)
        {
            TestDatabase.Execute("INSERT INTO Resource (ID, Nom, VorName, SurNom, CDI, Ordre) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                id, nom, vorName, surNom, cdi, ordre);
        }

        private static void AddContract(long idResource, string dateIn, string dateOut)
        {
            TestDatabase.Execute("INSERT INTO Res_Contract (IDResource, DateIn, DateOut) VALUES (@p0, @p1, @p2)", idResource, dateIn, dateOut);
        }

        [Fact]
        public void StaffForAPeriodAreCdiOrUnderAnOverlappingContractOptionallyOfOneTeam()
        {
            TestDatabase.Empty("Resource", "Res_Contract", "Res_Team", "Team");
            AddResource(1, "Durand", null, null, 1, 3);
            AddResource(2, "Petit", "Anne", "Bob", 0, 1);
            AddContract(2, "2024-03-10", "2024-04-20");
            AddContract(2, "2024-02-01", "2024-03-05");
            AddResource(3, "Leroy", "Jean", null, 0, 0);
            AddContract(3, "2024-01-01", "2024-02-15");
            AddResource(4, "Martin", "Paul", null, 0, 2);
            AddContract(4, "2024-02-01", "2024-05-01");
            AddResource(5, "Moreau", "Luc", null, 0, 4);
            AddContract(5, "2024-03-05", "2024-03-20");
            AddResource(6, "Roux", "Eva", null, 0, 5);
            AddContract(6, "2024-04-01", "2024-04-30");
            var service = new DeleteService();

            // An empty team name applies no team filter.
            var all = service.GetResources(march1, march31, "");
            // Resource 3's contract ends on 2024-02-15 and resource 6's starts on 2024-04-01, so
            // both fall outside March. Resource 1 is CDI with no contract. Resource 2 appears once
            // although both of its contracts touch March. The rest follow Ordre 1, 2, 3, 4.
            Assert.Equal(new long[] { 2, 4, 1, 5 }, all.Select(r => r.ID));
            // A set SurNom alone is the name, as Bob shows. Otherwise Nom and VorName are joined
            // by a space, so Durand's null VorName leaves a trailing space.
            Assert.Equal(new[] { "Bob", "Martin Paul", "Durand ", "Moreau Luc" }, all.Select(r => r.NameUser));

            // last_insert_rowid returns the new team's id as a long.
            long team = (long)TestDatabase.Execute("INSERT INTO Team (Name) VALUES (@p0); SELECT last_insert_rowid()", "Atelier");
            TestDatabase.Execute("INSERT INTO Res_Team (IDResource, IDTeam) VALUES (@p1, @p0), (@p2, @p0), (@p3, @p0)", team, 1, 3, 5);
            // The filter is written in capitals yet matches Atelier. Resource 3 is in the team but
            // out of the period, leaving 1 and 5.
            Assert.Equal(new long[] { 1, 5 }, service.GetResources(march1, march31, "ATELIER").Select(r => r.ID));
        }

        private static void AddTask(long id, long idUser, string datStart, string datEnd, object deleted, object idLastUser)
        {
            TestDatabase.Execute("INSERT INTO Task (ID, IDUser, datStart, datEnd, Deleted, IDLastUser) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                id, idUser, datStart, datEnd, deleted, idLastUser);
        }

        /// <summary>
        /// Returns, in ascending order, the ids of the tasks whose IDLastUser is uacId.
        /// group_concat gives NULL when none match, and the ?? turns that into an empty array.
        /// </summary>
        private static long[] MarkedBy(long uacId)
        {
            return ((string)TestDatabase.Execute("SELECT group_concat(ID) FROM (SELECT ID FROM Task WHERE IDLastUser = @p0 ORDER BY ID)", uacId) ?? "")
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToArray();
        }

        [Fact]
        public void ReadingTheEndOfAnOpenContractLeavesItOpen()
        {
            // With no DateOut, or an empty one, DateOutInternal reads as today, while DateOut
            // itself keeps its null or empty text.
            var open = new Res_Contract { DateIn = "2024-03-01" };
            var empty = new Res_Contract { DateIn = "2024-03-01", DateOut = "" };

            Assert.Equal(DateTime.Today, open.DateOutInternal.Date);
            Assert.Equal(DateTime.Today, empty.DateOutInternal.Date);
            Assert.Null(open.DateOut);
            Assert.Equal("", empty.DateOut);
        }

        [Fact]
        public void TasksInsideTheRangeAreMarkedDeletedForAllOneResourceOrOneTeam()
        {
            TestDatabase.Empty("Task", "Resource", "Res_Team");
            AddResource(1, "Durand", null, null, 1, 1);
            AddResource(2, "Petit", null, null, 1, 2);
            TestDatabase.Execute("INSERT INTO Res_Team (IDResource, IDTeam) VALUES (@p0, @p1)", 2, 5);
            AddTask(1, 1, "2024-03-05 08:00:00", "2024-03-05 17:00:00", null, null);
            AddTask(2, 2, "2024-03-10 08:00:00", "2024-03-11 17:00:00", 0, null);
            AddTask(3, 1, "2024-03-30 08:00:00", "2024-04-02 17:00:00", null, null);
            AddTask(4, 1, "2024-03-06 08:00:00", "2024-03-06 17:00:00", "2024-01-01", 9);
            AddTask(5, 3, "2024-03-12 08:00:00", "2024-03-12 17:00:00", null, null);
            AddTask(6, 2, "2024-02-27 08:00:00", "2024-03-01 17:00:00", null, null);
            var service = new DeleteService();

            // Team 5 holds only resource 2. Its task 2 lies inside March, and its Deleted of 0
            // still counts as not deleted, so it is marked. Its task 6 starts in February and is
            // left. The repeat call finds nothing and returns false.
            Assert.True(service.DeleteFromTeamID(77, march1, march31, 5));
            Assert.Equal(new long[] { 2 }, MarkedBy(77));
            Assert.False(service.DeleteFromTeamID(77, march1, march31, 5));

            // Resource 1 owns tasks 1, 3 and 4: task 3 runs into April and task 4 is already
            // deleted, so only task 1 is marked.
            Assert.True(service.DeleteFromResourceID(78, march1, march31, 1));
            Assert.Equal(new long[] { 1 }, MarkedBy(78));
            Assert.False(service.DeleteFromResourceID(78, march1, march31, 1));

            // Only tasks 3, 5 and 6 are still unmarked, and 3 and 6 cross the edges of the range.
            // That leaves task 5, whose user 3 has no Resource row.
            Assert.True(service.DeleteAll(79, march1, march31));
            Assert.Equal(new long[] { 5 }, MarkedBy(79));
            Assert.False(service.DeleteAll(79, march1, march31));

            // The earlier deletion of task 4 keeps its IDLastUser 9 and its Deleted text.
            Assert.Equal(new long[] { 4 }, MarkedBy(9));
            Assert.Equal("2024-01-01", TestDatabase.Execute("SELECT Deleted FROM Task WHERE ID = @p0", 4));
            Assert.Equal("3,6", TestDatabase.Execute("SELECT group_concat(ID) FROM (SELECT ID FROM Task WHERE Deleted IS NULL ORDER BY ID)"));
        }
    }
}
