using System;
using System.Data;

using norvaLin.Utilities.Logging;

using norvalin.Utilities.DBAccess;

namespace SettingsProvider
{
	/// <summary>
	/// Data layer over one lazily opened connection; every public member opens it on first use and
	/// wraps any failure in a SettingsProviderException.
	/// </summary>
	public class SettingsDataLayer : ISettingsDataLayer
	{
		private string				m_szDatabaseType;
		private string				m_szConnectionstring;
		private IDbConnection		m_dbCon;

		public SettingsDataLayer(string szDatabaseType, string szConnectionstring)
		{
			// Only the OLE DB type and the Jet stand-in on PostgreSQL are accepted, so the
			// positional "?" parameters used by every query below always match this provider.
			if (szDatabaseType == DBAccessFabric.szTypeOleDb || szDatabaseType == DBAccessFabric.szTypeJetOnPostgreSql)
			{
				m_szDatabaseType = szDatabaseType;
				m_szConnectionstring = szConnectionstring;
			}
			else 
			{
				throw new ArgumentException("Unknown database type: " + szDatabaseType,
											"szDatabaseType" );
			}
		}

		#region ISettingsDataLayer implementation
		public void OpenConnection()
		{
			// A connection that already exists is kept as is, so repeated calls never open a
			// second one.
			if (m_dbCon == null)
			{
				try
				{
					m_dbCon = DBAccessFabric.GetConnectionObject(m_szDatabaseType);
					m_dbCon.ConnectionString = m_szConnectionstring;
					m_dbCon.Open();
				}
				catch(Exception e)
				{
					m_dbCon = null;
					throw new SettingsProviderException("cannot open database connection: " +
														e.Message);
				}
			}
		}
	
		public void CloseConnection()
		{
			if (m_dbCon != null)
			{
				// The field is cleared only after a successful close of an open connection; a
				// connection in any other state stays assigned and is reused by the next call.
				if (m_dbCon.State == ConnectionState.Open)
				{
					try
					{
						m_dbCon.Close();
						m_dbCon = null;
					}
					catch(Exception)
					{
					
					}
				}
			}
		}

		/// <summary>
		/// Fills dataSet with the default rows of one registered object and returns the number of
		/// rows added; zero when the name is unknown.
		/// </summary>
		public int GetDefaultSettings(string szRegisteredObject, DataSet dataSet)
		{
			int iResult = 0;

			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// Construct the SQL Query
				string sSQL  = "SELECT s.* FROM settings s, registeredObjects ro ";
				sSQL += "WHERE ro.ID = s.RegisteredObjectID AND ro.Name=?";
				// Create the DataAdapter
				IDbDataAdapter dataAdapter = DBAccessFabric.GetDataAdapterObject(m_szDatabaseType,
																			    m_dbCon, sSQL);
				// OLE DB binds parameters by position, so this must stay the only "?" in the
				// query.
				AddParameter(dataAdapter.SelectCommand, szRegisteredObject);
				iResult = dataAdapter.Fill(dataSet);
			} 
			catch(Exception e)
			{
				throw new SettingsProviderException("Cannot get default Settings: " + e.Message);
			}
			return iResult;
		}

		/// <summary>
		/// True when the setting row exists for the registered object, whatever the user values
		/// are.
		/// </summary>
		public bool HasDefaultSetting(string szRegisteredObject, string szSettingName)
		{
			if (m_dbCon == null)
			{
				this.OpenConnection();
			}
			return (GetSettingID(szRegisteredObject, szSettingName) != null) ? true : false;
		}

		/// <summary>
		/// Returns only settings that already have a user value; defaults without a user row are
		/// not included.
		/// </summary>
		public int GetUserSettings(string szUser, 
								   string szRegisteredObject, 
								   DataSet dataSet)
		{		
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// Construct the SQL Query
				string sSQL  = "SELECT s.*, sur.* FROM settings s, registeredObjects ro, SettingsUserRelation sur, UserLogin u ";
				sSQL += "WHERE ro.ID = s.RegisteredObjectID AND ro.Name=?";
				sSQL += " AND sur.SettingsID = s.ID AND sur.UserID = u.ID AND u.Username=?";

				// Create the DataAdapter
				IDbDataAdapter dataAdapter = DBAccessFabric.GetDataAdapterObject(m_szDatabaseType,
																			     m_dbCon, sSQL);
				// Order matters: the registered object name fills the first "?" and the user name
				// the second.
				AddParameter(dataAdapter.SelectCommand, szRegisteredObject);
				AddParameter(dataAdapter.SelectCommand, szUser);

				int iResult = dataAdapter.Fill(dataSet);

				return iResult;
			} 
			catch(Exception e)
			{
				throw new SettingsProviderException("Cannot get user settings: " + e.Message);
			}
		}

		/// <summary>
		/// Returns the number of UserLogin rows added to dataSet for this name; zero means the user
		/// does not exist.
		/// </summary>
		public int GetUser(DataSet dataSet, string szName)
		{
			int iResult = 0;

			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// Construct the SQL Query
				string sSQL  = "SELECT * FROM UserLogin WHERE Username=?";
				// Create the DataAdapter
				IDbDataAdapter dataAdapter = DBAccessFabric.GetDataAdapterObject(m_szDatabaseType,
																				m_dbCon, sSQL);
				AddParameter(dataAdapter.SelectCommand, szName);
				iResult = dataAdapter.Fill(dataSet);
			} 
			catch(Exception e)
			{
				throw new SettingsProviderException("Cannot get default Settings: " + e.Message);
			}
			return iResult;
		}

		/// <summary>
		/// Always returns -1; success is signalled only by the absence of an exception.
		/// </summary>
		public int InsertUser(string szUser)
		{
			int iResult = -1;

			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// Construct the insert string
				string sSQL  =  "INSERT INTO UserLogin(Username) ";
					   sSQL += "VALUES(?)";
				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				AddParameter(dbCmd, szUser);
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				throw new SettingsProviderException("Cannot get default Settings: " + e.Message);
			}
			return iResult;
		}

		public bool HasUserSetting(string szUsername, 
								   string szRegisteredObject, 
								   string szSettingName)
		{	
			bool bResult = false;

			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

                // define the test statement
                string sSQL  =  "SELECT count(*) ";
				sSQL += "FROM SettingsUserRelation sur, UserLogin u, Settings s, RegisteredObjects ro ";
				sSQL = sSQL + "WHERE ro.Name=?";
				sSQL = sSQL + " AND ro.ID=s.RegisteredObjectID AND s.Name=?";
				sSQL = sSQL + " AND s.ID=sur.SettingsID AND sur.UserID=u.ID AND u.Username=?";

				// execute statement		
				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				// These three calls must follow the order of the "?" marks: registered object,
				// setting name, user name.
				AddParameter(dbCmd, szRegisteredObject);
				AddParameter(dbCmd, szSettingName);
				AddParameter(dbCmd, szUsername);
				object objResult = dbCmd.ExecuteScalar();
				// Jet returns count(*) as an Int32, PostgreSQL as an Int64.
				int iCount = Convert.ToInt32(objResult);
				if (iCount > 0)
				{
					bResult = true;
				}
			} 
			catch(Exception e)
			{
				throw new SettingsProviderException("Cannot say if user has setting " + szSettingName +
													": " + e.Message);
			}

			return bResult;
		}

		public void UpdateUserSetting(string szUsername, 
									 string szRegisteredObject, 
									 string szSettingName,
									 string szSettingValue)
		{
			string sSQL = "UPDATE SettingsUserRelation SET valueAsString=? ";

			// A null value is stored as an empty string, matching what AddParameter would do
			// anyway.
			UpdateUserSettingInternal(szUsername, szRegisteredObject, szSettingName, sSQL,
									  szSettingValue ?? string.Empty);
		}

		public void UpdateUserSetting(string szUsername, 
									 string szRegisteredObject, 
									 string szSettingName,
									 bool bSettingValue)
		{
			// The boolean is written as a literal, so no parameter is passed on to the shared
			// update.
			string sSQL = "UPDATE SettingsUserRelation SET valueAsBool=";
			if (bSettingValue == true)
			{
				sSQL += "true";
			}
			else
			{
				sSQL += "false";
			}

			UpdateUserSettingInternal(szUsername, szRegisteredObject, szSettingName, sSQL, null);
		}

		public void UpdateUserSetting(string szUsername, 
									 string szRegisteredObject, 
									 string szSettingName,
									 int iSettingValue)
		{
			string sSQL = "UPDATE SettingsUserRelation SET valueAsInt=";
			// ToString of an int has no decimal or grouping, so the literal needs no culture
			// handling.
			sSQL += iSettingValue.ToString();

			UpdateUserSettingInternal(szUsername, szRegisteredObject, szSettingName, sSQL, null);
		}

		public void UpdateUserSetting(string szUsername, 
									 string szRegisteredObject, 
									 string szSettingName,
									 double dSettingValue)
		{
			string sSQL = "UPDATE SettingsUserRelation SET valueAsDouble=";

			// Get the decimal separator to make sure the new setting has always a "." as decimal point
			System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
			// With en-US formatting 1234.5 becomes "1234.5", never "1234,5", which would split
			// into two values in the SQL.
			string sEnNumber = dSettingValue.ToString(ci.NumberFormat);
			sSQL += sEnNumber;

			UpdateUserSettingInternal(szUsername, szRegisteredObject, szSettingName, sSQL, null);
		}

		/// <summary>
		/// szUpdate must be an UPDATE statement without a WHERE clause; it is completed here with
		/// the id of the user value row.
		/// </summary>
		private void UpdateUserSettingInternal(string szUsername, 
											  string szRegisteredObject, 
											  string szSettingName,
											  string szUpdate,
											  object objUpdateValue)
		{
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// define the select id statement
				string sSQL  =  "SELECT sur.ID ";
				sSQL += "FROM SettingsUserRelation sur, UserLogin u, Settings s, RegisteredObjects ro ";
				sSQL = sSQL + "WHERE ro.Name=?";
				sSQL = sSQL + " AND ro.ID=s.RegisteredObjectID AND s.Name=?";
				sSQL = sSQL + " AND s.ID=sur.SettingsID AND sur.UserID=u.ID AND u.Username=?";

				// execute id statement		
				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				AddParameter(dbCmd, szRegisteredObject);
				AddParameter(dbCmd, szSettingName);
				AddParameter(dbCmd, szUsername);
				// If no user value row exists, objResult is null and the ToString call below
				// throws, so the update needs a prior insert.
				object objResult = dbCmd.ExecuteScalar();
				szUpdate += " WHERE id=";
				szUpdate += objResult.ToString();
				dbCmd.CommandText = szUpdate;
				// The three lookup parameters are removed so that the update sees at most the
				// single value parameter.
				dbCmd.Parameters.Clear();
				if (objUpdateValue != null)
				{
					AddParameter(dbCmd, objUpdateValue);
				}
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				throw new SettingsProviderException("Cannot update user setting " + szSettingName +
													": " + e.Message);
			}
		}

		public void InsertUserSetting(string szUsername, 
								     string szRegisteredObject, 
								     string szSettingName,
								     string szSettingValue)
		{
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// get the settingsid
				object objResult = this.GetSettingID(szRegisteredObject, szSettingName);
				object objResultUser = this.GetUserID(szUsername);
				if (objResult == null)
				{
					throw new SettingsProviderException("cannot get ID for setting " +
														szSettingName + " (registered object: " +
														szRegisteredObject + ")");
				}

				if (objResultUser == null)
				{
					throw new SettingsProviderException("cannot get ID for user " + szUsername);
				}

				// make string				
				string sSQL;
				sSQL = "INSERT INTO SettingsUserRelation (UserID, SettingsID, ValueAsString) VALUES(";
				// The ids come from the database lookups and are written into the statement as
				// literals; only the value is passed as a parameter.
				sSQL = sSQL + objResultUser.ToString() + ", " + objResult.ToString();

				sSQL = sSQL + ", ?)";

				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				AddParameter(dbCmd, szSettingValue);
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				// On any failure the connection is closed, so the next call opens a fresh one.
				CloseConnection();
				throw new SettingsProviderException("Cannot update user setting " + szSettingName +
													": " + e.Message);
			}
		}

		public void InsertUserSetting(string szUsername, 
									 string szRegisteredObject, 
									 string szSettingName,
									 bool bSettingValue)
		{
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// get the settingsid
				object objResult = this.GetSettingID(szRegisteredObject, szSettingName);
				object objResultUser = this.GetUserID(szUsername);
				if (objResult == null)
				{
					throw new SettingsProviderException("cannot get ID for setting " +
														szSettingName + " (registered object: " +
														szRegisteredObject + ")");
				}

				if (objResultUser == null)
				{
					throw new SettingsProviderException("cannot get ID for user " + szUsername);
				}

				// make string				
				string sSQL;
				sSQL = "INSERT INTO SettingsUserRelation (UserID, SettingsID, ValueAsBool) VALUES(";
				sSQL = sSQL + objResultUser.ToString() + ", " + objResult.ToString();

				sSQL += ", ";
				if (bSettingValue == true)
				{
					// The boolean goes in as a literal in the SQL text, so no parameter is added
					// to this command.
					sSQL += " true ";
				}
				else
				{
					sSQL += " false ";
				}
				sSQL += ")";

				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				CloseConnection();
				throw new SettingsProviderException("Cannot update user setting " + szSettingName +
													": " + e.Message);
			}
		}

		public void InsertUserSetting(string szUsername, 
									 string szRegisteredObject, 
									 string szSettingName,
									 int iSettingValue)
		{
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// get the settingsid
				object objResult = this.GetSettingID(szRegisteredObject, szSettingName);
				object objResultUser = this.GetUserID(szUsername);
				if (objResult == null)
				{
					throw new SettingsProviderException("cannot get ID for setting " +
														szSettingName + " (registered object: " +
														szRegisteredObject + ")");
				}

				if (objResultUser == null)
				{
					throw new SettingsProviderException("cannot get ID for user " + szUsername);
				}

				// make string				
				string sSQL;
				sSQL = "INSERT INTO SettingsUserRelation (UserID, SettingsID, ValueAsInt) VALUES(";
				sSQL = sSQL + objResultUser.ToString() + ", " + objResult.ToString();

				sSQL += ", ";
				sSQL += iSettingValue.ToString();
				sSQL += ")";

				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				CloseConnection();
				throw new SettingsProviderException("Cannot update user setting " + szSettingName +
													": " + e.Message);
			}
		}

		public void InsertUserSetting(string szUsername, 
									 string szRegisteredObject, 
									 string szSettingName,
									 double dSettingValue)
		{
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// get the settingsid
				object objResult = this.GetSettingID(szRegisteredObject, szSettingName);
				object objResultUser = this.GetUserID(szUsername);
				if (objResult == null)
				{
					throw new SettingsProviderException("cannot get ID for setting " +
														szSettingName + " (registered object: " +
														szRegisteredObject + ")");
				}

				if (objResultUser == null)
				{
					throw new SettingsProviderException("cannot get ID for user " + szUsername);
				}

				// make string				
				string sSQL;

				// Get the decimal separator to make sure the new setting has always a "." as decimal point
				System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
				// With en-US formatting a value such as 0.25 is always written with "." between
				// the digits.
				string sEnNumber = dSettingValue.ToString(ci.NumberFormat);

				sSQL = "INSERT INTO SettingsUserRelation (UserID, SettingsID, ValueAsDouble) VALUES(";
				sSQL = sSQL + objResultUser.ToString() + ", " + objResult.ToString();

				sSQL += ", ";
				sSQL += sEnNumber;
				sSQL += ")";

				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				CloseConnection();
				throw new SettingsProviderException("Cannot update user setting " + szSettingName +
													": " + e.Message);
			}
		}

		public void DeleteUserSetting(string szUsername, 
									  string szRegisteredObject, 
									  string szSettingName)
		{
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// get the settingsid
				object objResult = this.GetSettingID(szRegisteredObject, szSettingName);
				object objResultUser = this.GetUserID(szUsername);
				if (objResult == null)
				{
					throw new SettingsProviderException("cannot get ID for setting " +
														szSettingName + " (registered object: " +
														szRegisteredObject + ")");
				}

				if (objResultUser == null)
				{
					throw new SettingsProviderException("cannot get ID for user " + szUsername);
				}

				// make string				
				string sSQL;
				// Both ids are written as numeric literals, matching the id columns.
				sSQL = "DELETE * FROM SettingsUserRelation WHERE SettingsID=";
				sSQL += objResult.ToString();
				sSQL += " AND ";
				sSQL += "UserID=";
				sSQL += objResultUser.ToString();

				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
					m_dbCon);
				dbCmd.CommandText = sSQL;
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				CloseConnection();
				throw new SettingsProviderException("Cannot delete user setting " + szSettingName +
					": " + e.Message);
			}
		}

		public void DeleteUserSettings(string szUsername, 
									   string szRegisteredObject)
		{
			try
			{
				if (m_dbCon == null)
				{
					this.OpenConnection();
				}

				// Construct the delete string
				string sSQL  =  "DELETE * FROM SettingsUserRelation AS sur WHERE sur.UserID IN ";
				sSQL += "(SELECT ID FROM UserLogin WHERE Username = ?";
				sSQL += ") AND sur.SettingsID IN ";
				
				sSQL += "(SELECT ID FROM Settings AS RegisteredObjectID WHERE RegisteredObjectID IN (SELECT ID FROM RegisteredObjects WHERE Name = ?";
				sSQL += "))";
				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				AddParameter(dbCmd, szUsername);
				AddParameter(dbCmd, szRegisteredObject);
				dbCmd.ExecuteNonQuery();
			} 
			catch(Exception e)
			{
				CloseConnection();
				throw new SettingsProviderException("Cannot delete user settings : " +
													 e.Message);
			}
		}
		#endregion

		/// <summary>
		/// Returns the id of the first matching setting, or null when none matches; callers use
		/// null as "does not exist".
		/// </summary>
		private object GetSettingID(string szRegisteredObject, string szSettingName)
		{
			// Uses m_dbCon without opening it, so callers must open the connection first.
			try
			{
				// define the select id statement
				string sSQL  =  "SELECT s.ID ";
				sSQL += "FROM Settings s, RegisteredObjects ro ";
				sSQL = sSQL + "WHERE ro.Name=?";
				sSQL = sSQL + " AND ro.ID=s.RegisteredObjectID AND s.Name=?";

				// execute id statement		
				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				AddParameter(dbCmd, szRegisteredObject);
				AddParameter(dbCmd, szSettingName);
				object objResult = dbCmd.ExecuteScalar();

				return objResult;
			}
			catch(Exception e)
			{
				throw new SettingsProviderException("cannot get setting id : " + e.Message);
			}
		}

		/// <summary>
		/// Returns the first matching user id or null; the caller must have opened the connection.
		/// </summary>
		private object GetUserID(string szUsername)
		{
			try
			{
				// define the select id statement
				string sSQL  =  "SELECT u.ID ";
				sSQL += "FROM UserLogin u ";
				sSQL = sSQL + "WHERE u.Username=?";

				// execute id statement		
				IDbCommand dbCmd = DBAccessFabric.GetCommandObject(m_szDatabaseType,
																   m_dbCon);
				dbCmd.CommandText = sSQL;
				AddParameter(dbCmd, szUsername);
				object objResult = dbCmd.ExecuteScalar();

				return objResult;
			}
			catch(Exception e)
			{
				throw new SettingsProviderException("cannot get setting id : " + e.Message);
			}
		}

		private static void AddParameter(IDbCommand dbCmd, object objValue)
		{
			IDbDataParameter dbParam = dbCmd.CreateParameter();
			// A null value is sent as an empty string rather than as a database null.
			dbParam.Value = (objValue == null) ? string.Empty : objValue;
			dbCmd.Parameters.Add(dbParam);
		}
	}
}
