/*
 * Takes QualificationService through add, list, rename and remove on emptied Qualification and
 * Res_Qualif tables.
 */
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System.Linq;
using Xunit;

namespace PlanningProCore.Tests
{
    public class QualificationTests
    {
        [Fact]
        public void QualificationsAreAddedListedByNameRenamedAndRemovedWithTheirLinks()
        {
            TestDatabase.Empty("Qualification", "Res_Qualif");
            var service = new QualificationService();

            Qualification weld = service.AddQualification("welding");
            Qualification drive = service.AddQualification("Driving");
            // Listing is by name, so Driving comes before welding although it was added later.
            Assert.Equal(new[] { drive.ID, weld.ID }, service.GetQualifications().Select(q => q.ID));

            Assert.True(service.SetQualification(new Qualification { ID = weld.ID, Name = "Painting" }));
            Assert.Equal("Painting", service.GetQualifications().Single(q => q.ID == weld.ID).Name);

            TestDatabase.Execute("INSERT INTO Res_Qualif (IDResource, IDQualification) VALUES (@p0, @p1), (@p0, @p2)", 7, drive.ID, weld.ID);
            // Removing a qualification also deletes its Res_Qualif links but keeps the other
            // qualification's link; removing it again returns false.
            Assert.True(service.RemoveQualification(drive.ID));
            Assert.Equal(new[] { weld.ID }, service.GetQualifications().Select(q => q.ID));
            Assert.Equal(1L, TestDatabase.Execute("SELECT COUNT(*) FROM Res_Qualif WHERE IDQualification = @p0", weld.ID));
            Assert.Equal(0L, TestDatabase.Execute("SELECT COUNT(*) FROM Res_Qualif WHERE IDQualification = @p0", drive.ID));
            Assert.False(service.RemoveQualification(drive.ID));
        }
    }
}
