/*
 * A WinForms user control that shows the stored closing action for the current Windows account and
 * the viewer station flag. The closing action is one of no export, ask, or automatic export to the
 * current or a new exam. ReadSettings fills the radio buttons and check box from the Settings
 * object, then closes its connection and drops the reference. Each later call from OnShow or
 * CancelChanges therefore starts again from InitSettings and overwrites the on-screen choices with
 * the stored ones.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;
using SettingsProvider;

namespace JHiDataProviderSidexisPlugins
{
    public partial class HiSidexisSettingsControl : UserControl
    {
        /// <summary>
        /// Holds a value only between InitSettings and the end of ReadSettings, which sets it back
        /// to null.
        /// </summary>
        private Settings m_hdlSettings;

        private string m_WhatToDo;
        private string m_ExportTarget;
        private bool m_bViewerStation;

        private RichTextBox richTextBoxInfo;
        private RadioButton radioButtonAutoNewExam;
        private RadioButton radioButtonAutoCurrentExam;
        private RadioButton radioButtonClose;
        private RadioButton radioButtonAsk;
        private CheckBox checkBoxViewer;
        private GroupBox groupBoxViewer;

        private System.ComponentModel.Container components = null;// Required designer variable.

        // Methods
        public HiSidexisSettingsControl()
        {
            // If InitializeComponent or ReadSettings throws, this flag stays false, and the
            // finally block disposes the half-built control before the exception leaves the
            // constructor.
            bool constructed = false;
            try
            {
                this.InitializeComponent();
                ReadSettings();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

    public void OnShow()
    {
        ReadSettings();
    }

    public void CancelChanges()
    {
        ReadSettings();
    }

    private void DisposeComponents()
    {
        if (this.components != null)
        {
            this.components.Dispose();
        }
    }

    /// <summary>
    /// Relies on InitSettings to set m_hdlSettings; a null result leaves only the close option
    /// selected.
    /// </summary>
    protected void ReadSettings()
    {
        InitSettings();
        if (m_hdlSettings != null)
        {
            WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
            m_hdlSettings.FillUserSettings(windowsIdentity.Name, "Closing");
            string userSettingStringValue = m_hdlSettings.GetUserSettingStringValue("whatToDo");
            string userSettingStringValue2 = m_hdlSettings.GetUserSettingStringValue("exportTarget");

            // A whatToDo value that matches none of these changes no radio button, so the previous
            // selection stays on screen. So does automaticExport with an exportTarget other than
            // currentExam or newExam.
            if (userSettingStringValue == "noExport")
            {
                radioButtonClose.Checked = true;
            }
            else if (userSettingStringValue == "askForExport")
            {
                radioButtonAsk.Checked = true;
            }
            else if (userSettingStringValue == "automaticExport")
            {
                if (userSettingStringValue2 == "currentExam")
                {
                    radioButtonAutoCurrentExam.Checked = true;
                }
                else if (userSettingStringValue2 == "newExam")
                {
                    radioButtonAutoNewExam.Checked = true;
                }
            }

            // Both string values are read before this second FillUserSettings call, which uses a
            // different section name.
            m_hdlSettings.FillUserSettings(windowsIdentity.Name, "Lic");

            bool userSettingBoolValue = m_hdlSettings.GetUserSettingBoolValue("GalaxisViewer", false);
            checkBoxViewer.Checked = userSettingBoolValue;

            // Because the reference is cleared here, the next ReadSettings has to go through
            // InitSettings again.
            m_hdlSettings.CloseConnection();
            m_hdlSettings = null;

            m_WhatToDo = userSettingStringValue;
            m_ExportTarget = userSettingStringValue2;
            m_bViewerStation = userSettingBoolValue;
        }
        else
        {
            radioButtonClose.Checked = true;
        }
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(JHiDataProviderSidexisPlugins.HiSidexisSettingsControl));
        this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
        this.radioButtonAutoNewExam = new System.Windows.Forms.RadioButton();
        this.radioButtonAutoCurrentExam = new System.Windows.Forms.RadioButton();
        this.radioButtonClose = new System.Windows.Forms.RadioButton();
        this.radioButtonAsk = new System.Windows.Forms.RadioButton();
        this.checkBoxViewer = new System.Windows.Forms.CheckBox();
        this.groupBoxViewer = new System.Windows.Forms.GroupBox();
        this.groupBoxViewer.SuspendLayout();
        this.SuspendLayout();
        // 
        // richTextBoxInfo
        // 
        this.richTextBoxInfo.AccessibleDescription = null;
        this.richTextBoxInfo.AccessibleName = null;
        componentResourceManager.ApplyResources(this.richTextBoxInfo, "richTextBoxInfo");
        this.richTextBoxInfo.BackColor = System.Drawing.SystemColors.Control;
        this.richTextBoxInfo.BackgroundImage = null;
        this.richTextBoxInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.richTextBoxInfo.Font = null;
        this.richTextBoxInfo.Name = "richTextBoxInfo";
        // 
        // radioButtonAutoNewExam
        // 
        this.radioButtonAutoNewExam.AccessibleDescription = null;
        this.radioButtonAutoNewExam.AccessibleName = null;
        componentResourceManager.ApplyResources(this.radioButtonAutoNewExam, "radioButtonAutoNewExam");
        this.radioButtonAutoNewExam.AutoEllipsis = true;
        this.radioButtonAutoNewExam.BackgroundImage = null;
        this.radioButtonAutoNewExam.Font = null;
        this.radioButtonAutoNewExam.Name = "radioButtonAutoNewExam";
        this.radioButtonAutoNewExam.TabStop = true;
        this.radioButtonAutoNewExam.UseVisualStyleBackColor = true;
        // 
        // radioButtonAutoCurrentExam
        // 
        this.radioButtonAutoCurrentExam.AccessibleDescription = null;
        this.radioButtonAutoCurrentExam.AccessibleName = null;
        componentResourceManager.ApplyResources(this.radioButtonAutoCurrentExam, "radioButtonAutoCurrentExam");
        this.radioButtonAutoCurrentExam.AutoEllipsis = true;
        this.radioButtonAutoCurrentExam.BackgroundImage = null;
        this.radioButtonAutoCurrentExam.Font = null;
        this.radioButtonAutoCurrentExam.Name = "radioButtonAutoCurrentExam";
        this.radioButtonAutoCurrentExam.TabStop = true;
        this.radioButtonAutoCurrentExam.UseVisualStyleBackColor = true;
        // 
        // radioButtonClose
        // 
        this.radioButtonClose.AccessibleDescription = null;
        this.radioButtonClose.AccessibleName = null;
        componentResourceManager.ApplyResources(this.radioButtonClose, "radioButtonClose");
        this.radioButtonClose.AutoEllipsis = true;
        this.radioButtonClose.BackgroundImage = null;
        this.radioButtonClose.Font = null;
        this.radioButtonClose.Name = "radioButtonClose";
        this.radioButtonClose.TabStop = true;
        this.radioButtonClose.UseVisualStyleBackColor = true;
        this.radioButtonClose.CheckedChanged += new System.EventHandler(this.radioButtonClose_CheckedChanged);
        // 
        // radioButtonAsk
        // 
        this.radioButtonAsk.AccessibleDescription = null;
        this.radioButtonAsk.AccessibleName = null;
        componentResourceManager.ApplyResources(this.radioButtonAsk, "radioButtonAsk");
        this.radioButtonAsk.AutoEllipsis = true;
        this.radioButtonAsk.BackgroundImage = null;
        this.radioButtonAsk.Font = null;
        this.radioButtonAsk.Name = "radioButtonAsk";
        this.radioButtonAsk.TabStop = true;
        this.radioButtonAsk.UseVisualStyleBackColor = true;
        this.radioButtonAsk.CheckedChanged += new System.EventHandler(this.radioButtonAsk_CheckedChanged);
        // 
        // checkBoxViewer
        // 
        this.checkBoxViewer.AccessibleDescription = null;
        this.checkBoxViewer.AccessibleName = null;
        componentResourceManager.ApplyResources(this.checkBoxViewer, "checkBoxViewer");
        this.checkBoxViewer.BackgroundImage = null;
        this.checkBoxViewer.Font = null;
        this.checkBoxViewer.Name = "checkBoxViewer";
        this.checkBoxViewer.UseVisualStyleBackColor = true;
        this.checkBoxViewer.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
        // 
        // groupBoxViewer
        // 
        this.groupBoxViewer.AccessibleDescription = null;
        this.groupBoxViewer.AccessibleName = null;
        componentResourceManager.ApplyResources(this.groupBoxViewer, "groupBoxViewer");
        this.groupBoxViewer.BackgroundImage = null;
        this.groupBoxViewer.Controls.Add(this.checkBoxViewer);
        this.groupBoxViewer.Font = null;
        this.groupBoxViewer.Name = "groupBoxViewer";
        this.groupBoxViewer.TabStop = false;
        // 
        // HiSidexisSettingsControl
        // 
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        componentResourceManager.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackgroundImage = null;
        this.Controls.Add(this.radioButtonAsk);
        this.Controls.Add(this.radioButtonClose);
        this.Controls.Add(this.radioButtonAutoCurrentExam);
        this.Controls.Add(this.radioButtonAutoNewExam);
        this.Controls.Add(this.richTextBoxInfo);
        this.Controls.Add(this.groupBoxViewer);
        this.Name = "HiSidexisSettingsControl";
        this.groupBoxViewer.ResumeLayout(false);
        this.ResumeLayout(false);
    }

        private void radioButtonClose_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioButtonAsk_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool bDisposing)
        {
            // base.Dispose(true) runs in finally, so the control is still disposed when releasing
            // components throws; the finalizer path skips the components.
            if (bDisposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    } // HiSidexisSettingsControl
} // JHiDataProviderSidexisPlugins
