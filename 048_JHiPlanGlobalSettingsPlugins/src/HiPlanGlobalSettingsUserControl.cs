/*
 * A Windows Forms user control that shows a group box with two radio buttons, rbADA and rbFDI. The
 * constructor builds the controls, stores the flag it receives, then calls ReadSettings, which
 * checks the button matching UseADAToothChartForCurrentUser. If any of these steps throws, the
 * partly built control is disposed. Dispose releases the component container before the base
 * control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SettingsProvider;

namespace JHiPlanGlobalSettingsPlugins
{
    public partial class HiPlanGlobalSettingsUserControl : UserControl
    {
        private Settings m_hdlSettings = null;
        private String m_szToothScheme = null;
        private bool m_bUseADAToothChartLocaleInfo = false;
        private GroupBox groupBox1;
        private RadioButton rbADA;
        private RadioButton rbFDI;
        private Container components;

        public HiPlanGlobalSettingsUserControl (bool bUseADAToothChartLocaleInfo)
        {
            // Becomes true only after every step succeeds; otherwise the finally block disposes
            // the partly built control.
            bool NoExceptionThrown = false;
            try
            {
                InitializeComponent ();
                m_bUseADAToothChartLocaleInfo = bUseADAToothChartLocaleInfo;
                ReadSettings ();
                NoExceptionThrown = true;
            }
            finally
            {
                if (!NoExceptionThrown)
                {
                    base.Dispose (true);
                }
            }
        }

        protected void ReadSettings()
        {
            // Both buttons are set explicitly, so exactly one ends up checked.
            if (this.UseADAToothChartForCurrentUser())
            {
                rbADA.Checked = true;
                rbFDI.Checked = false;
            }
            else
            {
                rbADA.Checked = false;
                rbFDI.Checked = true;
            }
        }

        private void DisposeComponents()
        {
            Container container = components;
            if (container != null)
            {
                ((IDisposable)container).Dispose();
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HiPlanGlobalSettingsUserControl));
            this.groupBox1 = new GroupBox();
            this.rbADA = new RadioButton();
            this.rbFDI = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.rbADA);
            this.groupBox1.Controls.Add(this.rbFDI);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.groupBox1.Enter += new EventHandler(this.groupBox1_Enter);
            // 
            // rbADA
            // 
            this.rbADA.AccessibleDescription = null;
            this.rbADA.AccessibleName = null;
            resources.ApplyResources(this.rbADA, "rbADA");
            this.rbADA.BackgroundImage = null;
            this.rbADA.Font = null;
            this.rbADA.Name = "rbADA";
            this.rbADA.TabStop = true;
            this.rbADA.UseVisualStyleBackColor = true;
            // 
            // rbFDI
            // 
            this.rbFDI.AccessibleDescription = null;
            this.rbFDI.AccessibleName = null;
            resources.ApplyResources(this.rbFDI, "rbFDI");
            this.rbFDI.BackgroundImage = null;
            this.rbFDI.Font = null;
            this.rbFDI.Name = "rbFDI";
            this.rbFDI.TabStop = true;
            this.rbFDI.UseVisualStyleBackColor = true;
            // 
            // HiPlanGlobalSettingsUserControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.Name = "HiPlanGlobalSettingsUserControl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally block makes base disposal run even if disposing the container
                // throws.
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
                // When disposing is false, the component container is left alone.
                base.Dispose(false);
            }
        }
    }
}
