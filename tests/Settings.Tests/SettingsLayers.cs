using System;
using System.IO;
using norvalin.Utilities.DBAccess;
using SettingsProvider;

namespace Settings.Tests
{
    /// <summary>
    /// Opens 061's Settings on one of its two layers: "XML" on a fresh copy of the shipped settings
    /// file, "DB" on the database loaded from 061_SettingsProvider/sql (connection from PGTEST_*).
    /// </summary>
    internal static class SettingsLayers
    {
        public static string Store(string layer)
        {
            if (layer == "XML")
            {
                string file = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".xml");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml"), file);
                return file;
            }
            return string.Format("Host={0};Username={1};Password={2};Database=settingsprovider;",
                Environment.GetEnvironmentVariable("PGTEST_HOST"),
                Environment.GetEnvironmentVariable("PGTEST_USER"),
                Environment.GetEnvironmentVariable("PGTEST_PASSWORD"));
        }

        public static SettingsProvider.Settings Open(string layer, string store)
        {
            return new SettingsProvider.Settings(layer == "XML" ? SettingsProvider.Settings.szcDatabaseTypeXML : DBAccessFabric.szTypeJetOnPostgreSql, store);
        }

        public static string NewUser()
        {
            return "TEST\\u" + Guid.NewGuid().ToString("N");
        }
    }
}
