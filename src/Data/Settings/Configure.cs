/*
 * Holds the settings as public static string fields that the static constructor fills from a JSON
 * object mapping field names to text, and that Save writes back. Both walk the class's public
 * fields by reflection, so a new public string field is loaded and saved under its own name with
 * no further code. A field whose name is absent from the file keeps its initial "", and a key that
 * matches no field is ignored.
 */
namespace RENVILIN.Data.Settings
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The program's settings, kept in Configure.json beside the program. They are read when first
    /// used and written by Save.
    /// </summary>
    public static class Configure
    {
        /// <summary>
        /// Private, so GetFields below leaves it out of the values that are loaded and saved.
        /// </summary>
        private static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configure.json");

        public static string databaseServerIp = "";
        public static string databaseUser = "";
        public static string databasePassword = "";
        public static string databaseName = "";
        public static string ServerIp = "";
        public static string Port = "";
        public static string soft_ware = "";

        static Configure()
        {
            if (!File.Exists(FileName))
            {
                return;
            }
            var values = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FileName));
            foreach (var field in typeof(Configure).GetFields())
            {
                string value;
                if (values.TryGetValue(field.Name, out value))
                {
                    field.SetValue(null, value);
                }
            }
        }

        public static void Save()
        {
            var values = new Dictionary<string, string>();
            foreach (var field in typeof(Configure).GetFields())
            {
                // The cast holds only while every public field is a string; a field of another
                // type would throw here.
                values[field.Name] = (string)field.GetValue(null);
            }
            File.WriteAllText(FileName, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }
}
