/*
 * Checks that ResourceTeam gets the Res_Team table name from its table attribute, and that
 * Message, which lacks one, throws NotImplementedException.
 */
using PlanningProCore.Helpers;
using PlanningProLibrary.Models;
using System;
using Xunit;

namespace PlanningProCore.Tests
{
    public class TableNameTests
    {
        [Fact]
        public void TheTableNameComesFromTheTableAttributeAndIsRequired()
        {
            Assert.Equal("Res_Team", TableNameHelper.GetTableNameFromTableAttribute<ResourceTeam>());
            Assert.Throws<NotImplementedException>(() => TableNameHelper.GetTableNameFromTableAttribute<Message>());
        }
    }
}
