/*
 * Puts DayOffService and MemoryService through the same cycle: add two rows, update one, list,
 * then remove one twice. Each test empties its table first, so the ids and order it sees come only
 * from its own rows.
 */
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System;
using System.Linq;
using Xunit;

namespace PlanningProCore.Tests
{
    /// <summary>
    /// Days off and memos: dated captions with a colour.
    /// </summary>
    public class DatedNoteTests
    {
        [Fact]
        public void DaysOffAreAddedUpdatedListedByDateAndRemoved()
        {
            TestDatabase.Empty("DayOff");
            var service = new DayOffService();

            DayOff christmas = service.Add(new DayOff { DateDayOff = new DateTime(2024, 12, 25), Caption = "Noel", Color = 255 });
            Assert.True(christmas.ID > 0);
            // The added object comes back with its new ID and a yyyy-MM-dd date text, here
            // 2024-12-25 from DateDayOff.
            Assert.Equal(("2024-12-25", "Noel", 255L), (christmas.date, christmas.Caption, christmas.Color));
            DayOff labour = service.Add(new DayOff { DateDayOff = new DateTime(2024, 5, 1), Caption = "Travail", Color = 16 });

            // The update's colour 1 is not kept: the list below still shows 16, while date and
            // caption do change.
            Assert.True(service.UpdateDayOff(new DayOff { ID = labour.ID, DateDayOff = new DateTime(2025, 5, 1), Caption = "Fete", Color = 1 }));
            DayOff[] list = service.GetDayOffs().ToArray();
            // Listing is by date: labour, moved to 2025-05-01, now follows christmas on
            // 2024-12-25, where its old 2024-05-01 would have put it first.
            Assert.Equal(new[] { christmas.ID, labour.ID }, list.Select(d => d.ID));
            Assert.Equal((new DateTime(2025, 5, 1), "Fete", 16L), (list[1].DateDayOff, list[1].Caption, list[1].Color));

            Assert.True(service.Remove(christmas.ID));
            // A second Remove of the same ID finds no row and returns false.
            Assert.False(service.Remove(christmas.ID));
            Assert.Equal(new[] { labour.ID }, service.GetDayOffs().Select(d => d.ID));
        }

        [Fact]
        public void MemosAreAddedUpdatedListedByDateAndRemoved()
        {
            TestDatabase.Empty("Memory");
            var service = new MemoryService();

            Memory call = service.Add(new Memory { DateMemory = new DateTime(2024, 12, 2), Caption = "Appeler", Color = 255 });
            Assert.True(call.ID > 0);
            // Memory exposes the same date text as Date, where DayOff names it date.
            Assert.Equal(("2024-12-02", "Appeler", 255L), (call.Date, call.Caption, call.Color));
            Memory order = service.Add(new Memory { DateMemory = new DateTime(2024, 11, 1), Caption = "Commander", Color = 16 });

            Assert.True(service.Update(new Memory { ID = order.ID, DateMemory = new DateTime(2025, 1, 3), Caption = "Livrer", Color = 1 }));
            Memory[] list = service.GetMemorys().ToArray();
            Assert.Equal(new[] { call.ID, order.ID }, list.Select(m => m.ID));
            Assert.Equal((new DateTime(2025, 1, 3), "Livrer", 16L), (list[1].DateMemory, list[1].Caption, list[1].Color));

            Assert.True(service.Remove(call.ID));
            Assert.False(service.Remove(call.ID));
            Assert.Equal(new[] { order.ID }, service.GetMemorys().Select(m => m.ID));
        }
    }
}
