/*
 * A WinForms user control shows export progress as up to nine step rows, each an icon and a label,
 * above a progress bar, and it is driven through the IWGExportStepListener callbacks. The
 * constructor pairs each designer label with its icon in a StatusItem. InitializeStatusItems must
 * then be called to copy the handler's step names into the rows and hide the unused rows.
 * OnStepBegin first closes the previous step as successful, then sets up the bar and highlights
 * the new row. OnStepEnd fills the bar on success and records the row's outcome.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace BrireFen
{
    public class WGExportProgressControl : UserControl, IWGExportStepListener
    {
        

        #region StatusItems

        /// <summary>
        /// Wraps one step row. It tracks the active and finished state and picks icons by ImageList
        /// index: 0 for Active, 1 for Success and 2 for Failed, matching the keys set in
        /// InitializeComponent.
        /// </summary>
        class StatusItem
        {
            public StatusItem(Label label, PictureBox icon, ImageList images)
            {
                m_IsFinished = false;
                m_IsActive = false;
                m_StatusLabel = label;
                m_StatusIcon = icon;
                m_Images = images;
            }

            public bool Active
            {
                get
                {
                    return m_IsActive;
                }
                set
                {
                    // Restyles only on a real change, so assigning the current value again leaves
                    // the font and icon untouched.
                    if (value != m_IsActive)
                    {
                        m_IsActive = value;

                        if (value)
                        {
                            m_StatusLabel.Font = new Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold);
                            m_StatusIcon.Image = m_Images.Images[0];
                        }
                        else
                        {
                            m_StatusLabel.Font = new Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular);
                            m_StatusIcon.Image = null;
                        }

                    }
                }
            }

            public bool Success
            {
                get
                {
                    return m_IsFinished;
                }
                set
                {
                    // The condition is true for every false assignment but for only the first true
                    // one. Assigning false twice therefore appends the aborted suffix to the label
                    // twice.
                    if (value != m_IsFinished || !value)
                    {
                        m_IsFinished = value;

                        if (value)
                            m_StatusIcon.Image = m_Images.Images[1];
                        else
                        {
                            m_StatusLabel.Text += WGExportHandler.GetResourceString("WGExportProgressControl.ExportStepItem.Text.Aborted");
                            m_StatusIcon.Image = m_Images.Images[2];
                        }

                        // Both outcomes drop the bold font that Active applied, so a finished row
                        // looks like an inactive one apart from its icon.
                        m_StatusLabel.Font = new Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Regular);

                    }
                }
            }

            /// <summary>
            /// Write-only. It hides or shows the icon and the label together.
            /// </summary>
            public bool Visible
            {
                set
                {
                    m_StatusIcon.Visible = value;
                    m_StatusLabel.Visible = value;
                }
            }

            public string Text
            {
                set
                {
                    m_StatusLabel.Text = value; 
                }
                get {
                    return m_StatusLabel.Text;
                }
            }

            private PictureBox m_StatusIcon;
            private Label m_StatusLabel;
            private bool m_IsActive;
            private bool m_IsFinished;
            private ImageList m_Images;

        }


        #endregion 

        /// <summary>
        /// The array position is the step index used by every callback. With nine entries, valid
        /// step indices are 0 to 8.
        /// </summary>
        private void BuildStatusItems()
        {
            m_StatusItems = new StatusItem[]
            { 
                new StatusItem(m_LabelStatus0, m_StatusIcon0, m_StatusImages),
                new StatusItem(m_LabelStatus1, m_StatusIcon1, m_StatusImages),
                new StatusItem(m_LabelStatus2, m_StatusIcon2, m_StatusImages),
                new StatusItem(m_LabelStatus3, m_StatusIcon3, m_StatusImages),
                new StatusItem(m_LabelStatus4, m_StatusIcon4, m_StatusImages),
                new StatusItem(m_LabelStatus5, m_StatusIcon5, m_StatusImages),
                new StatusItem(m_LabelStatus6, m_StatusIcon6, m_StatusImages),
                new StatusItem(m_LabelStatus7, m_StatusIcon7, m_StatusImages),                
                new StatusItem(m_LabelStatus8, m_StatusIcon8, m_StatusImages),
            };
        }

        /// <summary>
        /// Requires m_ExportHandler.Steps to hold at most nine names, or the first loop indexes
        /// past the array. For example, five steps fill rows 0 to 4 and hide rows 5 to 8.
        /// </summary>
        public void InitializeStatusItems()
        {
            int i;
            List<string> steps = m_ExportHandler.Steps;


            for (i = 0; i < steps.Count; i++)
            {
                m_StatusItems[i].Text = steps[i];
            }
           
            // Continues from steps.Count, where the first loop stopped.
            for (i = i; i < m_StatusItems.Length; i++)
            {
                m_StatusItems[i].Visible = false;
            }

            // New items already start inactive, so this only changes rows left active by an
            // earlier run.
            for (i = 0; i < m_StatusItems.Length; i++)
            {
                m_StatusItems[i].Active = false;
            }
            
            
        }

        #region IWGExportStepListener Members


        /// <summary>
        /// The value must lie between the Minimum and Maximum set by OnStepBegin; otherwise
        /// ProgressBar throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual void OnProgress(int progress)
        {
            m_ProgressBar.Value = progress;
        }

        public virtual void OnStepBegin(int step, int totalProgress)
        {
            // Steps are assumed to run in order. Starting step n ends step n-1 with exit code 0,
            // so it is shown as succeeded.
            if (step > 0)
            {
                OnStepEnd(step - 1, 0);
            }

            // A totalProgress of -1 means the amount of work is unknown, so a marquee animation
            // replaces measured progress.
            if (totalProgress == -1)
            {
                m_ProgressBar.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                m_ProgressBar.Style = ProgressBarStyle.Blocks;
                // Maximum is set before Value is reset. For example, a total of 200 gives a range
                // of 0 to 200 that OnProgress then fills.
                m_ProgressBar.Maximum = totalProgress;
                m_ProgressBar.Minimum = 0;
                m_ProgressBar.Value = 0;
            }

            // The step must be 0 to 8 to index m_StatusItems.
            m_StatusItems[step].Active = true;
        }

        public virtual void OnStepEnd(int step, int exitCode)
        {          

            bool success = (exitCode == 0);
            if (success)
            {
                // A marquee has no fill, so it becomes a one-unit block bar that can be shown as
                // complete.
                if (m_ProgressBar.Style == ProgressBarStyle.Marquee)
                {
                    m_ProgressBar.Style = ProgressBarStyle.Blocks;
                    m_ProgressBar.Maximum = 1;
                }


                // On success the bar is shown full, for example 200 of 200. On failure the bar
                // keeps its last value.
                m_ProgressBar.Value = m_ProgressBar.Maximum;
            }

            // Any nonzero exit code marks the row failed, appends the aborted text and shows icon
            // 2.
            m_StatusItems[step].Success = success;
        }


        #endregion

        public WGExportProgressControl(WGExportHandler exportHandler)
        {
			bool bFullyInitialized = false;
			try
			{
				InitializeComponent();
				// This static switch applies to every control in the process. Callbacks arriving
				// from another thread then do not raise the cross-thread exception.
				Control.CheckForIllegalCrossThreadCalls = false;

				m_ExportHandler = exportHandler;

				BuildStatusItems();
				bFullyInitialized = true;
			}
			finally
			{
				// If InitializeComponent or BuildStatusItems throws, the base control is disposed
				// before the exception leaves the constructor.
				if (!bFullyInitialized)
				{
					base.Dispose(true);
				}
			}
        }
        /// <summary>
        /// Subscribed to m_LabelStatus0.Click in InitializeComponent, so removing it requires
        /// removing that subscription too.
        /// </summary>
        private void m_LabelStatus0_Click(object sender, EventArgs e)
        {

        }

        private void m_TableLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
           
        }

        private StatusItem[] m_StatusItems;
        private Label m_LabelStatus5;
        private Label m_LabelStatus6;
        private PictureBox m_StatusIcon5;
        private PictureBox m_StatusIcon6;
        private Label m_LabelStatus7;
        private PictureBox m_StatusIcon7;
        private Label m_LabelStatus8;
        private PictureBox m_StatusIcon8;
        private WGExportHandler m_ExportHandler;
        private Label m_LabelStatus1;
        private Label m_LabelStatus2;
        private Label m_LabelStatus3;
        private PictureBox m_StatusIcon4;
        private Label m_LabelStatus4;
        private ImageList m_StatusImages;
        private Label m_LabelStatus0;
        private PictureBox m_StatusIcon0;
        private PictureBox m_StatusIcon1;
        private PictureBox m_StatusIcon3;
        private PictureBox m_StatusIcon2;
        private ProgressBar m_ProgressBar;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_TableLayoutPanel;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns m_StatusImages, so disposing it also releases the
            // image list.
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
					base.Dispose(true);
				}
            }
            else
            base.Dispose(false);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WGExportProgressControl));
            this.m_LabelStatus1 = new System.Windows.Forms.Label();
            this.m_LabelStatus2 = new System.Windows.Forms.Label();
            this.m_LabelStatus3 = new System.Windows.Forms.Label();
            this.m_StatusIcon4 = new System.Windows.Forms.PictureBox();
            this.m_LabelStatus4 = new System.Windows.Forms.Label();
            this.m_StatusImages = new System.Windows.Forms.ImageList(this.components);
            this.m_LabelStatus0 = new System.Windows.Forms.Label();
            this.m_StatusIcon0 = new System.Windows.Forms.PictureBox();
            this.m_StatusIcon1 = new System.Windows.Forms.PictureBox();
            this.m_TableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_LabelStatus7 = new System.Windows.Forms.Label();
            this.m_StatusIcon7 = new System.Windows.Forms.PictureBox();
            this.m_LabelStatus8 = new System.Windows.Forms.Label();
            this.m_StatusIcon8 = new System.Windows.Forms.PictureBox();
            this.m_StatusIcon3 = new System.Windows.Forms.PictureBox();
            this.m_StatusIcon2 = new System.Windows.Forms.PictureBox();
            this.m_LabelStatus5 = new System.Windows.Forms.Label();
            this.m_LabelStatus6 = new System.Windows.Forms.Label();
            this.m_StatusIcon5 = new System.Windows.Forms.PictureBox();
            this.m_StatusIcon6 = new System.Windows.Forms.PictureBox();
            this.m_ProgressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon1)).BeginInit();
            this.m_TableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon6)).BeginInit();
            this.SuspendLayout();
            // 
            // m_LabelStatus1
            // 
            resources.ApplyResources(this.m_LabelStatus1, "m_LabelStatus1");
            this.m_LabelStatus1.Name = "m_LabelStatus1";
            // 
            // m_LabelStatus2
            // 
            resources.ApplyResources(this.m_LabelStatus2, "m_LabelStatus2");
            this.m_LabelStatus2.Name = "m_LabelStatus2";
            // 
            // m_LabelStatus3
            // 
            resources.ApplyResources(this.m_LabelStatus3, "m_LabelStatus3");
            this.m_LabelStatus3.Name = "m_LabelStatus3";
            // 
            // m_StatusIcon4
            // 
            resources.ApplyResources(this.m_StatusIcon4, "m_StatusIcon4");
            this.m_StatusIcon4.Name = "m_StatusIcon4";
            this.m_StatusIcon4.TabStop = false;
            // 
            // m_LabelStatus4
            // 
            resources.ApplyResources(this.m_LabelStatus4, "m_LabelStatus4");
            this.m_LabelStatus4.Name = "m_LabelStatus4";
            // 
            // m_StatusImages
            // 
            this.m_StatusImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_StatusImages.ImageStream")));
            this.m_StatusImages.TransparentColor = System.Drawing.Color.Transparent;
            this.m_StatusImages.Images.SetKeyName(0, "Active");
            this.m_StatusImages.Images.SetKeyName(1, "Success");
            this.m_StatusImages.Images.SetKeyName(2, "Failed");
            // 
            // m_LabelStatus0
            // 
            resources.ApplyResources(this.m_LabelStatus0, "m_LabelStatus0");
            this.m_LabelStatus0.Name = "m_LabelStatus0";
            this.m_LabelStatus0.Click += new System.EventHandler(this.m_LabelStatus0_Click);
            // 
            // m_StatusIcon0
            // 
            resources.ApplyResources(this.m_StatusIcon0, "m_StatusIcon0");
            this.m_StatusIcon0.Name = "m_StatusIcon0";
            this.m_StatusIcon0.TabStop = false;
            // 
            // m_StatusIcon1
            // 
            resources.ApplyResources(this.m_StatusIcon1, "m_StatusIcon1");
            this.m_StatusIcon1.Name = "m_StatusIcon1";
            this.m_StatusIcon1.TabStop = false;
            // 
            // m_TableLayoutPanel
            // 
            resources.ApplyResources(this.m_TableLayoutPanel, "m_TableLayoutPanel");
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus7, 1, 7);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon7, 0, 7);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus8, 1, 8);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon8, 0, 8);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus0, 1, 0);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon0, 0, 0);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon1, 0, 1);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon3, 0, 3);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon2, 0, 2);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus1, 1, 1);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus2, 1, 2);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus3, 1, 3);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus4, 1, 4);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon4, 0, 4);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus5, 1, 5);
            this.m_TableLayoutPanel.Controls.Add(this.m_LabelStatus6, 1, 6);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon5, 0, 5);
            this.m_TableLayoutPanel.Controls.Add(this.m_StatusIcon6, 0, 6);
            this.m_TableLayoutPanel.Name = "m_TableLayoutPanel";
            this.m_TableLayoutPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.m_TableLayoutPanel_Paint);
            // 
            // m_LabelStatus7
            // 
            resources.ApplyResources(this.m_LabelStatus7, "m_LabelStatus7");
            this.m_LabelStatus7.Name = "m_LabelStatus7";
            // 
            // m_StatusIcon7
            // 
            resources.ApplyResources(this.m_StatusIcon7, "m_StatusIcon7");
            this.m_StatusIcon7.Name = "m_StatusIcon7";
            this.m_StatusIcon7.TabStop = false;
            // 
            // m_LabelStatus8
            // 
            resources.ApplyResources(this.m_LabelStatus8, "m_LabelStatus8");
            this.m_LabelStatus8.Name = "m_LabelStatus8";
            // 
            // m_StatusIcon8
            // 
            resources.ApplyResources(this.m_StatusIcon8, "m_StatusIcon8");
            this.m_StatusIcon8.Name = "m_StatusIcon8";
            this.m_StatusIcon8.TabStop = false;
            // 
            // m_StatusIcon3
            // 
            resources.ApplyResources(this.m_StatusIcon3, "m_StatusIcon3");
            this.m_StatusIcon3.Name = "m_StatusIcon3";
            this.m_StatusIcon3.TabStop = false;
            // 
            // m_StatusIcon2
            // 
            resources.ApplyResources(this.m_StatusIcon2, "m_StatusIcon2");
            this.m_StatusIcon2.Name = "m_StatusIcon2";
            this.m_StatusIcon2.TabStop = false;
            // 
            // m_LabelStatus5
            // 
            resources.ApplyResources(this.m_LabelStatus5, "m_LabelStatus5");
            this.m_LabelStatus5.Name = "m_LabelStatus5";
            // 
            // m_LabelStatus6
            // 
            resources.ApplyResources(this.m_LabelStatus6, "m_LabelStatus6");
            this.m_LabelStatus6.Name = "m_LabelStatus6";
            // 
            // m_StatusIcon5
            // 
            resources.ApplyResources(this.m_StatusIcon5, "m_StatusIcon5");
            this.m_StatusIcon5.Name = "m_StatusIcon5";
            this.m_StatusIcon5.TabStop = false;
            // 
            // m_StatusIcon6
            // 
            resources.ApplyResources(this.m_StatusIcon6, "m_StatusIcon6");
            this.m_StatusIcon6.Name = "m_StatusIcon6";
            this.m_StatusIcon6.TabStop = false;
            // 
            // m_ProgressBar
            // 
            resources.ApplyResources(this.m_ProgressBar, "m_ProgressBar");
            this.m_ProgressBar.Name = "m_ProgressBar";
            // 
            // WGExportProgressControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_TableLayoutPanel);
            this.Controls.Add(this.m_ProgressBar);
            this.Name = "WGExportProgressControl";
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon1)).EndInit();
            this.m_TableLayoutPanel.ResumeLayout(false);
            this.m_TableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_StatusIcon6)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
