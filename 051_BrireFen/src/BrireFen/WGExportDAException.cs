/*
 * Declares an exception derived from WGExportException whose constructors only pass their
 * arguments to the base.
 */
namespace BrireFen
{
  public class WGExportDAException: WGExportException
  {
    #region CTOR

    public WGExportDAException(string message) : base(message)
    {}

    public WGExportDAException(string message, int errorCode) : base(message, errorCode)
    {}

    #endregion

  }

}
