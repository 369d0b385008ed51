/*
 * Reads the Name of the TableAttribute on type T, so that repositories can build SQL against the
 * mapped table. A type without the attribute raises NotImplementedException rather than returning
 * null.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace PlanningProCore.Helpers
{
    internal static class TableNameHelper
    {
        public static string GetTableNameFromTableAttribute<T>()
        {
            foreach (Attribute attribute in Attribute.GetCustomAttributes(typeof(T)))
            {
                var tableAttribute = attribute as TableAttribute;
                if (tableAttribute != null)
                {
                    return tableAttribute.Name;
                }
            }

            throw new NotImplementedException($"The type {typeof(T)} has not decorated with TableAttribute.");
        }
    }
}
