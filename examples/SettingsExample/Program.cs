// Example for 061: opens the XML settings file and the settings database named in App.config,
// writes a user setting on each and reads it back.
// Usage: SettingsExample.exe [value of Closing/whatToDo] [user]
using System;
using System.Configuration;
using System.IO;
using norvalin.Utilities.DBAccess;
using SettingsProvider;

namespace SettingsExample
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string value = args.Length > 0 ? args[0] : "automaticExport";
            string user = args.Length > 1 ? args[1] : Settings.GetDefaultCurrentUser();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["SettingsFile"]);

            WriteAndRead(Settings.szcDatabaseTypeXML, file, user, value);
            WriteAndRead(DBAccessFabric.szTypeJetOnPostgreSql, ConfigurationManager.AppSettings["SettingsDatabase"], user, value);
        }

        private static void WriteAndRead(string type, string connection, string user, string value)
        {
            Settings settings = new Settings(type, connection);
            settings.FillUserSettings(user, "Closing");
            Console.WriteLine("{0}: Closing/whatToDo of {1} was '{2}'", type, user, settings.GetUserSettingStringValue("whatToDo"));
            settings.UpdateOrInsertUserSetting("whatToDo", value);
            Console.WriteLine("{0}: Closing/whatToDo of {1} is now '{2}'", type, user, settings.GetUserSettingStringValue("whatToDo"));
            settings.CloseConnection();
        }
    }
}
