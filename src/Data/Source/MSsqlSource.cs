namespace RENVILIN.Data.Source
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Runs commands on an open SQL Server connection, which it closes when disposed.
    /// </summary>
    public class MSsqlSource : IDisposable
    {
        private readonly SqlConnection connection;
        private readonly SqlCommand command;

        /// <summary>
        /// Opens the connection; throws SqlException when the server can't be reached or refuses
        /// the login.
        /// </summary>
        public MSsqlSource(string connectionString)
        {
            this.connection = new SqlConnection(connectionString);
            this.connection.Open();
            this.command = this.connection.CreateCommand();
        }

        public string CommandText
        {
            get { return this.command.CommandText; }
            set { this.command.CommandText = value; }
        }

        public IDataReader ExecuteReader(bool closeConnection)
        {
            return this.command.ExecuteReader(closeConnection ? CommandBehavior.CloseConnection : CommandBehavior.Default);
        }

        public void Dispose()
        {
            this.command.Dispose();
            this.connection.Dispose();
        }
    }
}
