/*
 * Checks that CustomerService.GetCustomers maps one raw Customer row onto a Customer object.
 */
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System;
using Xunit;

namespace PlanningProCore.Tests
{
    public class CustomerTests
    {
        [Fact]
        public void CustomersAreMappedFromTheirRows()
        {
            TestDatabase.Empty("Customer");
            // DateMAJ goes in as text and Hide as NULL. The asserts expect the text to be parsed
            // into a DateTime and NULL to read as 0, while Email, never inserted, stays null.
            TestDatabase.Execute("INSERT INTO Customer (ID, DateMAJ, RS, hourlyRate, Color, Hide) VALUES (@p0, @p1, @p2, @p3, @p4, NULL)",
                4, "2024-05-06 10:30:00", "Dupont SA", 42.5, 255);

            Customer customer = Assert.Single(new CustomerService().GetCustomers());
            Assert.Equal(4, customer.ID);
            Assert.Equal(new DateTime(2024, 5, 6, 10, 30, 0), customer.DateMAJ);
            Assert.Equal("Dupont SA", customer.RS);
            Assert.Equal(42.5, customer.hourlyRate);
            Assert.Equal(255, customer.Color);
            Assert.Equal(0, customer.Hide);
            Assert.Null(customer.Email);
        }
    }
}
