/*
 * Caches settings for one registered object, and optionally one user, in DataSets filled from a
 * data layer, and answers typed lookups by scanning the first table of those DataSets for a row by
 * name. The constructor picks the XML data layer or the general one from the database type and
 * opens its connection. FillDefaultSettings or FillUserSettings has to run before the getters,
 * because the getters read only the cached DataSets. User getters read the user value first and
 * fall back to the default getters when it is absent or DBNull. Writes go straight to the data
 * layer and then force FillUserSettings to reload both DataSets; deletes reload only when a user
 * DataSet is loaded.
 */
using System;
using System.Data;

using norvaLin.Utilities.Logging;

namespace SettingsProvider
{
    /// <summary>
    /// Holds one data layer and the cached default and user DataSets; m_szUser and
    /// m_szRegisteredObject name what is cached and are also the targets of every
    /// UpdateOrInsertUserSetting call.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// content of table for the current registered object
        /// </summary>
        private enum TableSettingsColumns
        {
            /// <summary>
            /// Each member is cast to int and used as a column index into a DataRow in
            /// FindValueInTable, so the order must match the column order of the tables the data
            /// layer fills: eCol_Name is index 2 and eCol_DefaultValueString is index 7. Inserting
            /// or reordering a member shifts every later index.
            /// </summary>
            eCol_ID,
            eCol_RegObjID,               // foreign key: registered object
            eCol_Name,
            eCol_Valuetype,
            eCol_DefaultValueBool,
            eCol_DefaultValueInt,
            eCol_DefaultValueDouble,
            eCol_DefaultValueString,

            /// <summary>
            /// The relation columns continue the numbering at index 8, so user rows are read with
            /// eCol_Name at 2 and eCol_RelUserValueBool through eCol_RelUserValueString at 11 to
            /// 14; the user table therefore has to carry the setting columns first and the relation
            /// columns after them.
            /// </summary>
            eCol_RelID,
            eCol_RelUserID,              // foreign key: user
            eCol_RelSettingID,           // foreign key: settings
            eCol_RelUserValueBool,
            eCol_RelUserValueInt,
            eCol_RelUserValueDouble,
            eCol_RelUserValueString,
        };

        // Tables
        public static readonly string szcDatabaseTypeXML = "XML";

        private const string szTableSettings = "Settings";
        /// <summary>
        /// Stays null if Logger construction throws in the constructor; every warning below checks
        /// for null before logging.
        /// </summary>
        private Logger m_Logger;

        // Connections
        private static string m_ConnectionString;
        private static string m_DBType;

        // Data layer
        private int m_dataLayerCount;
        /// <summary>
        /// Chosen once in the constructor; every read, existence check, insert, update and delete
        /// goes through it.
        /// </summary>
        private ISettingsDataLayer m_dataLayer;

        // datasets for settings
        private DataSet m_dataSetDefault;
        /// <summary>
        /// Null means no user settings are loaded; FillDefaultSettings resets it to null and
        /// FillUserSettings treats null as a reason to reload.
        /// </summary>
        private DataSet m_dataSetUser;
        /// <summary>
        /// User whose settings are cached and for whom UpdateOrInsertUserSetting and the delete
        /// methods write; set by FillUserSettings or the User property.
        /// </summary>
        private string m_szUser;
        /// <summary>
        /// Registered object the cached DataSets belong to; set by both Fill methods and used as
        /// the target of every UpdateOrInsertUserSetting.
        /// </summary>
        private string m_szRegisteredObject;

        /// <summary>
        /// Static cache for GetDefaultCurrentUser, shared by all instances; stays null until a
        /// Windows identity has been read.
        /// </summary>
        private static string _wdUser = null;

        // PROPERTIES
        public static string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }

        public static string DBType
        {
            get { return m_DBType; }
            set { m_DBType = value; }
        }

        /// <summary>
        /// Reads the current Windows identity name on first use and returns the cached name
        /// afterwards; if no identity is returned the cache stays null and the next call tries
        /// again.
        /// </summary>
        public static string GetDefaultCurrentUser()
        {
            if (_wdUser == null)
            {
                System.Security.Principal.WindowsIdentity wID = System.Security.Principal.WindowsIdentity.GetCurrent();
                if (wID != null)
                {
                    _wdUser = wID.Name;
                }
            }
            return _wdUser;
        }

        /// <summary>
        /// constructor
        /// establish connection to database
        /// </summary>
        
        public Settings(string szDatabaseType, string szConnectionstring)
        {
            // Exact, case-sensitive comparison: only "XML" selects the XML layer, and any other
            // value, "xml" or null included, goes to SettingsDataLayer with the type passed on.
            if (szDatabaseType == szcDatabaseTypeXML)
            {
                m_dataLayer = new SettingsDataLayerXML(szConnectionstring);
            }
            else
            {
                m_dataLayer = new SettingsDataLayer(szDatabaseType, szConnectionstring);
            }
            
            // The connection is opened before the logger is created, so a failing OpenConnection
            // throws out of the constructor and no instance is returned.
            m_dataLayer.OpenConnection();
            try
            {
                // Logger failures are caught so logging cannot prevent construction; with m_Logger
                // null the class simply writes no warnings.
                m_Logger = new Logger("Utilies.Settings");
                m_Logger.Debug("settings object created");
            }
            catch (Exception )
            {
                m_Logger = null;
                // silently ignore the problem, no need to
                // kill the settings
            }
        }

        /// <summary>
        /// destructor
        /// </summary>
        ~Settings()
        {            
        }

        /// <summary>
        /// explicitly close the database connection.
        /// </summary>
        /// 
        public void CloseConnection()
        {
            // The finalizer is empty, so the connection is closed only when this method is called.
            m_dataLayer.CloseConnection();
        }

        #region Default settings
        /// <summary>
        /// Replaces the default DataSet with a fresh load for szRegisteredObject and discards any
        /// loaded user DataSet, so user getters fall back to defaults until FillUserSettings runs
        /// again. Returns the data layer's record count; 0 is only logged as a warning, not thrown,
        /// so callers that need settings have to check the result.
        /// </summary>
        public int FillDefaultSettings(string szRegisteredObject)
        {
            int retVal = 0;
            m_szRegisteredObject = szRegisteredObject;
            // Dropping the user DataSet also makes the next FillUserSettings reload, even for the
            // same user and object, because its check sees m_dataSetUser as null; m_szUser is left
            // as it was.
            m_dataSetUser = null;
            m_dataSetDefault = new DataSet("DefaultSettings");
            retVal = m_dataLayer.GetDefaultSettings(szRegisteredObject, m_dataSetDefault);
            if (retVal == 0)
            {
                // error
                string message = "Settings.FillDefaultSettings for registered object '" + szRegisteredObject + "' returned 0 records.";
                message += " Possible causes: wrong path to database / wrong name for registered object / no settings for registered object in database.";
                if (m_Logger != null)
                {
                    m_Logger.Warn(message);
                }
            }
            return retVal;
        }



        #region GetValue - String
        /// <summary>
        /// Returns null when the setting is missing or its string column is DBNull; unlike the
        /// overload with a default, exceptions raised during the lookup reach the caller.
        /// </summary>
        public string GetDefaultSettingStringValue(string szSettingName)
        {
            string szValue = null;
            object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueString);
            if (objValue != null)
            {
                szValue = objValue.ToString();
            }
            return szValue;
        }

        /// <summary>
        /// Unlike the bool, int and double overloads, no Valuetype check is made here: any non-null
        /// value in the string column is returned through ToString, and any exception yields
        /// szDefaultValue.
        /// </summary>
        public string GetDefaultSettingStringValue(string szSettingName, string szDefaultValue)
        {
            string szValue = szDefaultValue;
            try
            {
                object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueString);
                if (objValue != null)
                {
                    szValue = objValue.ToString();
                }
            }
            catch (Exception)
            {
                // silently return the default value in case of problems
            }
            return szValue;
        }
        #endregion

        #region GetValue - bool
        /// <summary>
        /// Returns false for a missing or DBNull value; a stored value that is not a boxed bool
        /// makes the unboxing cast throw InvalidCastException to the caller.
        /// </summary>
        public bool GetDefaultSettingBoolValue(string szSettingName)
        {
            bool bValue = false;
            object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueBool);
            if (objValue != null)
            {
                bValue = (bool)objValue;
            }
            return bValue;
        }

        public bool GetDefaultSettingBoolValue(string szSettingName, bool bDefaultValue)
        {
            bool bValue = bDefaultValue;
            try
            {
                // The value is read only when the Valuetype column of the row holds exactly
                // "bool"; for example a type of "Bool" or "int" returns bDefaultValue without
                // reading the bool column.
                if (CheckDefaultSettingsType("bool", szSettingName))
                { 
                    object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueBool);
                    if (objValue != null)
                    {
                        bValue = (bool)objValue;
                    }
                }
            }
            catch (Exception)
            {
                // silently return the default value in case of problems
            }
            return bValue;
        }
        #endregion

        #region GetValue - int
        /// <summary>
        /// Returns 0 for a missing or DBNull value; unboxing needs a boxed Int32, so a column
        /// stored as another numeric type throws InvalidCastException here.
        /// </summary>
        public int GetDefaultSettingIntValue(string szSettingName)
        {
            int iValue = 0;
            object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueInt);
            if (objValue != null)
            {
                iValue = (int)objValue;
            }
            return iValue;
        }

        public int GetDefaultSettingIntValue(string szSettingName, int iDefaultValue)
        {
            int iValue = iDefaultValue;
            try
            {
                // Same gate as the bool overload with the type text "int"; a failing unboxing cast
                // inside is caught and also gives iDefaultValue.
                if (CheckDefaultSettingsType("int", szSettingName))
                {
                    object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueInt);
                    if (objValue != null)
                    {
                        iValue = (int)objValue;
                    }
                }
            }
            catch (Exception)
            {
                // silently return the default value in case of problems
            }
            return iValue;
        }
        #endregion

        #region GetValue - double
        /// <summary>
        /// Returns 0 for a missing or DBNull value; a value that is not a boxed double, such as a
        /// boxed float or decimal, throws on the cast.
        /// </summary>
        public double GetDefaultSettingDoubleValue(string szSettingName)
        {
            double dValue = 0;
            object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueDouble);
            if (objValue != null)
            {
                dValue = (double)objValue;
            }
            return dValue;
        }

        public double GetDefaultSettingDoubleValue(string szSettingName, double dDefaultValue)
        {
            double dValue = dDefaultValue;
            try
            {
                // Reads the double column only when Valuetype is exactly "double"; otherwise, and
                // on any exception, dDefaultValue is returned.
                if (CheckDefaultSettingsType("double", szSettingName))
                {
                    object objValue = GetDefaultSettingValue(szSettingName, TableSettingsColumns.eCol_DefaultValueDouble);
                    if (objValue != null)
                    {
                        dValue = (double)objValue;
                    }
                }
            }
            catch (Exception)
            {
                // silently return the default value in case of problems
            }
            return dValue;
        }
        #endregion
        #endregion


        #region User settings
        /// <summary>
        /// Public entry point that reloads only when needed; the reload rule is in the internal
        /// overload.
        /// </summary>
        public int FillUserSettings(String szUser, string szRegisteredObject)
        {
            return FillUserSettings(szUser, szRegisteredObject, false);
        }

        internal int FillUserSettings(String szUser, string szRegisteredObject, bool forceReload)
        {
            // Reload is needed when forced, on first use, after FillDefaultSettings cleared the
            // user DataSet, or when user or object differ from the cached ones. For example,
            // calling with ("a", "obj") twice loads once, and the second call returns the count
            // remembered from the first.
            bool update = forceReload ||
                   (m_szUser == null ||
                    m_dataSetUser == null ||
                    m_szUser != szUser ||
                    m_szRegisteredObject != szRegisteredObject);

            if (update)
            {
                m_szUser = szUser;
                m_szRegisteredObject = szRegisteredObject;

                // Defaults are reloaded first because FillDefaultSettings sets m_dataSetUser to
                // null; doing it after the next line would discard the newly loaded user DataSet.
                FillDefaultSettings(szRegisteredObject);

                m_dataSetUser = new DataSet("UserSettings");
                // The count is kept in a field so that calls served from the cache can return the
                // same number without querying again.
                m_dataLayerCount = m_dataLayer.GetUserSettings(szUser, szRegisteredObject, m_dataSetUser);
            }
            return m_dataLayerCount;
        }

        #region GetValue - string
        /// <summary>
        /// Falls back to the default string whenever the user row is missing or its string column
        /// is DBNull; the default lookup may then log a warning and also return null.
        /// </summary>
        public string GetUserSettingStringValue(string szSettingName)
        {
            string szValue = null;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueString);
            if (objValue != null)
            {
                szValue = objValue.ToString();
            }
            if (szValue == null)
            {
                szValue = GetDefaultSettingStringValue(szSettingName);
            }
            return szValue;
        }

        /// <summary>
        /// The fallback uses the default overload with szDefaultValue, so a missing default setting
        /// or any exception in that lookup yields szDefaultValue.
        /// </summary>
        public string GetUserSettingStringValue(string szSettingName, string szDefaultValue)
        {
            string szValue = null;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueString);
            if (objValue != null)
            {
                szValue = objValue.ToString();
            }
            if (szValue == null)
            {
                szValue = GetDefaultSettingStringValue(szSettingName, szDefaultValue);
            }
            if (szValue == null)
            {
                return szDefaultValue;
            }
            return szValue;
        }
        #endregion

        #region GetValue - bool
        /// <summary>
        /// Falls back to GetDefaultSettingBoolValue only on a missing or DBNull user value; the
        /// user cast itself is not inside a try, so a non-bool user value throws
        /// InvalidCastException.
        /// </summary>
        public bool GetUserSettingBoolValue(string szSettingName)
        {
            bool bValue = false;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueBool);
            if (objValue != null)
            {
                bValue = (bool)objValue;
            }
            else
            {
                bValue = GetDefaultSettingBoolValue(szSettingName);
            }
            return bValue;
        }

        /// <summary>
        /// Only the fallback lookup is guarded here: a user value of another boxed type still
        /// throws from the cast, while a missing user value goes to the type-checked default lookup
        /// or bDefaultValue.
        /// </summary>
        public bool GetUserSettingBoolValue(string szSettingName, bool bDefaultValue)
        {
            bool bValue = false;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueBool);
            if (objValue != null)
            {
                bValue = (bool)objValue;
            }
            else
            {
                bValue = GetDefaultSettingBoolValue(szSettingName, bDefaultValue);
            }
            return bValue;
        }
        #endregion

        #region GetValue - int
        /// <summary>
        /// Same order as the bool getter: user value first, default setting on null, and no try
        /// around the unboxing cast.
        /// </summary>
        public int GetUserSettingIntValue(string szSettingName)
        {
            int iValue = 0;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueInt);
            if (objValue != null)
            {
                iValue = (int)objValue;
            }
            else
            {
                iValue = GetDefaultSettingIntValue(szSettingName);
            }
            return iValue;
        }

        /// <summary>
        /// Missing user values go to the type-checked default lookup, which returns iDefaultValue
        /// when the setting is absent, typed otherwise or unreadable.
        /// </summary>
        public int GetUserSettingIntValue(string szSettingName, int iDefaultValue)
        {
            int iValue = 0;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueInt);
            if (objValue != null)
            {
                iValue = (int)objValue;
            }
            else
            {
                iValue = GetDefaultSettingIntValue(szSettingName, iDefaultValue);
            }
            return iValue;
        }
        #endregion

        #region GetValue - double
        public double GetUserSettingDoubleValue(string szSettingName)
        {
            double dValue = 0;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueDouble);
            if (objValue != null)
            {
                // Unboxing needs an exact boxed double. Anything else yields 0
                // here rather than the default setting.
                try
                {
                    dValue = (double)objValue;
                }
                catch (Exception)
                {
                    dValue = 0; // default value on error
                }
            }
            else
            {
                dValue = GetDefaultSettingDoubleValue(szSettingName);
            }
            return dValue;
        }

        /// <summary>
        /// A user value that cannot be unboxed returns dDefaultValue directly and does not consult
        /// the default setting; only a missing or DBNull user value reaches the default lookup.
        /// </summary>
        public double GetUserSettingDoubleValue(string szSettingName, double dDefaultValue)
        {
            double dValue = 0;
            object objValue = GetUserSettingValue(szSettingName, TableSettingsColumns.eCol_RelUserValueDouble);
            if (objValue != null)
            {
                try
                {
                    dValue = (double)objValue;
                }
                catch (Exception)
                {
                    dValue = dDefaultValue; // exception => return default value
                }
            }
            else
            {
                dValue = GetDefaultSettingDoubleValue(szSettingName, dDefaultValue);
            }
            return dValue;
        }

        #endregion
        #endregion

        #region insert/update settings

        /// <summary>
        /// Only inserts: the data layer is asked for rows with this user name, and a user that
        /// already has one or more rows is left unchanged.
        /// </summary>
        public void UpdateOrInsertUser(string szUsername)
        {
            DataSet ds = new DataSet("User");
            int iNumberOfRecords = m_dataLayer.GetUser(ds, szUsername);
            if (iNumberOfRecords == 0)
            {
                m_dataLayer.InsertUser(szUsername);
            }
        }
        
        /// <summary>
        /// Queries the data layer directly, so the answer reflects stored data regardless of what
        /// the cached DataSets hold.
        /// </summary>
        public bool HasUserSetting(String szUser, string szRegisteredObject, string szSetting)
        {
            return m_dataLayer.HasUserSetting(szUser, szRegisteredObject, szSetting);
        }

        /// <summary>
        /// Also answered by the data layer rather than m_dataSetDefault, so it works before
        /// FillDefaultSettings has run.
        /// </summary>
        public bool HasDefaultSetting(string szRegisteredObject, string szSetting)
        {
            return m_dataLayer.HasDefaultSetting(szRegisteredObject, szSetting);
        }

        /// <summary>
        /// Writes for m_szUser and m_szRegisteredObject as they stand, so a Fill call or the User
        /// property has to have set them first. The user row is ensured before the setting is
        /// stored, since the relation row refers to the user through its foreign key, and the final
        /// forced reload makes the getters return the new value.
        /// </summary>
        public void UpdateOrInsertUserSetting(string szSetting, string szValue)
        {
            UpdateOrInsertUser(m_szUser);
            if (m_dataLayer.HasUserSetting(m_szUser, m_szRegisteredObject, szSetting))
            {
                m_dataLayer.UpdateUserSetting(m_szUser, m_szRegisteredObject, szSetting, szValue);
            }
            else
            {
                m_dataLayer.InsertUserSetting(m_szUser, m_szRegisteredObject, szSetting, szValue);
            }
            FillUserSettings(m_szUser, m_szRegisteredObject, true);
        }

        /// <summary>
        /// Same sequence as the string overload; only the data layer overload chosen by the value
        /// type differs.
        /// </summary>
        public void UpdateOrInsertUserSetting(string szSetting, bool bValue)
        {
            UpdateOrInsertUser(m_szUser);
            if (m_dataLayer.HasUserSetting(m_szUser, m_szRegisteredObject, szSetting))
            {
                m_dataLayer.UpdateUserSetting(m_szUser, m_szRegisteredObject, szSetting, bValue);
            }
            else
            {
                m_dataLayer.InsertUserSetting(m_szUser, m_szRegisteredObject, szSetting, bValue);
            }
            FillUserSettings(m_szUser, m_szRegisteredObject, true);
        }

        public void UpdateOrInsertUserSetting(string szSetting, int iValue)
        {
            UpdateOrInsertUser(m_szUser);
            if (m_dataLayer.HasUserSetting(m_szUser, m_szRegisteredObject, szSetting))
            {
                m_dataLayer.UpdateUserSetting(m_szUser, m_szRegisteredObject, szSetting, iValue);
            }
            else
            {
                m_dataLayer.InsertUserSetting(m_szUser, m_szRegisteredObject, szSetting, iValue);
            }
            FillUserSettings(m_szUser, m_szRegisteredObject, true);
        }

        /// <summary>
        /// Like the other overloads, this ends with a forced reload, which through FillUserSettings
        /// also reloads the default DataSet.
        /// </summary>
        public void UpdateOrInsertUserSetting(string szSetting, double dValue)
        {
            UpdateOrInsertUser(m_szUser);
            if (m_dataLayer.HasUserSetting(m_szUser, m_szRegisteredObject, szSetting))
            {
                m_dataLayer.UpdateUserSetting(m_szUser, m_szRegisteredObject, szSetting, dValue);
            }
            else
            {
                m_dataLayer.InsertUserSetting(m_szUser, m_szRegisteredObject, szSetting, dValue);
            }
            FillUserSettings(m_szUser, m_szRegisteredObject, true);
        }

        public void DeleteUserSettingCurrentUser(string szRegisteredObject, string szSettingName)
        {
            // A loaded user dataset is reloaded so getters stop returning the deleted value.
            m_dataLayer.DeleteUserSetting(User, szRegisteredObject, szSettingName);
            // The delete uses the User name but the given szRegisteredObject, while the reload
            // uses the cached m_szRegisteredObject; nothing is reloaded when no user DataSet is
            // loaded.
            if (m_dataSetUser != null)
            {
                FillUserSettings(m_szUser, m_szRegisteredObject, true);
            }
        }

        /// <summary>
        /// Removes every setting of the current user for szRegisteredObject in one data layer call;
        /// the reload rule is the same as for a single setting.
        /// </summary>
        public void DeleteUserSettingsCurrentUser(string szRegisteredObject)
        {
            m_dataLayer.DeleteUserSettings(User, szRegisteredObject);
            if (m_dataSetUser != null)
            {
                FillUserSettings(m_szUser, m_szRegisteredObject, true);
            }
        }

        /// <summary>
        /// Assigning this changes only the name used by writes, deletes and the reload check in
        /// FillUserSettings; no data is reloaded.
        /// </summary>
        public string User
        {
            set { m_szUser = value; }
            get { return m_szUser; }
        }

        #endregion


        #region private functions

        /// <summary>
        /// Searches the row with matching names in column col
        /// </summary>
        /// <param name="dataTable">given data table</param>
        /// <param name="szName">szName</param>
        /// <param name="iCol">col to search for name</param>
        /// <param name="iColValue">col to read</param>
        /// <returns></returns>
        private static object FindValueInTable(DataTable dataTable, string szName, TableSettingsColumns iCol, TableSettingsColumns  iColValue)
        {
            // Linear scan comparing the name cell's ToString with szName by ordinal,
            // case-sensitive string equality; the first matching row wins, so a duplicate name
            // later in the table is never read. Returns null when no row matches and the raw cell,
            // possibly DBNull, when one does. Example: searching "Width" with eCol_DefaultValueInt
            // reads cell 5 of the first row whose cell 2 is "Width".
            bool bFound = false;
            DataRow dataRow = null;
            object objValue = null;
            object objSearchName = null;
            // Checking bFound in the loop condition stops the scan right after the first match.
            for (int i = 0; i < dataTable.Rows.Count && bFound == false; i++)
            {
                dataRow = dataTable.Rows[i];
                objSearchName = dataRow[(int)iCol];
                string szSearchName = objSearchName.ToString();

                if (szName == szSearchName)
                {
                    objValue = dataRow[(int)iColValue];
                    bFound = true;
                }
            }
            return objValue;
        }

        

        #region private Default functions

        /// <summary>
        /// Searches the row with the matching name in the default settings
        /// </summary>
        /// <param name="szSettingName">given name</param>
        /// <param name="iColValue">column to read value</param>
        /// <returns></returns>
        private object GetDefaultSettingValue(string szSettingName, TableSettingsColumns iColValue)
        {
            // Returns the cell for szSettingName from the first default table, or null with a
            // warning when the DataSet is missing, the row is missing or the cell is DBNull.
            // Callers cannot tell these cases apart; each gives them their zero value or their
            // given default.
            object retVal = null;
            if (m_dataSetDefault != null)
            {
                // Only the first table of the DataSet is searched.
                DataTable dataTableSettings = m_dataSetDefault.Tables[0];
                if (dataTableSettings != null)
                {
                    retVal = FindValueInTable(dataTableSettings, szSettingName, TableSettingsColumns.eCol_Name, iColValue);
                    if (retVal == null)
                    {
                        // error

                        string message = "Settings.GetDefaultSettingValue failed: cannot find setting '" + szSettingName + "'.";
                        message += " Possible causes: wrong setting name / no settings for registered object";
                        if (m_Logger != null)
                        {
                            m_Logger.Warn(message);
                        }
                    }
                    else if (retVal.GetType() == System.DBNull.Value.GetType())
                    {
                        // DBNull becomes null so the typed getters' null checks treat an empty
                        // column like a missing setting; for example a row whose int column is
                        // empty gives 0 from GetDefaultSettingIntValue.
                        retVal = null;
                        // error

                        string message = "Settings.GetDefaultSettingValue failed: cannot find value for setting '" + szSettingName + "'.";
                        message += " Possible causes: wrong setting type";
                        if (m_Logger != null)
                        {
                            m_Logger.Warn(message);
                        }
                    }
                }
                else
                {
                    // error
                    string message = "Settings.GetDefaultSettingValue failed: DataSet DefalultSettings is empty. Cannot get setting '" + szSettingName + "'.";
                    message += " Possible causes: forgot to call FillDefaultSettings / no settings for registered object";
                    if (m_Logger != null)
                    {
                        m_Logger.Warn(message);
                    }
                }
            }
            else
            {
                // error
                string message = "Settings.GetDefaultSettingValue failed: DataSet DefalultSettings is null. Cannot get setting '" + szSettingName + "'.";
                message += " Possible causes: forgot to call FillDefaultSettings";
                if (m_Logger != null)
                {
                    m_Logger.Warn(message);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Looks up the Valuetype cell of the named row and returns true only when its text equals
        /// szType exactly; a missing DataSet, missing row or DBNull type gives false, so the typed
        /// getters fall back to the caller's default.
        /// </summary>
        private bool CheckDefaultSettingsType(string szType, string szSettingName)
        {
            bool retVal = false;
            if (m_dataSetDefault != null)
            {
                DataTable dataTableSettings = m_dataSetDefault.Tables[0];
                if (dataTableSettings != null)
                {
                    object objValue = FindValueInTable(dataTableSettings, szSettingName, TableSettingsColumns.eCol_Name, TableSettingsColumns.eCol_Valuetype);
                    if (objValue == null)
                    {
                        // error

                        string message = "Settings.GetDefaultSettingValue failed: cannot find type for setting '" + szSettingName + "'.";
                        if (m_Logger != null)
                        {
                            m_Logger.Warn(message);
                        }
                    }
                    else if (objValue.GetType() == System.DBNull.Value.GetType())
                    {
                        objValue = null;
                        // error

                        string message = "Settings.GetDefaultSettingValue failed: cannot find value for setting '" + szSettingName + "'.";
                        message += " Possible causes: wrong setting type";
                        if (m_Logger != null)
                        {
                            m_Logger.Warn(message);
                        }
                    }
                    else if (objValue.ToString() == szType)
                    {
                        retVal = true;
                    }
                }
                else
                {
                    // error
                    string message = "Settings.GetDefaultSettingValue failed: DataSet DefalultSettings is empty. Cannot get setting '" + szSettingName + "'.";
                    message += " Possible causes: forgot to call FillDefaultSettings / no settings for registered object";
                    if (m_Logger != null)
                    {
                        m_Logger.Warn(message);
                    }
                }
            }
            else
            {
                // error
                string message = "Settings.CheckDefaultSettingsType failed: DataSet DefalultSettings is null. Cannot get type of setting '" + szSettingName + "'.";
                message += " Possible causes: forgot to call FillDefaultSettings";
                if (m_Logger != null)
                {
                    m_Logger.Warn(message);
                }
            }
            return retVal;
        }
        #endregion

        #region private User functions

        /// <summary>
        /// Searches the user table by the name column only, relying on FillUserSettings having
        /// loaded rows for one user and object. A missing row returns null without a warning,
        /// unlike the default lookup, so falling back to defaults is quiet; only a missing DataSet
        /// or table is logged.
        /// </summary>
        private object GetUserSettingValue(string szSettingName, TableSettingsColumns iColValue)
        {
            object retVal = null;
            if (m_dataSetUser != null)
            {
                DataTable dataTableSettings = m_dataSetUser.Tables[0];
                if (dataTableSettings != null)
                {
                    // An empty user column (DBNull) is returned as null, so callers fall back to
                    // the default setting.
                    retVal = FindValueInTable(dataTableSettings, szSettingName, TableSettingsColumns.eCol_Name, iColValue);
                    if (retVal is DBNull)
                    {
                        retVal = null;
                    }
                }
                else
                {
                    //error
                    string message = "Settings.GetUserSettingValue failed: DataSet UserSettings is empty. Cannot get setting '" + szSettingName + "'.";
                    message += " Possible causes: forgot to call FillUserSettings ";
                    if (m_Logger != null)
                    {
                        m_Logger.Warn(message);
                    }
                }
            }
            else
            {
                // error
                string message = "Settings.GetUserSettingValue failed: DataSet UserSettings is null. Cannot get setting '" + szSettingName + "'.";
                message += " Possible causes: forgot to call FillUserSettings ";
                if (m_Logger != null)
                {
                    m_Logger.Warn(message);
                }
            }

            return retVal;
        }
             
        #endregion
        #endregion
    }
}
