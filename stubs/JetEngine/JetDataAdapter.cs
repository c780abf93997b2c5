// Stands in for OleDbDataAdapter on the Jet engine: fills from a JetCommand.
using System.Data.Common;

namespace JetEngine
{
    public sealed class JetDataAdapter : DbDataAdapter
    {
        public JetDataAdapter(string selectCommandText, JetConnection connection)
        {
            SelectCommand = new JetCommand(selectCommandText, connection);
        }
    }
}
