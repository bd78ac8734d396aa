namespace RENVILIN.Service.ZenleRio
{
    using IKsPayBasic;
    using RENVILIN.Data.Source;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.IO;
    using System.Reflection;

    public static class Global
    {
        /// <summary>
        /// The payment channels, keyed by name.
        /// </summary>
        public static Dictionary<string, IKsPayChannel> ChannelList = new Dictionary<string, IKsPayChannel>();

        /// <summary>
        /// The payment-software integrations, keyed by name.
        /// </summary>
        public static Dictionary<string, IPayService> ServicesList = new Dictionary<string, IPayService>();

        /// <summary>
        /// Loads the plug-ins: each class in the program's folder's *.dll files that implements
        /// IKsPayChannel or IPayService, keyed by its class name. An assembly whose types can't be
        /// loaded is skipped.
        /// </summary>
        static Global()
        {
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Type type in types)
                {
                    if (type.IsAbstract)
                    {
                        continue;
                    }
                    if (typeof(IKsPayChannel).IsAssignableFrom(type))
                    {
                        ChannelList[type.Name] = (IKsPayChannel)Activator.CreateInstance(type);
                    }
                    if (typeof(IPayService).IsAssignableFrom(type))
                    {
                        ServicesList[type.Name] = (IPayService)Activator.CreateInstance(type);
                    }
                }
            }
        }

        /// <summary>
        /// An open source on the database; null when the server can't be reached or refuses the
        /// login.
        /// </summary>
        public static MSsqlSource Connect(string ip, string user, string password, string database)
        {
            var builder = new SqlConnectionStringBuilder();
            builder.DataSource = ip;
            builder.UserID = user;
            builder.Password = password;
            builder.InitialCatalog = database;
            try
            {
                return new MSsqlSource(builder.ConnectionString);
            }
            catch (SqlException)
            {
                return null;
            }
        }
    }
}
