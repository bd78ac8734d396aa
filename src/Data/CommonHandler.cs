namespace RENVILIN.Data
{
    using Newtonsoft.Json;
    using System;
    using System.Data;

    public static class CommonHandler
    {
        /// <summary>
        /// The value as text; null gives "".
        /// </summary>
        public static string GetString(object value)
        {
            return value == null ? "" : value.ToString();
        }

        public static string JsonSerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// The column's value as text; DBNull gives null.
        /// </summary>
        public static string GetReaderString(this IDataReader reader, int index)
        {
            return reader.IsDBNull(index) ? null : Convert.ToString(reader.GetValue(index));
        }
    }
}
