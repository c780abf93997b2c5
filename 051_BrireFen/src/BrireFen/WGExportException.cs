using System;

namespace BrireFen
{
  /// <summary>
  /// An export failure; ErrorCode becomes the export's exit code (WGExportHandler.ExitCode).
  /// </summary>
  public class WGExportException : Exception
  {
    private int m_ErrorCode;

    public WGExportException(string message) : this(message, 1)
    {}

    public WGExportException(string message, int errorCode) : base(message)
    {
      m_ErrorCode = errorCode;
    }

    public int ErrorCode
    {
      get { return m_ErrorCode; }
    }
  }
}
