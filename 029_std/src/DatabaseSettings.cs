/// <summary>
/// Plain holder of two public string fields; nothing here sets or checks them.
/// </summary>
internal class DatabaseSettings {
  public string settingsTarget;
  public string settingsConnection;
}
