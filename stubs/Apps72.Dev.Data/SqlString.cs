// Stand-in for the outside package Apps72.Dev.Data (not served by any registry here).
namespace Apps72.Dev.Data
{
    /// <summary>
    /// The text of a command; a plain string converts to it.
    /// </summary>
    public class SqlString
    {
        public SqlString(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public static implicit operator SqlString(string value)
        {
            return new SqlString(value);
        }
    }
}
