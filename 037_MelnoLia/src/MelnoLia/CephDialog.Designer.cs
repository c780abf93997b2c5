using norvaLin.Controls;
using System.Resources;

namespace MelnoLia
{
    partial class CephDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Dispose_Native();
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CephDialog));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.imageCeph = new norvaLin.Controls.ImageDisplay();
            this.upDownRotY = new System.Windows.Forms.NumericUpDown();
            this.labelRotY_AP = new System.Windows.Forms.Label();
            this.buttonHQPreview = new System.Windows.Forms.Button();
            this.groupBoxLR = new System.Windows.Forms.GroupBox();
            this.radioButtonRL = new System.Windows.Forms.RadioButton();
            this.radioButtonLR = new System.Windows.Forms.RadioButton();
            this.groupBoxAP = new System.Windows.Forms.GroupBox();
            this.radioButtonPA = new System.Windows.Forms.RadioButton();
            this.radioButtonAP = new System.Windows.Forms.RadioButton();
            this.buttonResetDefault = new System.Windows.Forms.Button();
            this.volSliceViewer = new norvaLin.Controls.VolumeSliceViewer();
            this.labelRotY_LR = new System.Windows.Forms.Label();
            this.panelDescription = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.rotationControl = new norvaLin.Controls.RotationControl();
            ((System.ComponentModel.ISupportInitialize)(this.upDownRotY)).BeginInit();
            this.groupBoxLR.SuspendLayout();
            this.groupBoxAP.SuspendLayout();
            this.panelDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // imageCeph
            // 
            resources.ApplyResources(this.imageCeph, "imageCeph");
            this.imageCeph.Angle = 0F;
            this.imageCeph.BackColor = System.Drawing.Color.Black;
            this.imageCeph.FlipX = true;
            this.imageCeph.FlipY = false;
            this.imageCeph.Image = null;
            this.imageCeph.MaxVal = ((ushort)(4096));
            this.imageCeph.MinVal = ((ushort)(0));
            this.imageCeph.Name = "imageCeph";
            this.imageCeph.Threshold = ((ushort)(0));
            this.imageCeph.TransX = 0F;
            this.imageCeph.TransY = 0F;
            this.imageCeph.Paint += new System.Windows.Forms.PaintEventHandler(this.imageCeph_Paint);
            // 
            // upDownRotY
            // 
            this.upDownRotY.DecimalPlaces = 1;
            resources.ApplyResources(this.upDownRotY, "upDownRotY");
            this.upDownRotY.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.upDownRotY.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.upDownRotY.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.upDownRotY.Name = "upDownRotY";
            this.upDownRotY.ValueChanged += new System.EventHandler(this.upDownRotY_ValueChanged);
            // 
            // labelRotY_AP
            // 
            resources.ApplyResources(this.labelRotY_AP, "labelRotY_AP");
            this.labelRotY_AP.Name = "labelRotY_AP";
            // 
            // buttonHQPreview
            // 
            resources.ApplyResources(this.buttonHQPreview, "buttonHQPreview");
            this.buttonHQPreview.Name = "buttonHQPreview";
            this.buttonHQPreview.UseVisualStyleBackColor = true;
            this.buttonHQPreview.Click += new System.EventHandler(this.buttonHQPreview_Click);
            // 
            // groupBoxLR
            // 
            this.groupBoxLR.Controls.Add(this.radioButtonRL);
            this.groupBoxLR.Controls.Add(this.radioButtonLR);
            resources.ApplyResources(this.groupBoxLR, "groupBoxLR");
            this.groupBoxLR.Name = "groupBoxLR";
            this.groupBoxLR.TabStop = false;
            // 
            // radioButtonRL
            // 
            resources.ApplyResources(this.radioButtonRL, "radioButtonRL");
            this.radioButtonRL.Name = "radioButtonRL";
            this.radioButtonRL.UseVisualStyleBackColor = true;
            this.radioButtonRL.CheckedChanged += new System.EventHandler(this.radioButtonLR_CheckedChanged);
            // 
            // radioButtonLR
            // 
            resources.ApplyResources(this.radioButtonLR, "radioButtonLR");
            this.radioButtonLR.Checked = true;
            this.radioButtonLR.Name = "radioButtonLR";
            this.radioButtonLR.TabStop = true;
            this.radioButtonLR.UseVisualStyleBackColor = true;
            this.radioButtonLR.CheckedChanged += new System.EventHandler(this.radioButtonLR_CheckedChanged);
            // 
            // groupBoxAP
            // 
            this.groupBoxAP.Controls.Add(this.radioButtonPA);
            this.groupBoxAP.Controls.Add(this.radioButtonAP);
            resources.ApplyResources(this.groupBoxAP, "groupBoxAP");
            this.groupBoxAP.Name = "groupBoxAP";
            this.groupBoxAP.TabStop = false;
            // 
            // radioButtonPA
            // 
            resources.ApplyResources(this.radioButtonPA, "radioButtonPA");
            this.radioButtonPA.Name = "radioButtonPA";
            this.radioButtonPA.UseVisualStyleBackColor = true;
            this.radioButtonPA.CheckedChanged += new System.EventHandler(this.radioButtonAP_CheckedChanged);
            // 
            // radioButtonAP
            // 
            resources.ApplyResources(this.radioButtonAP, "radioButtonAP");
            this.radioButtonAP.Checked = true;
            this.radioButtonAP.Name = "radioButtonAP";
            this.radioButtonAP.TabStop = true;
            this.radioButtonAP.UseVisualStyleBackColor = true;
            this.radioButtonAP.CheckedChanged += new System.EventHandler(this.radioButtonAP_CheckedChanged);
            // 
            // buttonResetDefault
            // 
            resources.ApplyResources(this.buttonResetDefault, "buttonResetDefault");
            this.buttonResetDefault.Name = "buttonResetDefault";
            this.buttonResetDefault.UseVisualStyleBackColor = true;
            this.buttonResetDefault.Click += new System.EventHandler(this.buttonResetDefault_Click);
            // 
            // volSliceViewer
            // 
            resources.ApplyResources(this.volSliceViewer, "volSliceViewer");
            this.volSliceViewer.Angle = 0F;
            this.volSliceViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(117)))), ((int)(((byte)(169)))));
            this.volSliceViewer.CurrentSlice = 0;
            this.volSliceViewer.Name = "volSliceViewer";
            this.volSliceViewer.ShowMIP = false;
            this.volSliceViewer.SliceIncrement = 4;
            this.volSliceViewer.Paint += new System.Windows.Forms.PaintEventHandler(this.imageVolSlice_Paint);
            this.volSliceViewer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageVolSlice_MouseMove);
            this.volSliceViewer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageVolSlice_MouseDown);
            // 
            // labelRotY_LR
            // 
            resources.ApplyResources(this.labelRotY_LR, "labelRotY_LR");
            this.labelRotY_LR.Name = "labelRotY_LR";
            // 
            // panelDescription
            // 
            this.panelDescription.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(117)))), ((int)(((byte)(169)))));
            this.panelDescription.Controls.Add(this.pictureBox1);
            this.panelDescription.Controls.Add(this.labelDescription);
            resources.ApplyResources(this.panelDescription, "panelDescription");
            this.panelDescription.Name = "panelDescription";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.ForeColor = System.Drawing.Color.White;
            this.labelDescription.Name = "labelDescription";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // rotationControl
            // 
            resources.ApplyResources(this.rotationControl, "rotationControl");
            this.rotationControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(117)))), ((int)(((byte)(169)))));
            this.rotationControl.DecimalPlaces = 0;
            this.rotationControl.ForeColor = System.Drawing.Color.White;
            this.rotationControl.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rotationControl.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.rotationControl.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            -2147483648});
            this.rotationControl.Name = "rotationControl";
            this.rotationControl.SwapButtons = false;
            this.rotationControl.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.rotationControl.ValueChanged += new System.EventHandler(this.rotationControl_ValueChanged);
            // 
            // CephDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rotationControl);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.imageCeph);
            this.Controls.Add(this.panelDescription);
            this.Controls.Add(this.labelRotY_LR);
            this.Controls.Add(this.volSliceViewer);
            this.Controls.Add(this.buttonResetDefault);
            this.Controls.Add(this.groupBoxAP);
            this.Controls.Add(this.groupBoxLR);
            this.Controls.Add(this.buttonHQPreview);
            this.Controls.Add(this.labelRotY_AP);
            this.Controls.Add(this.upDownRotY);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CephDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CephDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.upDownRotY)).EndInit();
            this.groupBoxLR.ResumeLayout(false);
            this.groupBoxLR.PerformLayout();
            this.groupBoxAP.ResumeLayout(false);
            this.groupBoxAP.PerformLayout();
            this.panelDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private ImageDisplay imageCeph;
        private System.Windows.Forms.NumericUpDown upDownRotY;
        private System.Windows.Forms.Label labelRotY_AP;
        private System.Windows.Forms.Button buttonHQPreview;
        private System.Windows.Forms.GroupBox groupBoxLR;
        private System.Windows.Forms.RadioButton radioButtonRL;
        private System.Windows.Forms.RadioButton radioButtonLR;
        private System.Windows.Forms.GroupBox groupBoxAP;
        private System.Windows.Forms.RadioButton radioButtonPA;
        private System.Windows.Forms.RadioButton radioButtonAP;
        private System.Windows.Forms.Button buttonResetDefault;
        private VolumeSliceViewer volSliceViewer;
        private System.Windows.Forms.Label labelRotY_LR;
        private System.Windows.Forms.Panel panelDescription;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private RotationControl rotationControl;
    }
}
