/*
 * Provides the customer list by forwarding to a CustomerRepository that each service instance
 * creates in its constructor; no filtering or caching happens here.
 */
using System.Collections.Generic;

using PlanningProCore.Repositories;

using PlanningProLibrary.Models;

namespace PlanningProCore.Services
{
    public class CustomerService
    {
        private CustomerRepository customerRepository;

        public CustomerService()
        {
            customerRepository = new CustomerRepository();
        }

        #region BASIC SERVICES

        public IList<Customer> GetCustomers()
        {
            return customerRepository.GetCustomers();
        }

        #endregion
    }
}
