using System.Data;

namespace SettingsProvider
{
	/// <summary>
	/// Contract of the settings data layer: reads of defaults and user values, plus per-type
	/// insert, update and delete of user values.
	/// </summary>
	internal interface ISettingsDataLayer
	{
		void OpenConnection();
		void CloseConnection();
		int GetDefaultSettings(string szRegisteredObject, DataSet dataSet);
		bool HasDefaultSetting(string szRegisteredObject, string szSettingName);
		int GetUserSettings(string szUser, 
			string szRegisteredObject, 
			DataSet dataSet);
		int GetUser(DataSet dataSet, string szName);
		/// <summary>
		/// The returned number carries no row count; failures are reported only through exceptions.
		/// </summary>
		int InsertUser(string szUser);
		bool HasUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName);
		/// <summary>
		/// An update expects an existing user value row; a missing one is reported as an exception,
		/// not inserted.
		/// </summary>
		void UpdateUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			string szSettingValue);
		void UpdateUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			bool bSettingValue);
		void UpdateUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			int iSettingValue);
		void UpdateUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			double dSettingValue);
		void InsertUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			string szSettingValue);
		void InsertUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			bool bSettingValue);
		void InsertUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			int iSettingValue);
		void InsertUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName,
			double dSettingValue);
		void DeleteUserSetting(string szUsername, 
			string szRegisteredObject, 
			string szSettingName);
		void DeleteUserSettings(string szUsername, 
			string szRegisteredObject);
	}
}
