// Stands in for the Microsoft Jet OLE DB engine (an Access database opened through OleDbConnection):
// the connection goes to PostgreSQL through Npgsql. The connection string is an Npgsql one; the OLE DB
// keys "Provider" and "OLE DB Services" are dropped.
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace JetEngine
{
    public sealed class JetConnection : DbConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();
        private string m_ConnectionString = "";

        /// <summary>Lower-case name to the name as the schema writes it, for every table and column.</summary>
        internal IDictionary<string, string> Names { get; private set; }

        public JetConnection() { }

        public override string ConnectionString
        {
            get { return m_ConnectionString; }
            set
            {
                m_ConnectionString = value ?? "";
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = m_ConnectionString;
                builder.Remove("Provider");
                builder.Remove("OLE DB Services");
                Inner.ConnectionString = builder.ConnectionString;
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }

        public override void Open()
        {
            Inner.Open();
            if (Names == null)
            {
                // Jet matches names whatever their case and hands them back as the table design
                // writes them; the schema keeps that spelling in quoted names.
                Dictionary<string, string> names = new Dictionary<string, string>();
                using (NpgsqlCommand cmd = new NpgsqlCommand(
                    "SELECT table_name FROM information_schema.tables WHERE table_schema = current_schema() " +
                    "UNION SELECT column_name FROM information_schema.columns WHERE table_schema = current_schema()", Inner))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        names[reader.GetString(0).ToLowerInvariant()] = reader.GetString(0);
                    }
                }
                Names = names;
            }
        }

        public override void Close() { Inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand() { return new JetCommand("", this); }
    }
}
