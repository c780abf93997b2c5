using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace BrireFen
{
  public partial class WGExportDialog : Form, IWGExportEventListener
  {
    private WGExportHandler m_ExportHandler;
    private CheckBox m_chBx_AnonymizePatient;
    private CheckBox m_chBx_ExportFindings;
    private OpenFileDialog openFileDialog;
    private ListBox listBoxFiles;
    private ToolTip toolTip;
    private GroupBox m_groupBoxAttachment;
    private Button btnRemoveAttachment;
    private IList<FileInfo> m_attachedFiles;
    private IContainer components;
    private Button btnAddAttachment;
    private WGExportProgressControl m_ProgressControl;
    private PictureBox pictureBox1;
    private Panel panel2;
    private RadioButton m_RadioAlternateLoc;
    private Label m_LabelTargetLocation;
    private TextBox m_TextBoxAlternateLocation;
    private RadioButton m_RadioCdWriter;
    private Button m_ButtonBrowsDir;
    private Button m_ButtonCancel;
    private Button m_ButtonOk;
    private Label m_LabelHiPlanInfo;
    private ImageList m_ImageList;
    private PictureBox m_PictureBoxHiPlanInfo;
    private Panel panel1;
    private Label label1;
    private Label m_LabelMessage;
    private Panel m_PanelInformation;
    private FolderBrowserDialog m_FolderBrowserDialog;

    // call from ctor()
    private void InitializeDialog(WGExportHandler handler)
    {
      m_ExportHandler = handler;
      // add ourself as listener
      handler.AddEventListener(this);

      m_ProgressControl = new WGExportProgressControl(handler);

      m_TextBoxAlternateLocation.Text = m_ExportHandler.ExportDir;

      if (m_ExportHandler.CDRWAvailable)
      {
        m_RadioCdWriter.Visible = true;
        m_RadioCdWriter.Checked = true;

        m_RadioAlternateLoc.Checked = !m_RadioCdWriter.Checked;

        // sync other stuff with this
        OnExportTypeChanged();
      }
      else
      {
        m_RadioCdWriter.Visible = false;
        m_RadioAlternateLoc.Checked = true;

        m_RadioCdWriter.Checked = !m_RadioAlternateLoc.Checked;
      }

      // show warning if one exist 
      if (m_ExportHandler.HiPlanInfo.Available)
      {
        m_LabelHiPlanInfo.Visible = true;
        m_PictureBoxHiPlanInfo.Visible = true;
        m_LabelHiPlanInfo.Text = m_ExportHandler.HiPlanInfo.Message;
        if (m_LabelHiPlanInfo.Text != null)
        {
          m_LabelHiPlanInfo.Text = m_LabelHiPlanInfo.Text.Trim();
        }

        m_PictureBoxHiPlanInfo.Paint += new PaintEventHandler(OnPaintEventHandler);
      }
      else
      {
        m_LabelHiPlanInfo.Visible = false;
        m_PictureBoxHiPlanInfo.Visible = false;
      }

      // set export of findings selection
      m_chBx_ExportFindings.Enabled = (m_ExportHandler.Findings > 0);
      m_chBx_ExportFindings.Checked = m_chBx_ExportFindings.Enabled && m_ExportHandler.ExportFindings;

      ShowErrorMessage("");
    }

    // Begining Initial --> Process --> Confirm

    private void SwitchToExportProgressPage()
    {
      if (this.Controls.Contains(m_PanelInformation))
      {
        this.Controls.Remove(m_PanelInformation);

        m_ProgressControl.InitializeStatusItems();
        this.Controls.Add(m_ProgressControl);

        Text = WGExportHandler.GetResourceString("WGExportDialog.Title.ExportIsInProgress");
      }
    }

    private void SwitchToInitialPage()
    {
      if (this.Controls.Contains(m_ProgressControl))
      {
        this.Controls.Remove(m_ProgressControl);
        this.Controls.Add(m_PanelInformation);
      }
    }

    private void OnExportTypeChanged()
    {
      m_ExportHandler.BurnCD = m_RadioCdWriter.Checked;

      m_TextBoxAlternateLocation.Enabled = m_RadioAlternateLoc.Checked;
      m_ButtonBrowsDir.Enabled = m_RadioAlternateLoc.Checked;

      if (m_ExportHandler.BurnCD)
      {
        m_ButtonOk.Text = WGExportHandler.GetResourceString("WGExportDialog.Button.BurnCD.Text");
      }
      else
      {
        m_ButtonOk.Text = WGExportHandler.GetResourceString("WGExportDialog.Button.Copy.Text");
      }

      ShowSuccessMessage("");
    }

    private void ShowMessage(String message, Color color)
    {
      m_LabelMessage.ForeColor = color;
      m_LabelMessage.Text = message;
      m_LabelMessage.Update();
    }

    private void ShowErrorMessage(String message)
    {
      Color errorColor = Color.Red;
      ShowMessage(message, errorColor);
    }

    private void ShowSuccessMessage(String message)
    {
      Color successColor = Color.Green;
      ShowMessage(message, successColor);
    }

    private void OnPaintEventHandler(Object sender, PaintEventArgs args)
    { 
      // display HiPlan warning
      if (m_ExportHandler.HiPlanInfo.Available)
      {
        Icon icon;
        if (m_ExportHandler.HiPlanInfo.MessageType == MessageBoxIcon.Warning)
        {
          icon = SystemIcons.Warning;
        }
        else
        {
          icon = SystemIcons.Information;
        }

        Point clip = m_PictureBoxHiPlanInfo.Location;

        Graphics g = args.Graphics;
        g.DrawIcon(icon, 0, 0);
        g.Flush();

        m_PictureBoxHiPlanInfo.Update();
      }
    }

    // IWGExportEventListener callback methods
    private void OnExportStartCallBack()
    {
      ShowErrorMessage("");
      SwitchToExportProgressPage();
    }

    private void OnExportErrorCallBack(WGExportException ex)
    {
      if (ex.ErrorCode == (int)WGExportHandler.ExitCode.ABORTED)
      {
        m_ExportHandler.Abort(false);

        Close();
        return;
      }

      Text = WGExportHandler.GetResourceString("WGExportDialog.Title.ErrorWhileExporting");
      ShowErrorMessage(ex.Message);

      m_ButtonCancel.Enabled = false;

      OnFinish(ex.ErrorCode);
    }

    private void OnExportFinishCallBack(int exitCode)
    {
      if (exitCode == (int)WGExportHandler.ExitCode.EXIT_OK)
      {
        ShowSuccessMessage(WGExportHandler.GetResourceString("WGExportDialog.Message.ExportCompleted"));
        Text = WGExportHandler.GetResourceString("WGExportDialog.Title.ExportCompleted");
      }

      m_ButtonCancel.Enabled = true;
      m_ButtonCancel.Text = WGExportHandler.GetResourceString("WGExportDialog.Button.OK.Text");
      m_ButtonCancel.DialogResult = DialogResult.OK;

      m_ButtonOk.Visible = false;
    }

    // IWGExportEventListener
    public virtual void OnStart()
    {
      if (InvokeRequired)
      {
        Invoke(new OnStartDelegate(OnExportStartCallBack));
        return;
      }

      OnExportStartCallBack();
    }

    public virtual void OnFinish(int exitCode)
    {
      if (InvokeRequired)
      {
        Invoke(new OnFinishDelegate(OnExportFinishCallBack), exitCode);
        return;
      }

      OnExportFinishCallBack(exitCode);
    }

    public virtual void OnError(WGExportException ex)
    {
      if (InvokeRequired)
      {
        Invoke(new OnErrorDelegate(OnExportErrorCallBack), ex);
        return;
      }

      OnExportErrorCallBack(ex);
    }

    public virtual void OnStepBegin(int stepId, int totalProgress)
    {
      if (m_ProgressControl.InvokeRequired)
      {
        m_ProgressControl.Invoke(new OnStepBeginDelegate(m_ProgressControl.OnStepBegin), stepId, totalProgress);
        return;
      }

      m_ProgressControl.OnStepBegin(stepId, totalProgress);
    }

    public virtual void OnProgress(int progress)
    {
      if (m_ProgressControl.InvokeRequired)
      {
        m_ProgressControl.Invoke(new OnStepProgressDelegate(m_ProgressControl.OnProgress), progress);
        return;
      }

      m_ProgressControl.OnProgress(progress);
    }

    public virtual void OnStepEnd(int stepId, int exitCode)
    {
      if (m_ProgressControl.InvokeRequired)
      {
        m_ProgressControl.Invoke(new OnStepEndDelegate(m_ProgressControl.OnStepEnd), stepId, exitCode);
        return;
      }

      m_ProgressControl.OnStepEnd(stepId, exitCode);
    }

    public WGExportDialog(WGExportHandler handler)
    {
      Boolean success = false;
      try
      {
        InitializeComponent();

        InitializeDialog(handler);

        // list of attached files
        BindingList<FileInfo> attachedFiles = new BindingList<FileInfo>();
        m_attachedFiles = attachedFiles;

        listBoxFiles.DataSource = attachedFiles;
        listBoxFiles.Format += listBoxFiles_Format;
        // Set ToolTip for listBoxFiles.
        toolTip.AutomaticDelay = 250;

        success = true;
      }
      finally
      {
        if (!success) Dispose();
      }
    }

    #region WGExportDialog.designer.cs

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          if (components != null)
          {
            components.Dispose();
            components = null;
          }
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        base.Dispose(disposing);
      }
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WGExportDialog));
      this.m_ButtonCancel = new System.Windows.Forms.Button();
      this.m_ButtonOk = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.m_PictureBoxHiPlanInfo = new System.Windows.Forms.PictureBox();
      this.m_LabelHiPlanInfo = new System.Windows.Forms.Label();
      this.m_ImageList = new System.Windows.Forms.ImageList(this.components);
      this.m_FolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
      this.m_LabelMessage = new System.Windows.Forms.Label();
      this.m_PanelInformation = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.m_chBx_ExportFindings = new System.Windows.Forms.CheckBox();
      this.listBoxFiles = new System.Windows.Forms.ListBox();
      this.m_chBx_AnonymizePatient = new System.Windows.Forms.CheckBox();
      this.m_RadioAlternateLoc = new System.Windows.Forms.RadioButton();
      this.m_LabelTargetLocation = new System.Windows.Forms.Label();
      this.m_TextBoxAlternateLocation = new System.Windows.Forms.TextBox();
      this.m_RadioCdWriter = new System.Windows.Forms.RadioButton();
      this.m_ButtonBrowsDir = new System.Windows.Forms.Button();
      this.m_groupBoxAttachment = new System.Windows.Forms.GroupBox();
      this.btnRemoveAttachment = new System.Windows.Forms.Button();
      this.btnAddAttachment = new System.Windows.Forms.Button();
      this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxHiPlanInfo)).BeginInit();
      this.m_PanelInformation.SuspendLayout();
      this.panel2.SuspendLayout();
      this.m_groupBoxAttachment.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_ButtonCancel
      // 
      this.m_ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.m_ButtonCancel, "m_ButtonCancel");
      this.m_ButtonCancel.Name = "m_ButtonCancel";
      this.m_ButtonCancel.UseVisualStyleBackColor = true;
      this.m_ButtonCancel.Click += new System.EventHandler(this.m_ButtonCancel_Click);
      // 
      // m_ButtonOk
      // 
      resources.ApplyResources(this.m_ButtonOk, "m_ButtonOk");
      this.m_ButtonOk.Name = "m_ButtonOk";
      this.m_ButtonOk.UseVisualStyleBackColor = true;
      this.m_ButtonOk.Click += new System.EventHandler(this.m_ButtonOk_Click);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(117)))), ((int)(((byte)(173)))));
      this.panel1.Controls.Add(this.pictureBox1);
      this.panel1.Controls.Add(this.label1);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // pictureBox1
      // 
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(117)))), ((int)(((byte)(173)))));
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.ForeColor = System.Drawing.Color.White;
      this.label1.Name = "label1";
      // 
      // m_PictureBoxHiPlanInfo
      // 
      resources.ApplyResources(this.m_PictureBoxHiPlanInfo, "m_PictureBoxHiPlanInfo");
      this.m_PictureBoxHiPlanInfo.Name = "m_PictureBoxHiPlanInfo";
      this.m_PictureBoxHiPlanInfo.TabStop = false;
      // 
      // m_LabelHiPlanInfo
      // 
      resources.ApplyResources(this.m_LabelHiPlanInfo, "m_LabelHiPlanInfo");
      this.m_LabelHiPlanInfo.Name = "m_LabelHiPlanInfo";
      // 
      // m_ImageList
      // 
      this.m_ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImageList.ImageStream")));
      this.m_ImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.m_ImageList.Images.SetKeyName(0, "Cancel.png");
      this.m_ImageList.Images.SetKeyName(1, "OK.png");
      this.m_ImageList.Images.SetKeyName(2, "Dock.png");
      this.m_ImageList.Images.SetKeyName(3, "Critical.png");
      this.m_ImageList.Images.SetKeyName(4, "Warning.png");
      this.m_ImageList.Images.SetKeyName(5, "CD.png");
      this.m_ImageList.Images.SetKeyName(6, "RightArrow.png");
      // 
      // m_FolderBrowserDialog
      // 
      resources.ApplyResources(this.m_FolderBrowserDialog, "m_FolderBrowserDialog");
      // 
      // m_LabelMessage
      // 
      resources.ApplyResources(this.m_LabelMessage, "m_LabelMessage");
      this.m_LabelMessage.ForeColor = System.Drawing.Color.Red;
      this.m_LabelMessage.Name = "m_LabelMessage";
      // 
      // m_PanelInformation
      // 
      resources.ApplyResources(this.m_PanelInformation, "m_PanelInformation");
      this.m_PanelInformation.Controls.Add(this.m_LabelHiPlanInfo);
      this.m_PanelInformation.Controls.Add(this.m_PictureBoxHiPlanInfo);
      this.m_PanelInformation.Controls.Add(this.panel2);
      this.m_PanelInformation.Name = "m_PanelInformation";
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.m_chBx_ExportFindings);
      this.panel2.Controls.Add(this.listBoxFiles);
      this.panel2.Controls.Add(this.m_chBx_AnonymizePatient);
      this.panel2.Controls.Add(this.m_RadioAlternateLoc);
      this.panel2.Controls.Add(this.m_LabelTargetLocation);
      this.panel2.Controls.Add(this.m_TextBoxAlternateLocation);
      this.panel2.Controls.Add(this.m_RadioCdWriter);
      this.panel2.Controls.Add(this.m_ButtonBrowsDir);
      this.panel2.Controls.Add(this.m_groupBoxAttachment);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // m_chBx_ExportFindings
      // 
      resources.ApplyResources(this.m_chBx_ExportFindings, "m_chBx_ExportFindings");
      this.m_chBx_ExportFindings.Name = "m_chBx_ExportFindings";
      this.m_chBx_ExportFindings.UseVisualStyleBackColor = true;
      // 
      // listBoxFiles
      // 
      this.listBoxFiles.FormattingEnabled = true;
      resources.ApplyResources(this.listBoxFiles, "listBoxFiles");
      this.listBoxFiles.Name = "listBoxFiles";
      this.listBoxFiles.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBoxFiles_MouseMove);
      this.listBoxFiles.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxFiles_KeyDown);
      // 
      // m_chBx_AnonymizePatient
      // 
      resources.ApplyResources(this.m_chBx_AnonymizePatient, "m_chBx_AnonymizePatient");
      this.m_chBx_AnonymizePatient.Name = "m_chBx_AnonymizePatient";
      this.m_chBx_AnonymizePatient.UseVisualStyleBackColor = true;
      // 
      // m_RadioAlternateLoc
      // 
      resources.ApplyResources(this.m_RadioAlternateLoc, "m_RadioAlternateLoc");
      this.m_RadioAlternateLoc.Name = "m_RadioAlternateLoc";
      this.m_RadioAlternateLoc.UseVisualStyleBackColor = true;
      this.m_RadioAlternateLoc.CheckedChanged += new System.EventHandler(this.m_RadioAlternateLoc_CheckedChanged);
      // 
      // m_LabelTargetLocation
      // 
      this.m_LabelTargetLocation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      resources.ApplyResources(this.m_LabelTargetLocation, "m_LabelTargetLocation");
      this.m_LabelTargetLocation.Name = "m_LabelTargetLocation";
      // 
      // m_TextBoxAlternateLocation
      // 
      resources.ApplyResources(this.m_TextBoxAlternateLocation, "m_TextBoxAlternateLocation");
      this.m_TextBoxAlternateLocation.Name = "m_TextBoxAlternateLocation";
      this.m_TextBoxAlternateLocation.ReadOnly = true;
      // 
      // m_RadioCdWriter
      // 
      resources.ApplyResources(this.m_RadioCdWriter, "m_RadioCdWriter");
      this.m_RadioCdWriter.Checked = true;
      this.m_RadioCdWriter.Name = "m_RadioCdWriter";
      this.m_RadioCdWriter.TabStop = true;
      this.m_RadioCdWriter.UseVisualStyleBackColor = true;
      this.m_RadioCdWriter.CheckedChanged += new System.EventHandler(this.m_RadioCdWriter_CheckedChanged);
      // 
      // m_ButtonBrowsDir
      // 
      resources.ApplyResources(this.m_ButtonBrowsDir, "m_ButtonBrowsDir");
      this.m_ButtonBrowsDir.Name = "m_ButtonBrowsDir";
      this.m_ButtonBrowsDir.UseVisualStyleBackColor = true;
      this.m_ButtonBrowsDir.Click += new System.EventHandler(this.m_ButtonBrowsDir_Click);
      // 
      // m_groupBoxAttachment
      // 
      this.m_groupBoxAttachment.Controls.Add(this.btnRemoveAttachment);
      this.m_groupBoxAttachment.Controls.Add(this.btnAddAttachment);
      resources.ApplyResources(this.m_groupBoxAttachment, "m_groupBoxAttachment");
      this.m_groupBoxAttachment.Name = "m_groupBoxAttachment";
      this.m_groupBoxAttachment.TabStop = false;
      // 
      // btnRemoveAttachment
      // 
      resources.ApplyResources(this.btnRemoveAttachment, "btnRemoveAttachment");
      this.btnRemoveAttachment.Name = "btnRemoveAttachment";
      this.btnRemoveAttachment.UseVisualStyleBackColor = true;
      this.btnRemoveAttachment.Click += new System.EventHandler(this.btnRemoveAttachment_Click);
      // 
      // btnAddAttachment
      // 
      resources.ApplyResources(this.btnAddAttachment, "btnAddAttachment");
      this.btnAddAttachment.Name = "btnAddAttachment";
      this.btnAddAttachment.UseVisualStyleBackColor = true;
      this.btnAddAttachment.Click += new System.EventHandler(this.buttonAttachFiles_Click);
      // 
      // openFileDialog
      // 
      resources.ApplyResources(this.openFileDialog, "openFileDialog");
      this.openFileDialog.Multiselect = true;
      this.openFileDialog.RestoreDirectory = true;
      // 
      // WGExportDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.m_LabelMessage);
      this.Controls.Add(this.m_PanelInformation);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.m_ButtonOk);
      this.Controls.Add(this.m_ButtonCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.Name = "WGExportDialog";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_PictureBoxHiPlanInfo)).EndInit();
      this.m_PanelInformation.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.m_groupBoxAttachment.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion

    private String GetLocationFromUser(String dialogCaption, String helperMessage, String initialPath)
    {
      // shows folder browser dialog locating at 'initialPath'.
      String completePath;
      String searchableDir = null;
      if (!String.IsNullOrEmpty(initialPath) && Directory.Exists(searchableDir))
      {
        completePath = initialPath;
      }
      else
      {
        completePath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
      }

      // also make sure that it is a directory we can browse for selection
      String browseableDir = completePath;
      if (!Directory.Exists(completePath))
      {
        browseableDir = Directory.GetParent(completePath).ToString();
      }

      if ((dialogCaption == null) && (helperMessage == null))
      {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(WGExportDialog));
        resources.ApplyResources(m_FolderBrowserDialog, "m_FolderBrowserDialog");
      }
      else
      {
        m_FolderBrowserDialog.Description = String.Format("{0}\r\n{1}", dialogCaption, helperMessage);
      }

      m_FolderBrowserDialog.SelectedPath = browseableDir;
      if (DialogResult.OK == m_FolderBrowserDialog.ShowDialog())
      {
        return m_FolderBrowserDialog.SelectedPath;
      }

      return initialPath;
    }

    private void m_RadioAlternateLoc_CheckedChanged(Object sender, EventArgs e)
    {
      m_RadioCdWriter.Checked = !m_RadioAlternateLoc.Checked;
      OnExportTypeChanged();
    }

    private void m_RadioCdWriter_CheckedChanged(Object sender, EventArgs e)
    {
      m_RadioAlternateLoc.Checked = !m_RadioCdWriter.Checked;
      OnExportTypeChanged();
    }

    private void m_ButtonBrowsDir_Click(Object sender, EventArgs e)
    {
      String newPath = GetLocationFromUser(null, null, m_ExportHandler.ExportDir);
      if (newPath.Length > 0)
      {
        m_ExportHandler.ExportDir = newPath;
        m_TextBoxAlternateLocation.Text = newPath;
      }
    }

    private void m_ButtonCancel_Click(Object sender, EventArgs e)
    {
      if (m_ExportHandler.Running)
      {
        m_ButtonCancel.DialogResult = DialogResult.None;

        if (DialogResult.Yes == MessageBox.Show(WGExportHandler.GetResourceString("WGExportDialog.MessageBox.ConfirmCancel.Text"), 
          WGExportHandler.GetResourceString("WGExportDialog.MessageBox.ConfirmCancel.Title"), 
          MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
        {
          // we say OK that's it
          m_ButtonCancel.Enabled = false;

          String message = WGExportHandler.GetResourceString("WGExportDialog.Message.ExportCancelling");

          m_ExportHandler.RemoveEventListener(this);
          // make sure WGExportHandler is not left running
          m_ExportHandler.Abort(m_ExportHandler.AsyncCDBurning);

          // exit clean
          DialogResult = DialogResult.Cancel;
          Close();
        }
      }
      else
      {
        m_ButtonCancel.DialogResult = DialogResult.Cancel;
        Close();
      }
    }

    private void buttonAttachFiles_Click(Object sender, EventArgs e)
    {
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        String[] FileNames = openFileDialog.FileNames;
        for (int i = 0; i < FileNames.Length; i++)
        {
          String fileName = FileNames[i];
          m_attachedFiles.Add(new FileInfo(fileName));
        }
      }

      btnRemoveAttachment.Enabled = (m_attachedFiles.Count > 0);
    }

    private void listBoxFiles_Format(Object sender, ListControlConvertEventArgs e)
    {
      FileInfo fileInfo = (FileInfo)e.ListItem;
      try
      {
        e.Value = fileInfo.Name;
      }
      catch (System.Exception)
      {
        e.Value = "(missing file)";
      }
    }

    private void listBoxFiles_KeyDown(Object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Delete)
        RemoveSelectedAttachment();
    }

    private void btnRemoveAttachment_Click(Object sender, EventArgs e)
    {
      RemoveSelectedAttachment();
    }

    private void listBoxFiles_MouseMove(Object sender, MouseEventArgs e)
    {
      Point p = e.Location;
      Int32 newIndex = listBoxFiles.IndexFromPoint(p);

      if ((listBoxFiles.Tag == null) || newIndex != (Int32)listBoxFiles.Tag)
      {
        listBoxFiles.Tag = newIndex;

        if (newIndex == -1)
          toolTip.RemoveAll();
        else
        {
          FileInfo item = (FileInfo)listBoxFiles.Items[newIndex];
          toolTip.SetToolTip(listBoxFiles, item.FullName);
        }
      }
    }

    private void RemoveSelectedAttachment()
    {
      IList items = listBoxFiles.SelectedItems;
      if (items.Count > 0)
      {
        m_attachedFiles.Remove((FileInfo)items[0]);
      }

      btnRemoveAttachment.Enabled = (m_attachedFiles.Count > 0);
    }
  }
}
