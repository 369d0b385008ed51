/*
 * Loads every row of the table mapped to Customer through the data service inherited from
 * ServiceBase. When the connection is not open, it returns an empty list and runs no query.
 */
using Apps72.Dev.Data;
using PlanningProCore.Helpers;
using PlanningProCore.Services;
using PlanningProLibrary.Models;
using System.Collections.Generic;
using System.Data;

namespace PlanningProCore.Repositories
{
    public class CustomerRepository : ServiceBase
    {
        public IList<Customer> GetCustomers()
        {
            if (dataService.GetConnectionState == ConnectionState.Open)
            {
                var tableName = TableNameHelper.GetTableNameFromTableAttribute<Customer>();
                using (DatabaseCommand command = dataService.GetDatabaseCommand())
                {
                    // The table name comes from the type's attribute, so it is placed in the SQL
                    // text in brackets and is not passed as a parameter.
                    command.CommandText = new SqlString($" SELECT * FROM [{tableName}]");
                    return new List<Customer>(command.ExecuteTable<Customer>());
                }
            }
            else return new List<Customer>();
        }
    }
}
