using System;
using SettingsProvider;
using Xunit;

namespace Settings.Tests
{
    /// <summary>The jobs of 061, each on the XML file layer and on the database layer.</summary>
    public class SettingsTests
    {
        [Theory, InlineData("XML"), InlineData("DB")]
        public void FillsDefaultAndUserSettingsOfARegisteredObject(string layer)
        {
            // Each layer opens its own store, so the two layers never share rows.
            var settings = SettingsLayers.Open(layer, SettingsLayers.Store(layer));
            // A new user per test, so that no user settings exist at first.
            string user = SettingsLayers.NewUser();

            // The Viewer object has four defaults: Caption, ShowScale, Zoom and Gamma.
            Assert.Equal(4, settings.FillDefaultSettings("Viewer"));
            Assert.Equal(0, settings.FillUserSettings(user, "Viewer"));
            // The write goes to the user and object last filled; no user is passed.
            settings.UpdateOrInsertUserSetting("Zoom", 150);
            Assert.Equal(1, settings.FillUserSettings(user, "Viewer"));
            // An unknown object gives no settings rather than an error.
            Assert.Equal(0, settings.FillDefaultSettings("NoSuchObject"));
            settings.CloseConnection();
        }

        [Theory, InlineData("XML"), InlineData("DB")]
        public void ReadsEachTypeWithAndWithoutADefault(string layer)
        {
            var settings = SettingsLayers.Open(layer, SettingsLayers.Store(layer));
            settings.FillUserSettings(SettingsLayers.NewUser(), "Viewer");

            // No user value yet: the user getters fall back to the default settings.
            Assert.Equal("Volume", settings.GetUserSettingStringValue("Caption"));
            Assert.True(settings.GetUserSettingBoolValue("ShowScale"));
            Assert.Equal(100, settings.GetUserSettingIntValue("Zoom"));
            Assert.Equal(1.5, settings.GetUserSettingDoubleValue("Gamma"));
            Assert.Equal("Volume", settings.GetDefaultSettingStringValue("Caption", "x"));
            Assert.True(settings.GetDefaultSettingBoolValue("ShowScale", false));
            Assert.Equal(100, settings.GetDefaultSettingIntValue("Zoom", 7));
            Assert.Equal(1.5, settings.GetDefaultSettingDoubleValue("Gamma", 2.5));

            // A missing setting, or one of another type, gives the caller's default.
            Assert.Equal("x", settings.GetUserSettingStringValue("Missing", "x"));
            Assert.False(settings.GetUserSettingBoolValue("Missing", false));
            // Caption holds a string, so the int getter gives the caller's default.
            Assert.Equal(7, settings.GetUserSettingIntValue("Caption", 7));
            // Zoom holds an int; the double getter does not convert it, so it gives 2.5.
            Assert.Equal(2.5, settings.GetUserSettingDoubleValue("Zoom", 2.5));
            // Without a default a missing setting reads as null, false, 0 or 0.0.
            Assert.Null(settings.GetDefaultSettingStringValue("Missing"));
            Assert.False(settings.GetDefaultSettingBoolValue("Missing"));
            Assert.Equal(0, settings.GetDefaultSettingIntValue("Missing"));
            Assert.Equal(0.0, settings.GetDefaultSettingDoubleValue("Missing"));
            settings.CloseConnection();
        }

        [Theory, InlineData("XML"), InlineData("DB")]
        public void InsertsAndUpdatesAUserAndAUserSettingOfEachType(string layer)
        {
            string store = SettingsLayers.Store(layer);
            string user = SettingsLayers.NewUser();
            var settings = SettingsLayers.Open(layer, store);
            settings.FillUserSettings(user, "Viewer");

            settings.UpdateOrInsertUserSetting("Caption", "Implant");
            settings.UpdateOrInsertUserSetting("ShowScale", false);
            settings.UpdateOrInsertUserSetting("Zoom", 150);
            settings.UpdateOrInsertUserSetting("Gamma", 0.8);
            Assert.Equal("Implant", settings.GetUserSettingStringValue("Caption"));
            Assert.False(settings.GetUserSettingBoolValue("ShowScale", true));
            Assert.Equal(150, settings.GetUserSettingIntValue("Zoom"));
            Assert.Equal(0.8, settings.GetUserSettingDoubleValue("Gamma", 2.5));
            // A user value of another type gives the caller's default too.
            Assert.Equal(7, settings.GetUserSettingIntValue("Caption", 7));

            // The second write of each setting updates the row written first.
            settings.UpdateOrInsertUserSetting("Caption", "Nerve");
            settings.UpdateOrInsertUserSetting("ShowScale", true);
            settings.UpdateOrInsertUserSetting("Zoom", 75);
            settings.UpdateOrInsertUserSetting("Gamma", 2.25);
            // Still four after eight writes, because each second write replaced the first.
            Assert.Equal(4, settings.FillUserSettings(user, "Viewer"));
            settings.CloseConnection();

            // What was written is there for the next Settings on the same file or database.
            var reopened = SettingsLayers.Open(layer, store);
            Assert.Equal(4, reopened.FillUserSettings(user, "Viewer"));
            Assert.Equal("Nerve", reopened.GetUserSettingStringValue("Caption"));
            Assert.True(reopened.GetUserSettingBoolValue("ShowScale"));
            Assert.Equal(75, reopened.GetUserSettingIntValue("Zoom", 1));
            Assert.Equal(2.25, reopened.GetUserSettingDoubleValue("Gamma"));
            reopened.CloseConnection();
        }

        [Theory, InlineData("XML"), InlineData("DB")]
        public void TellsWhetherADefaultOrUserSettingExists(string layer)
        {
            var settings = SettingsLayers.Open(layer, SettingsLayers.Store(layer));
            string user = SettingsLayers.NewUser();
            // The user is filled for the Closing object, so the setting written below belongs to
            // Closing.
            settings.FillUserSettings(user, "Closing");

            Assert.True(settings.HasDefaultSetting("Closing", "whatToDo"));
            Assert.False(settings.HasDefaultSetting("Closing", "Zoom"));
            Assert.False(settings.HasUserSetting(user, "Closing", "whatToDo"));
            settings.UpdateOrInsertUserSetting("whatToDo", "noExport");
            Assert.True(settings.HasUserSetting(user, "Closing", "whatToDo"));
            // A user setting exists only for the object it was written under.
            Assert.False(settings.HasUserSetting(user, "Viewer", "whatToDo"));
            settings.CloseConnection();
        }

        [Theory, InlineData("XML"), InlineData("DB")]
        public void DeletesOneAndThenAllOfTheCurrentUsersSettings(string layer)
        {
            var settings = SettingsLayers.Open(layer, SettingsLayers.Store(layer));
            string user = SettingsLayers.NewUser();
            settings.FillUserSettings(user, "Viewer");
            settings.UpdateOrInsertUserSetting("Zoom", 150);
            settings.UpdateOrInsertUserSetting("Gamma", 0.8);
            settings.UpdateOrInsertUserSetting("Caption", "Implant");

            settings.DeleteUserSettingCurrentUser("Viewer", "Zoom");
            Assert.False(settings.HasUserSetting(user, "Viewer", "Zoom"));
            // With the user's Zoom deleted, the default 100 answers again.
            Assert.Equal(100, settings.GetUserSettingIntValue("Zoom"));
            Assert.True(settings.HasUserSetting(user, "Viewer", "Gamma"));

            settings.DeleteUserSettingsCurrentUser("Viewer");
            Assert.False(settings.HasUserSetting(user, "Viewer", "Gamma"));
            Assert.False(settings.HasUserSetting(user, "Viewer", "Caption"));
            // The user's values are gone; the defaults answer again.
            settings.User = null;
            Assert.Equal(0, settings.FillUserSettings(user, "Viewer"));
            Assert.Equal(100, settings.GetUserSettingIntValue("Zoom"));
            settings.CloseConnection();
        }

        [Fact]
        public void AUserNameWithAnApostropheKeepsItsSettingsInTheFile()
        {
            string store = SettingsLayers.Store("XML");
            // The apostrophe must not break finding or updating the user's rows in the XML file.
            string user = "O'Brien" + SettingsLayers.NewUser();
            var settings = SettingsLayers.Open("XML", store);
            settings.FillUserSettings(user, "Viewer");
            settings.UpdateOrInsertUserSetting("Zoom", 150);
            settings.UpdateOrInsertUserSetting("Zoom", 75);
            settings.CloseConnection();

            var reopened = SettingsLayers.Open("XML", store);
            // Two writes of Zoom leave one setting, holding the later value.
            Assert.Equal(1, reopened.FillUserSettings(user, "Viewer"));
            Assert.Equal(75, reopened.GetUserSettingIntValue("Zoom"));
        }

        [Fact]
        public void AnUnknownDatabaseTypeIsRefused()
        {
            // The constructor refuses a database type it does not know.
            Assert.Throws<ArgumentException>(() => new SettingsProvider.Settings("Access", "Data Source=x.mdb;"));
        }

        [Fact]
        public void ADatabaseThatCannotBeOpenedIsReportedAsSettingsProviderException()
        {
            // Changing the database name makes the connection fail. The failure must surface
            // exactly as SettingsProviderException, since Assert.Throws does not accept a derived
            // type.
            Assert.Throws<SettingsProviderException>(() => SettingsLayers.Open("DB", SettingsLayers.Store("DB").Replace("settingsprovider", "nosuchdatabase")));
        }
    }
}
