/*
 * A Windows Forms user control that shows viewer options in four group boxes: image quality and
 * interactivity checkboxes with a hint label, a flipped or unflipped radio choice, a renderings
 * checkbox, and a presentation mode checkbox. Text, sizes and positions come from the resource
 * file through ApplyResources. The constructor builds the controls first and then calls
 * ReadSettings, so the controls exist before settings are read.
 */
namespace JHiVisApplicationPlugins {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    public partial class HiViewSettingsControl : System.Windows.Forms.UserControl {
    private SettingsProvider.Settings m_hdlSettings;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    #region variables

    string m_Username;

    string m_ImageQuality;

    int m_UpdateDelay;

    bool m_bRadioViewFlipped;

    bool m_bHideReferenceLines;

    bool m_bPresentationMode;

    #endregion
    private System.Windows.Forms.CheckBox checkBoxImageQuality;

    private System.Windows.Forms.CheckBox checkBoxInteractivity;
    private System.Windows.Forms.GroupBox groupBoxRadiology;
    /// <summary>
    /// Both radio buttons sit in groupBoxRadiology, so WinForms lets only one of them be checked at
    /// a time.
    /// </summary>
    private System.Windows.Forms.RadioButton radioButtonRadiologyFlipped;
    private System.Windows.Forms.RadioButton radioButtonRadiologyUnflipped;
    private System.Windows.Forms.Label labelRadiology;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox checkBoxRenderingsVisible;
    private System.Windows.Forms.GroupBox groupBoxCrosshairs;
    private System.Windows.Forms.Label labelHint;
    private System.Windows.Forms.GroupBox groupBoxPresentationMode;
    private System.Windows.Forms.CheckBox checkBoxPresentationMode;
	public HiViewSettingsControl() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      ReadSettings();
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing ) {
		    // The managed components are disposed only when Dispose is called directly, not during
		    // finalization.
		    if(disposing) {
		    // (Dispose managed resources)
			    if(components != null)
			    {
				    components.Dispose();
			    }
		    }

      // (Call Dispose on your base class)
		    base.Dispose(disposing);
	}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HiViewSettingsControl));
            this.checkBoxImageQuality = new System.Windows.Forms.CheckBox();
            this.checkBoxInteractivity = new System.Windows.Forms.CheckBox();
            this.groupBoxRadiology = new System.Windows.Forms.GroupBox();
            this.labelRadiology = new System.Windows.Forms.Label();
            this.radioButtonRadiologyFlipped = new System.Windows.Forms.RadioButton();
            this.radioButtonRadiologyUnflipped = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelHint = new System.Windows.Forms.Label();
            this.checkBoxRenderingsVisible = new System.Windows.Forms.CheckBox();
            this.groupBoxCrosshairs = new System.Windows.Forms.GroupBox();
            this.groupBoxPresentationMode = new System.Windows.Forms.GroupBox();
            this.checkBoxPresentationMode = new System.Windows.Forms.CheckBox();
            this.groupBoxRadiology.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxCrosshairs.SuspendLayout();
            this.groupBoxPresentationMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxImageQuality
            // 
            this.checkBoxImageQuality.AccessibleDescription = null;
            this.checkBoxImageQuality.AccessibleName = null;
            resources.ApplyResources(this.checkBoxImageQuality, "checkBoxImageQuality");
            this.checkBoxImageQuality.BackgroundImage = null;
            this.checkBoxImageQuality.Font = null;
            this.checkBoxImageQuality.Name = "checkBoxImageQuality";
            this.checkBoxImageQuality.UseVisualStyleBackColor = true;
            // 
            // checkBoxInteractivity
            // 
            this.checkBoxInteractivity.AccessibleDescription = null;
            this.checkBoxInteractivity.AccessibleName = null;
            resources.ApplyResources(this.checkBoxInteractivity, "checkBoxInteractivity");
            this.checkBoxInteractivity.BackgroundImage = null;
            this.checkBoxInteractivity.Font = null;
            this.checkBoxInteractivity.Name = "checkBoxInteractivity";
            this.checkBoxInteractivity.UseVisualStyleBackColor = true;
            // 
            // groupBoxRadiology
            // 
            this.groupBoxRadiology.AccessibleDescription = null;
            this.groupBoxRadiology.AccessibleName = null;
            resources.ApplyResources(this.groupBoxRadiology, "groupBoxRadiology");
            this.groupBoxRadiology.BackgroundImage = null;
            this.groupBoxRadiology.Controls.Add(this.labelRadiology);
            this.groupBoxRadiology.Controls.Add(this.radioButtonRadiologyFlipped);
            this.groupBoxRadiology.Controls.Add(this.radioButtonRadiologyUnflipped);
            this.groupBoxRadiology.Name = "groupBoxRadiology";
            this.groupBoxRadiology.TabStop = false;
            // 
            // labelRadiology
            // 
            this.labelRadiology.AccessibleDescription = null;
            this.labelRadiology.AccessibleName = null;
            resources.ApplyResources(this.labelRadiology, "labelRadiology");
            this.labelRadiology.Font = null;
            this.labelRadiology.Name = "labelRadiology";
            // 
            // radioButtonRadiologyFlipped
            // 
            this.radioButtonRadiologyFlipped.AccessibleDescription = null;
            this.radioButtonRadiologyFlipped.AccessibleName = null;
            resources.ApplyResources(this.radioButtonRadiologyFlipped, "radioButtonRadiologyFlipped");
            this.radioButtonRadiologyFlipped.BackgroundImage = null;
            this.radioButtonRadiologyFlipped.Font = null;
            this.radioButtonRadiologyFlipped.Name = "radioButtonRadiologyFlipped";
            this.radioButtonRadiologyFlipped.TabStop = true;
            this.radioButtonRadiologyFlipped.UseVisualStyleBackColor = true;
            // 
            // radioButtonRadiologyUnflipped
            // 
            this.radioButtonRadiologyUnflipped.AccessibleDescription = null;
            this.radioButtonRadiologyUnflipped.AccessibleName = null;
            resources.ApplyResources(this.radioButtonRadiologyUnflipped, "radioButtonRadiologyUnflipped");
            this.radioButtonRadiologyUnflipped.BackgroundImage = null;
            this.radioButtonRadiologyUnflipped.Font = null;
            this.radioButtonRadiologyUnflipped.Name = "radioButtonRadiologyUnflipped";
            this.radioButtonRadiologyUnflipped.TabStop = true;
            this.radioButtonRadiologyUnflipped.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.labelHint);
            this.groupBox1.Controls.Add(this.checkBoxImageQuality);
            this.groupBox1.Controls.Add(this.checkBoxInteractivity);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // labelHint
            // 
            this.labelHint.AccessibleDescription = null;
            this.labelHint.AccessibleName = null;
            resources.ApplyResources(this.labelHint, "labelHint");
            this.labelHint.Font = null;
            this.labelHint.Name = "labelHint";
            // 
            // checkBoxRenderingsVisible
            // 
            this.checkBoxRenderingsVisible.AccessibleDescription = null;
            this.checkBoxRenderingsVisible.AccessibleName = null;
            resources.ApplyResources(this.checkBoxRenderingsVisible, "checkBoxRenderingsVisible");
            this.checkBoxRenderingsVisible.BackgroundImage = null;
            this.checkBoxRenderingsVisible.Name = "checkBoxRenderingsVisible";
            this.checkBoxRenderingsVisible.UseVisualStyleBackColor = true;
            // 
            // groupBoxCrosshairs
            // 
            this.groupBoxCrosshairs.AccessibleDescription = null;
            this.groupBoxCrosshairs.AccessibleName = null;
            resources.ApplyResources(this.groupBoxCrosshairs, "groupBoxCrosshairs");
            this.groupBoxCrosshairs.BackgroundImage = null;
            this.groupBoxCrosshairs.Controls.Add(this.checkBoxRenderingsVisible);
            this.groupBoxCrosshairs.Name = "groupBoxCrosshairs";
            this.groupBoxCrosshairs.TabStop = false;
            // 
            // groupBoxPresentationMode
            // 
            this.groupBoxPresentationMode.AccessibleDescription = null;
            this.groupBoxPresentationMode.AccessibleName = null;
            resources.ApplyResources(this.groupBoxPresentationMode, "groupBoxPresentationMode");
            this.groupBoxPresentationMode.BackgroundImage = null;
            this.groupBoxPresentationMode.Controls.Add(this.checkBoxPresentationMode);
            this.groupBoxPresentationMode.Name = "groupBoxPresentationMode";
            this.groupBoxPresentationMode.TabStop = false;
            // 
            // checkBoxPresentationMode
            // 
            this.checkBoxPresentationMode.AccessibleDescription = null;
            this.checkBoxPresentationMode.AccessibleName = null;
            resources.ApplyResources(this.checkBoxPresentationMode, "checkBoxPresentationMode");
            this.checkBoxPresentationMode.BackgroundImage = null;
            this.checkBoxPresentationMode.Font = null;
            this.checkBoxPresentationMode.Name = "checkBoxPresentationMode";
            this.checkBoxPresentationMode.UseVisualStyleBackColor = true;
            // 
            // HiViewSettingsControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBoxPresentationMode);
            this.Controls.Add(this.groupBoxCrosshairs);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxRadiology);
            this.Name = "HiViewSettingsControl";
            this.Load += new System.EventHandler(this.HiViewSettingsControl_Load);
            this.groupBoxRadiology.ResumeLayout(false);
            this.groupBoxRadiology.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxCrosshairs.ResumeLayout(false);
            this.groupBoxPresentationMode.ResumeLayout(false);
            this.groupBoxPresentationMode.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

    /// <summary>
    /// InitializeComponent hooks this to Load, which fires before the control is first shown.
    /// </summary>
    private void HiViewSettingsControl_Load(object sender, EventArgs e)
    {

    }
  }
}
