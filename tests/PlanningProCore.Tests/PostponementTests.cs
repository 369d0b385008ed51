/*
 * Tests four PostponementService methods that shift task start and end by NumberOfDays from a
 * PostponeContract. Postpone reseeds the same five tasks before each call, so every assert starts
 * from the same rows. It then reads all tasks back in ID order as one string.
 */
using PlanningProCore.Services;
using PlanningProLibrary.Contracts;
using System;
using Xunit;

namespace PlanningProCore.Tests
{
    public class PostponementTests
    {
        /// <summary>
        /// Seeds the same tasks, postpones them and returns each task's "ID:start/end", joined by
        /// " | ".
        /// </summary>
        private static string Postpone(Func<PostponementService, PostponeContract, bool> call, PostponeContract contract)
        {
            TestDatabase.Empty("Task");
            // Columns are ID, IDUser, start, end and Deleted. Task 1 starts before the 2024-03-04
            // from-date and task 5 is marked deleted, so neither moves below.
            object[][] tasks =
            {
                new object[] { 1, 1, "2024-03-01 08:00:00", "2024-03-01 17:00:00", null },
                new object[] { 2, 1, "2024-03-05 08:00:00", "2024-03-06 17:00:00", null },
                new object[] { 3, 2, "2024-03-05 09:00:00", "2024-03-05 12:00:00", 0 },
                new object[] { 4, 1, "2024-03-20 08:00:00", "2024-03-20 17:00:00", null },
                new object[] { 5, 1, "2024-03-06 08:00:00", "2024-03-06 17:00:00", 1 },
            };
            foreach (object[] task in tasks)
                TestDatabase.Execute("INSERT INTO Task (ID, IDUser, datStart, datEnd, Deleted) VALUES (@p0, @p1, @p2, @p3, @p4)", task);

            Assert.True(call(new PostponementService(), contract));
            return (string)TestDatabase.Execute("SELECT group_concat(Line, ' | ') FROM (SELECT ID || ':' || datStart || '/' || datEnd AS Line FROM Task ORDER BY ID)");
        }

        private const string Unmoved1 = "1:2024-03-01 08:00:00/2024-03-01 17:00:00";
        private const string Unmoved5 = "5:2024-03-06 08:00:00/2024-03-06 17:00:00";

        [Fact]
        public void TasksFromTheStartDateMoveByTheDaysForAllOrOneMemberUpToTheDeadline()
        {
            var from = new DateTime(2024, 3, 4);
            var deadline = new DateTime(2024, 3, 10);

            // All users, plus 3 days: tasks 2, 3 and 4 move, and task 3 moves although its Deleted
            // is 0.
            Assert.Equal(string.Join(" | ", Unmoved1, "2:2024-03-08 08:00:00/2024-03-09 17:00:00", "3:2024-03-08 09:00:00/2024-03-08 12:00:00", "4:2024-03-23 08:00:00/2024-03-23 17:00:00", Unmoved5),
                Postpone((s, c) => s.UpdateNoDeadLineAllUser(c), new PostponeContract { NumberOfDays = 3, DateFrom = from, AllUser = true }));

            // User 1 only, minus 2 days: task 3 of user 2 stays, and task 2 goes back to 03-03,
            // before the from-date itself.
            Assert.Equal(string.Join(" | ", Unmoved1, "2:2024-03-03 08:00:00/2024-03-04 17:00:00", "3:2024-03-05 09:00:00/2024-03-05 12:00:00", "4:2024-03-18 08:00:00/2024-03-18 17:00:00", Unmoved5),
                Postpone((s, c) => s.UpdateNoDeadLine(c), new PostponeContract { NumberOfDays = -2, DateFrom = from, IDUser = 1 }));

            // With a deadline of 03-10, tasks 2 and 3, which start before it, shift one day, while
            // task 4 on 03-20 stays.
            Assert.Equal(string.Join(" | ", Unmoved1, "2:2024-03-06 08:00:00/2024-03-07 17:00:00", "3:2024-03-06 09:00:00/2024-03-06 12:00:00", "4:2024-03-20 08:00:00/2024-03-20 17:00:00", Unmoved5),
                Postpone((s, c) => s.UpdateAllUser(c), new PostponeContract { NumberOfDays = 1, DateFrom = from, DeadLineDate = deadline, AllUser = true }));

            // The deadline and user 1 together leave task 2 as the only one moved.
            Assert.Equal(string.Join(" | ", Unmoved1, "2:2024-03-06 08:00:00/2024-03-07 17:00:00", "3:2024-03-05 09:00:00/2024-03-05 12:00:00", "4:2024-03-20 08:00:00/2024-03-20 17:00:00", Unmoved5),
                Postpone((s, c) => s.UpdateJustDeadLine(c), new PostponeContract { NumberOfDays = 1, DateFrom = from, DeadLineDate = deadline, IDUser = 1 }));
        }
    }
}
