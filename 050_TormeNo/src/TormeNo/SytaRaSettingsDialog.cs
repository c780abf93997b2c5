/*
 * Builds a fixed-border settings dialog and exposes its tab control through TabControlSettings for
 * callers to fill with pages. Apply sets DialogResult.OK and Cancel sets DialogResult.Cancel, so
 * either button closes the form when it is shown with ShowDialog. Layout, text and images are
 * applied from the form's resources, and a narrow side panel holds a picture box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TormeNo
{
    public class SytaRaSettingsDialog : System.Windows.Forms.Form
	{
        private System.Windows.Forms.TabControl tabControlSettings;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonApply;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public TabControl TabControlSettings
        {
            get { return this.tabControlSettings; }
            set { this.tabControlSettings = value; }
        }

		public SytaRaSettingsDialog()
		{
			// If InitializeComponent throws, flag1 stays false, so the finally block disposes the
			// half-built form before the exception propagates.
			bool flag1 = false;
			try
			{
				this.InitializeComponent();
				flag1 = true;
			}
			finally
			{
				if (!flag1)
				{
					base.Dispose(true);
				}
			}
		}



		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		private void DisposeComponents()
		{
			IDisposable disposable1;
			if (this.components != null)
			{
				disposable1 = this.components;
				if (disposable1 != null)
				{
					disposable1.Dispose();
				}
			}
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SytaRaSettingsDialog));
			tabControlSettings = new TabControl();
			buttonCancel = new Button();
			buttonApply = new Button();
			panel1 = new Panel();
			pictureBox1 = new PictureBox();
			panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			SuspendLayout();
			// 
			// tabControlSettings
			// 
			tabControlSettings.AccessibleDescription = null;
			tabControlSettings.AccessibleName = null;
			resources.ApplyResources(tabControlSettings, "tabControlSettings");
			tabControlSettings.BackgroundImage = null;
			tabControlSettings.Font = null;
			tabControlSettings.Name = "tabControlSettings";
			tabControlSettings.SelectedIndex = 0;
			// 
			// buttonCancel
			// 
			buttonCancel.AccessibleDescription = null;
			buttonCancel.AccessibleName = null;
			resources.ApplyResources(buttonCancel, "buttonCancel");
			buttonCancel.BackgroundImage = null;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Font = null;
			buttonCancel.Name = "buttonCancel";
			buttonCancel.UseVisualStyleBackColor = true;
			// 
			// buttonApply
			// 
			buttonApply.AccessibleDescription = null;
			buttonApply.AccessibleName = null;
			resources.ApplyResources(buttonApply, "buttonApply");
			buttonApply.BackgroundImage = null;
			buttonApply.DialogResult = DialogResult.OK;
			buttonApply.Font = null;
			buttonApply.Name = "buttonApply";
			buttonApply.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			panel1.AccessibleDescription = null;
			panel1.AccessibleName = null;
			resources.ApplyResources(panel1, "panel1");
			Color c = Color.FromArgb(101, 117, 169);
			panel1.BackColor = c;
			panel1.BackgroundImage = null;
			panel1.Controls.Add(pictureBox1);
			panel1.Font = null;
			Size s = new Size(102, 0);
			panel1.MaximumSize = s;
			Size i = new Size(102, 0);
			panel1.MinimumSize = i;
			panel1.Name = "panel1";
			// 
			// pictureBox1
			// 
			pictureBox1.AccessibleDescription = null;
			pictureBox1.AccessibleName = null;
			resources.ApplyResources(pictureBox1, "pictureBox1");
			pictureBox1.BackgroundImage = null;
			pictureBox1.Font = null;
			pictureBox1.ImageLocation = null;
			pictureBox1.Name = "pictureBox1";
			pictureBox1.TabStop = false;
			// 
			// SytaRaSettingsDialog
			// 
			AccessibleDescription = null;
			AccessibleName = null;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BackgroundImage = null;
			ControlBox = false;
			Controls.Add(panel1);
			Controls.Add(buttonApply);
			Controls.Add(buttonCancel);
			Controls.Add(tabControlSettings);
			Font = null;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = null;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SytaRaSettingsDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			ResumeLayout(false);

		}

		/// <summary>
		/// With disposing true, the designer container is released first, and the finally block
		/// still runs the base disposal if that step throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {            
                try
                {
                    this.DisposeComponents();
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
	}
}
