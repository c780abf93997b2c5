using System.Windows.Forms;

namespace BrireFen
{
  /// <summary>
  /// A note from the planning data that the export dialog shows (warning or information).
  /// </summary>
  public struct HIPLANINFO
  {
    public bool Available;
    public string Message;
    public MessageBoxIcon MessageType;
  }
}
