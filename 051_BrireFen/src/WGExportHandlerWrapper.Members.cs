/*
 * Supplies the concrete export steps for the handler. DoExport saves the scan through WGViewerScan
 * and, only when requested and the save returned 0, exports the findings. It also sums the space
 * the export needs and sends every log call to one Logger. DoExport stores its target path so that
 * DoAdditionalExports_Internal can later write the findings to the same folder.
 */
using System;
using System.Collections.Generic;
using BrireFen;
using norvaLin.Utilities.Logging;

/// <summary>
/// The members of the concrete handler that the native viewer's part supplies. The scan comes from
/// WGViewerScan, the stand-in for the viewer's export (stubs/JHiWGExport).
/// </summary>
public partial class WGExportHandlerWrapper
{
  private WGViewerScan m_Scan;
  private Logger m_Logger = new Logger("WGExportHandlerWrapper");

  public WGExportHandlerWrapper(HIPLANINFO info, WGViewerScan scan, String wgViewerSourceDir)
    : base(info)
  {
    m_Scan = scan;
    m_WGViewerSourceDir = wgViewerSourceDir;
    Findings = scan.Findings;
  }

  protected override string WGViewerSourceDir
  {
    get { return m_WGViewerSourceDir; }
  }

  protected override IList<string> GetAdditionalSteps()
  {
    // the viewer's findings go with the scan's step
    return null;
  }

  public override long CalculateRequiredSpace()
  {
    long attachments = 0;
    foreach (System.IO.FileInfo file in AttachedFiles)
      attachments += file.Length;
    // Adds the scan size, the viewer folder size and the attachment lengths; for example, 600 + 50
    // + 10 gives 660. CheckCDBurnerReadiness compares this total with the disc's free space.
    m_requiredSpaceForExport = m_Scan.Size + DirectorySize(m_WGViewerSourceDir) + attachments;
    return m_requiredSpaceForExport;
  }

  private string m_ExportPath;

  protected override int DoExport(string path)
  {
    m_ExportPath = path;
    // The delegate lets the scan poll m_RequestedAbort while it saves, and its progress is
    // reported to the current step.
    int exitCode = m_Scan.Save(path, AnonymousPatient, FireProgressOfCurrentExportStep, delegate { return m_RequestedAbort; });
    if (exitCode == 0 && ExportFindings)
      DoAdditionalExports();
    return exitCode;
  }

  private void DoAdditionalExports_Internal()
  {
    m_Scan.SaveFindings(m_ExportPath);
  }

  public override void LogDebug(String message) { m_Logger.Debug(message); }
  public override void LogInfo(String message) { m_Logger.Info(message); }
  public override void LogException(Exception ex) { m_Logger.Error(ex.ToString()); }
  public override void LogWarn(String message) { m_Logger.Warn(message); }
}
