using System;
using System.Collections.Generic;
using System.IO;

namespace BrireFen
{
  public partial class WGExportDialog
  {
    /// <summary>
    /// Hands the dialog's choices to the handler and starts the export; a refusal (no write
    /// access, no blank disc) is shown in the message line.
    /// </summary>
    private void m_ButtonOk_Click(Object sender, EventArgs e)
    {
      m_ExportHandler.BurnCD = m_RadioCdWriter.Checked;
      m_ExportHandler.AnonymousPatient = m_chBx_AnonymizePatient.Checked;
      m_ExportHandler.ExportFindings = m_chBx_ExportFindings.Checked;
      m_ExportHandler.AttachedFiles = new List<FileInfo>(m_attachedFiles);

      try
      {
        m_ButtonOk.Enabled = false;
        m_ExportHandler.Start();
      }
      catch (Exception ex)
      {
        ShowErrorMessage(ex.Message);
      }
      finally
      {
        m_ButtonOk.Enabled = !m_ExportHandler.Running;
      }
    }
  }
}
