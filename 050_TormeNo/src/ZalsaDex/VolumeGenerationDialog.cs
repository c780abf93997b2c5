  /*
   * Runs a modeless dialog with axial, coronal and sagittal image displays, a name box, an MAR
   * check box, a progress bar and Start and Cancel buttons. ShowForm refreshes the zoom center and
   * volume names unless work is already flagged as running, then shows and restores the window.
   * The Cancel button shares the working flag with ShowForm: when idle it closes the dialog, and
   * while working it only records a cancel request. Failures during refresh go through LogError,
   * which writes the full exception to the log and shows a short message box.
   */
  using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using System.Runtime.InteropServices;

using norvaLin.Utilities.Logging;

using norvaLin.Utilities;

using TordaDex.FBPLib;


namespace ZalsaDex
{
	/// <summary>
	/// Summary description for VolumeGenerationDialog.
	/// </summary>
	public partial class VolumeGenerationDialog : System.Windows.Forms.Form
	{
        /// <summary>
        /// FBPLibVis.
        /// </summary>
		
        private FBPLibVis m_FBPLib;
        
        private System.Windows.Forms.PictureBox pictureBox1;
        
        private Logger m_Logger;
        
        /// <summary>
        /// Three doubles, allocated once in the constructor and reused on every refresh.
        /// </summary>
        private double[] m_ZoomCenter;
        private ArrayList m_VolumeNames;
        private unsafe CJPlugin* m_pActionHandler;
        private int m_VolSize;
        private int m_ZoomFactor;
        /// <summary>
        /// Set while a reconstruction runs; ShowForm and OnCancel both branch on it.
        /// </summary>
        private bool m_IsWorking;
        /// <summary>
        /// Set only by OnCancel while working, and nothing in this class resets it.
        /// </summary>
        private bool m_IsCanceled;
        private bool m_IsMAREnabled;
        private System.Windows.Forms.Panel panelRight;
	    private System.Windows.Forms.Button buttonStartReco;
	    private System.Windows.Forms.Button buttonCancel;
	    private System.Windows.Forms.ProgressBar progressBarMain;
	    private System.Windows.Forms.Label labelName;
	    private System.Windows.Forms.TextBox textBoxName;
	    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSlices;
	    private System.Windows.Forms.Label labelInfo;
	    private norvaLin.Controls.ImageDisplay imageDisplayAxial;
	    private norvaLin.Controls.ImageDisplay imageDisplayCoronal;
	    private System.Windows.Forms.CheckBox checkBoxMAR;
	    private norvaLin.Controls.ImageDisplay imageDisplaySagittal;
	    private System.ComponentModel.Container components;
        public VolumeGenerationDialog()
		{
            m_ZoomCenter = new double[3];
            m_VolumeNames = new System.Collections.ArrayList();
            m_Logger = new Logger("VolumeGenerationDialog");
            m_ZoomFactor = 2;
            m_IsWorking = false;
            m_IsCanceled = false;
            m_IsMAREnabled = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}
        /// <summary>
        /// Refresh GUI.
        /// </summary>
		public void RefreshInformation()
        {
            // If SetZoomCenter throws, GetVolumeNames is skipped. The error is reported through
            // LogError instead of reaching the caller.
            try
            {
                SetZoomCenter();
                GetVolumeNames();
            }
            catch (System.Exception ex)
            {
                LogError(ex);
            }
        }
        /// <summary>
        /// Show form.
        /// </summary>
        public void ShowForm()
        {
            // While work is running, the refresh is skipped, so the current zoom center and name
            // list are kept.
            if (!m_IsWorking)
            {
                RefreshInformation();
            }

            // The check box's Enabled state is reapplied on every show from the flag that
            // SetMAREnabled stores.
            checkBoxMAR.Enabled = m_IsMAREnabled;

            Show();
            // Setting Normal after Show brings the dialog back if it was left minimized.
            WindowState = FormWindowState.Normal;
        }
        public unsafe void SetActionHandler(CJPlugin* pPlugin)
        {
            m_pActionHandler = pPlugin;
        }

        /// <summary>
        /// U1 marshals the flag as a single byte for native callers. The check box's visibility and
        /// enabled state both follow it.
        /// </summary>
        public void SetMAREnabled([MarshalAs(UnmanagedType.U1)]bool enabled)
        {
            m_IsMAREnabled = enabled;
            checkBoxMAR.Visible = m_IsMAREnabled;
            checkBoxMAR.Enabled = m_IsMAREnabled;
        }
        #region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
		{
            // Both branches end in base.Dispose, and the finally block makes sure it runs even if
            // disposing the components throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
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
        #endregion

        #region GUI Helper
        protected void LogError(Exception ex)
        {
            System.String sMsg = null;

            m_Logger.Error(ex.ToString());

            // For example, an exception from source "App" with message "Bad data" and an inner
            // message "Timeout" gives "App : Bad data", then a newline, then "Timeout".
            sMsg = ex.Source + " : " + ex.Message;
            if (ex.InnerException != null)
            {
                sMsg += System.Environment.NewLine;
                sMsg += ex.InnerException.Message;
            }

            // The message box is modal and uses the form's title as its caption.
            MessageBox.Show(sMsg, Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);

        }
        #endregion

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VolumeGenerationDialog));
            this.panelRight = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonStartReco = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.progressBarMain = new System.Windows.Forms.ProgressBar();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelSlices = new System.Windows.Forms.TableLayoutPanel();
            this.imageDisplaySagittal = new norvaLin.Controls.ImageDisplay();
            this.imageDisplayAxial = new norvaLin.Controls.ImageDisplay();
            this.imageDisplayCoronal = new norvaLin.Controls.ImageDisplay();
            this.checkBoxMAR = new System.Windows.Forms.CheckBox();
            this.panelRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanelSlices.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRight
            // 
            this.panelRight.AccessibleDescription = null;
            this.panelRight.AccessibleName = null;
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(117)))), ((int)(((byte)(169)))));
            this.panelRight.BackgroundImage = null;
            this.panelRight.Controls.Add(this.pictureBox1);
            this.panelRight.Controls.Add(this.labelInfo);
            this.panelRight.Font = null;
            this.panelRight.Name = "panelRight";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.AccessibleDescription = null;
            this.labelInfo.AccessibleName = null;
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.labelInfo.ForeColor = System.Drawing.Color.White;
            this.labelInfo.Name = "labelInfo";
            // 
            // buttonStartReco
            // 
            this.buttonStartReco.AccessibleDescription = null;
            this.buttonStartReco.AccessibleName = null;
            resources.ApplyResources(this.buttonStartReco, "buttonStartReco");
            this.buttonStartReco.BackgroundImage = null;
            this.buttonStartReco.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonStartReco.Font = null;
            this.buttonStartReco.Name = "buttonStartReco";
            this.buttonStartReco.UseVisualStyleBackColor = true;
            this.buttonStartReco.Click += new System.EventHandler(this.OnStartReco);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // progressBarMain
            // 
            this.progressBarMain.AccessibleDescription = null;
            this.progressBarMain.AccessibleName = null;
            resources.ApplyResources(this.progressBarMain, "progressBarMain");
            this.progressBarMain.BackgroundImage = null;
            this.progressBarMain.Font = null;
            this.progressBarMain.Name = "progressBarMain";
            // 
            // labelName
            // 
            this.labelName.AccessibleDescription = null;
            this.labelName.AccessibleName = null;
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Font = null;
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            this.textBoxName.AccessibleDescription = null;
            this.textBoxName.AccessibleName = null;
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.BackgroundImage = null;
            this.textBoxName.Font = null;
            this.textBoxName.Name = "textBoxName";
            // 
            // tableLayoutPanelSlices
            // 
            this.tableLayoutPanelSlices.AccessibleDescription = null;
            this.tableLayoutPanelSlices.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanelSlices, "tableLayoutPanelSlices");
            this.tableLayoutPanelSlices.BackgroundImage = null;
            this.tableLayoutPanelSlices.Controls.Add(this.imageDisplaySagittal, 1, 1);
            this.tableLayoutPanelSlices.Controls.Add(this.imageDisplayAxial, 0, 0);
            this.tableLayoutPanelSlices.Controls.Add(this.imageDisplayCoronal, 0, 1);
            this.tableLayoutPanelSlices.Controls.Add(this.checkBoxMAR, 1, 0);
            this.tableLayoutPanelSlices.Font = null;
            this.tableLayoutPanelSlices.Name = "tableLayoutPanelSlices";
            // 
            // imageDisplaySagittal
            // 
            this.imageDisplaySagittal.AccessibleDescription = null;
            this.imageDisplaySagittal.AccessibleName = null;
            resources.ApplyResources(this.imageDisplaySagittal, "imageDisplaySagittal");
            this.imageDisplaySagittal.Angle = 0F;
            this.imageDisplaySagittal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.imageDisplaySagittal.BackgroundImage = null;
            this.imageDisplaySagittal.FlipX = true;
            this.imageDisplaySagittal.FlipY = true;
            this.imageDisplaySagittal.Font = null;
            this.imageDisplaySagittal.Image = null;
            this.imageDisplaySagittal.MaxVal = 4096;
            this.imageDisplaySagittal.MinVal = 0;
            this.imageDisplaySagittal.Name = "imageDisplaySagittal";
            this.imageDisplaySagittal.Threshold = 0;
            this.imageDisplaySagittal.TransX = 0F;
            this.imageDisplaySagittal.TransY = 0F;
            // 
            // imageDisplayAxial
            // 
            this.imageDisplayAxial.AccessibleDescription = null;
            this.imageDisplayAxial.AccessibleName = null;
            resources.ApplyResources(this.imageDisplayAxial, "imageDisplayAxial");
            this.imageDisplayAxial.Angle = 0F;
            this.imageDisplayAxial.BackColor = System.Drawing.SystemColors.ControlDark;
            this.imageDisplayAxial.BackgroundImage = null;
            this.imageDisplayAxial.FlipX = false;
            this.imageDisplayAxial.FlipY = true;
            this.imageDisplayAxial.Font = null;
            this.imageDisplayAxial.Image = null;
            this.imageDisplayAxial.MaxVal = 4096;
            this.imageDisplayAxial.MinVal = 0;
            this.imageDisplayAxial.Name = "imageDisplayAxial";
            this.imageDisplayAxial.Threshold = 0;
            this.imageDisplayAxial.TransX = 0F;
            this.imageDisplayAxial.TransY = 0F;
            // 
            // imageDisplayCoronal
            // 
            this.imageDisplayCoronal.AccessibleDescription = null;
            this.imageDisplayCoronal.AccessibleName = null;
            resources.ApplyResources(this.imageDisplayCoronal, "imageDisplayCoronal");
            this.imageDisplayCoronal.Angle = 0F;
            this.imageDisplayCoronal.BackColor = System.Drawing.SystemColors.ControlDark;
            this.imageDisplayCoronal.BackgroundImage = null;
            this.imageDisplayCoronal.FlipX = false;
            this.imageDisplayCoronal.FlipY = true;
            this.imageDisplayCoronal.Font = null;
            this.imageDisplayCoronal.Image = null;
            this.imageDisplayCoronal.MaxVal = 4096;
            this.imageDisplayCoronal.MinVal = 0;
            this.imageDisplayCoronal.Name = "imageDisplayCoronal";
            this.imageDisplayCoronal.Threshold = 0;
            this.imageDisplayCoronal.TransX = 0F;
            this.imageDisplayCoronal.TransY = 0F;
            // 
            // checkBoxMAR
            // 
            this.checkBoxMAR.AccessibleDescription = null;
            this.checkBoxMAR.AccessibleName = null;
            resources.ApplyResources(this.checkBoxMAR, "checkBoxMAR");
            this.checkBoxMAR.BackgroundImage = null;
            this.checkBoxMAR.Name = "checkBoxMAR";
            this.checkBoxMAR.UseVisualStyleBackColor = true;
            // 
            // VolumeGenerationDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.tableLayoutPanelSlices);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.progressBarMain);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonStartReco);
            this.Controls.Add(this.panelRight);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VolumeGenerationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panelRight.ResumeLayout(false);
            this.panelRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanelSlices.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Event
        private void OnStartReco(System.Object sender, System.EventArgs e)
        {
            StartVolumeReconstruction();
        }

        private void OnCancel(System.Object sender, System.EventArgs e)
        {
            // When idle, the dialog closes with a Cancel result. While working, it disables the
            // button so a second click cannot fire, sets the cancel flag, and leaves the form
            // open.
            if (!m_IsWorking)
            {
                m_Logger.Debug(System.String.Format("OnCancel: close"));
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                m_Logger.Debug(System.String.Format("OnCancel: cancel"));
                buttonCancel.Enabled = false;
                m_IsCanceled = true;
            }
        }		
        #endregion	

    }
}
