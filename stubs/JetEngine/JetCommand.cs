// Stands in for OleDbCommand on the Jet engine: the Jet SQL text is carried to PostgreSQL
// (see JetSql) and run through Npgsql; parameters are positional, as "?" binds them in Jet.
using System.Data;
using System.Data.Common;
using Npgsql;

namespace JetEngine
{
    /// <summary>
    /// Prepare does nothing in this stub; OleDbCommand.Prepare prepares the command on the open
    /// connection.
    /// </summary>
    public sealed class JetCommand : DbCommand
    {
        private readonly NpgsqlCommand m_Inner = new NpgsqlCommand();
        private JetConnection m_Connection;

        public JetCommand(string commandText, JetConnection connection)
        {
            CommandText = commandText;
            m_Connection = connection;
        }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return m_Inner.CommandTimeout; } set { m_Inner.CommandTimeout = value; } }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get { return m_Connection; } set { m_Connection = (JetConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return m_Inner.Parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel() { m_Inner.Cancel(); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return m_Inner.CreateParameter(); }

        public override int ExecuteNonQuery() { return ToPostgreSql().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return ToPostgreSql().ExecuteScalar(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return ToPostgreSql().ExecuteReader(behavior); }

        private NpgsqlCommand ToPostgreSql()
        {
            m_Inner.Connection = m_Connection.Inner;
            m_Inner.Transaction = (NpgsqlTransaction)DbTransaction;
            m_Inner.CommandText = JetSql.ToPostgreSql(CommandText, m_Connection.Names);
            return m_Inner;
        }
    }
}
