/*
 * Extends the export handler with state for a native plugin and routes plugin calls into it.
 * Progress is converted to whole percent, a missing source directory fails the run check, and
 * additional exports are run through a synchronizing invoker when one is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using BrireFen;

partial class WGExportHandlerWrapper : WGExportHandler
{
  unsafe private CJPlugin *m_pActionHandler;
  unsafe private CJHiActionHandlerWGExport *m_pActionHandlerExport;
  private Boolean m_IsEncryption;
  private Boolean m_IsCompression; 
  private String m_WGViewerSourceDir;
  private ISynchronizeInvoke m_SyncInvoke;
  private long m_requiredSpaceForExport;

  // functions of the C++ plugin, we wrap
  public void FireProgressOfCurrentExportStep(float progress)
  {
    // Scales a fraction to percent and truncates, so 0.999 becomes 99, not 100.
    FireProgressEvent((int)(progress*100.0));
  }

  public void SetSynchronizeInvoke(ISynchronizeInvoke syncInvoke)
  {
    m_SyncInvoke = syncInvoke;
  }

  protected override bool CanRun()
  {
    // Throws rather than returning false, so the base checks never run without this directory.
    if (!Directory.Exists(m_WGViewerSourceDir))
    {
      throw new WGExportException(GetResourceString("WGExportHandler.WGViewerSourceDirectoryIsNotFound"));
    }

    return base.CanRun();
  }

  protected delegate void DoAdditionalExportsDelegate();

  protected void DoAdditionalExports()
  {
    if (m_SyncInvoke != null)
    {
      // Invoke waits for the call to finish on the invoker's thread; the return stops it from
      // running a second time here.
      m_SyncInvoke.Invoke(new DoAdditionalExportsDelegate(DoAdditionalExports_Internal), new object[0]);
      return;
    }

    DoAdditionalExports_Internal();
  }

  private VJHiDataManagerCBReco.EContainerType GetExportType()
  {
    return VJHiDataManagerCBReco.EContainerType.CT_WG_VIEWER;
  }
}
