// Stand-in for the outside package Apps72.Dev.Data (not served by any registry here).
using System;
using System.Data.Common;
using System.Globalization;
using System.Reflection;

namespace Apps72.Dev.Data.DbMarshal
{
    /// <summary>
    /// Maps the current row of a reader to a new object: each column goes to the writable
    /// property of the same name (any case), converted to the property's type; NULL leaves the
    /// default.
    /// </summary>
    internal static class DataRowMapper
    {
        public static T ToObject<T>(DbDataReader reader) where T : new()
        {
            T item = new T();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                PropertyInfo property = typeof(T).GetProperty(reader.GetName(i),
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property == null || !property.CanWrite || reader.IsDBNull(i))
                    continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(item, Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture));
            }
            return item;
        }
    }
}
