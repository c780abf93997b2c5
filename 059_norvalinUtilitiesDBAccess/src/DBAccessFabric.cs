/*
 * Creates ADO.NET connection, data adapter and command objects for one of two providers, chosen by
 * a type name string. Callers get a connection first, then pass the same type name and that
 * connection to the adapter and command factories, which cast it to that provider's concrete
 * class.
 */
using System.Data;
using System.Data.OleDb;
using JetEngine;

namespace norvalin.Utilities.DBAccess
{
    /// <summary>
    /// Static factory mapping a provider type name to ADO.NET objects; only szTypeOleDb and
    /// szTypeJetOnPostgreSql (stubs/JetEngine) are recognised; any other name throws ArgumentException.
    /// </summary>
    public class DBAccessFabric
    {
        public static readonly string szTypeOleDb = "OleDb";
        public static readonly string szTypeJetOnPostgreSql = "JetOnPostgreSql";

        /// <summary>
        /// The private constructor blocks instances, since every member is static.
        /// </summary>
        private DBAccessFabric() { }

        public static IDbConnection GetConnectionObject(string szConType)
        {
            IDbConnection dbConRes = null;

            // String == compares by value and is case-sensitive, so "oledb" reaches the
            // ArgumentException.
            if (szConType == szTypeOleDb)
                dbConRes = new OleDbConnection();
            else if (szConType == szTypeJetOnPostgreSql)
                dbConRes = new JetConnection();
            else
                throw new System.ArgumentException("Unknown connection type: " + szConType, "szConType");

            return dbConRes;
        }

        public static IDbDataAdapter GetDataAdapterObject(string szDaType, IDbConnection dbCon, string szQuery)
        {
            IDbDataAdapter dbDa = null;

            // dbCon must be the matching provider's connection: a JetConnection passed with
            // "OleDb" throws InvalidCastException, while null passes the cast.
            if (szDaType == szTypeOleDb)
                dbDa = new OleDbDataAdapter(szQuery, (OleDbConnection)dbCon);
            else if (szDaType == szTypeJetOnPostgreSql)
                dbDa = new JetDataAdapter(szQuery, (JetConnection)dbCon);
            else
                throw new System.ArgumentException("Unknown data adapter type: " + szDaType, "szDaType");

            return dbDa;
        }

        public static IDbCommand GetCommandObject(string szConType, IDbConnection dbCon)
        {
            IDbCommand dbComRes = null;

            // The command text starts empty, so the caller sets CommandText before executing.
            if (szConType == szTypeOleDb)
                dbComRes = new OleDbCommand("", (OleDbConnection)dbCon);
            else if (szConType == szTypeJetOnPostgreSql)
                dbComRes = new JetCommand("", (JetConnection)dbCon);
            else
                throw new System.ArgumentException("Unknown connection type: " + szConType, "szConType");

            return dbComRes;
        }
    }
}
