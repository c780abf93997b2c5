/*
 * Lets the user set the rotation and flip of a ceph projection computed by a native controller
 * from a volume, and shows a live preview. The knob, the Y spinner, the radio buttons, the reset
 * button and a left-drag on the slice view all end in upDownRotY_ValueChanged, which writes to the
 * controller and recomputes the image. m_bNoUpdate holds those handlers back while the constructor
 * loads the controller's state. A right-drag moves a guide grid over the slice. The ceph image
 * marks the height of the current slice. The caller gets the controller back through GetResult and
 * keeps ownership of both pointers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using norvaLin.Controls;

namespace MelnoLia
{
    public partial class CephDialog : Form
    {
        unsafe TordaDex.NImage.VolumeImage* m_pVolume;
        unsafe norvaLin.DataController.CephController* m_pCephProp;

        /// <summary>
        /// Drag origins recorded on mouse down, so each move is measured from the press and not
        /// added up step by step.
        /// </summary>
        Point m_VolSliceMouseDownPoint;
        decimal m_MouseDownAngleZ;
        Point m_GridShift;
        Point m_MouseDownGridShift;

        int m_gridcells;
        int m_gridspacingX;
        int m_gridspacingY;
        /// <summary>
        /// While true, the value and check handlers return at once and never reach the controller.
        /// </summary>
        bool m_bNoUpdate;

        /// <summary>
        /// Opens the dialog on the volume and the ceph controller whose rotation and flip it sets.
        /// </summary>
        public unsafe CephDialog(TordaDex.NImage.VolumeImage* pVolume, norvaLin.DataController.CephController* pCephProp)
        {
            // Set before InitializeComponent, because the designer's Checked = true and the
            // assignments below raise the handlers before m_pCephProp is set or the controls are
            // all loaded.
            m_bNoUpdate = true;
            InitializeComponent();
            m_pVolume = pVolume;
            m_pCephProp = pCephProp;

            volSliceViewer.SetVolume(TordaDex.NImage.VolumeImage.GetSlices(pVolume), pVolume->m_LenX, pVolume->m_LenY);
            // Starts on the middle slice, e.g. m_LenZ 201 gives slice 100.
            volSliceViewer.CurrentSlice = pVolume->m_LenZ / 2;
            volSliceViewer.CurrentSliceChanged += new EventHandler(volSliceViewer_CurrentSliceChanged);

            // A grid of 10 x 10 cells over the slice; one more line than cells so a shifted grid
            // still covers it.
            m_gridcells = 11;
            // Spacing is at least 1, so MoveGrid's modulo never divides by zero; a 512-wide slice
            // gives 51.
            m_gridspacingX = Math.Max(1, volSliceViewer.ImageWidth / 10);
            m_gridspacingY = Math.Max(1, volSliceViewer.ImageHeight / 10);

            // Only the choice for the controller's ceph type is shown.
            norvaLin.DataController.CephProperties prop = norvaLin.DataController.CInterface.GetProperties(pCephProp);
            bool bAP = prop.Type == norvaLin.DataController.CephType.AP;
            groupBoxAP.Visible = labelRotY_AP.Visible = bAP;
            groupBoxLR.Visible = labelRotY_LR.Visible = !bAP;
            radioButtonAP.Checked = !prop.Flipped;
            radioButtonPA.Checked = prop.Flipped;
            radioButtonLR.Checked = !prop.Flipped;
            radioButtonRL.Checked = prop.Flipped;
            // These assignments raise ValueChanged, which returns early under the flag.
            rotationControl.Value = new Decimal(pCephProp->m_RotZ);
            upDownRotY.Value = new Decimal(pCephProp->m_RotY);
            m_bNoUpdate = false;

            // With the flag cleared, one explicit call pushes the loaded angles and draws the
            // first preview.
            upDownRotY_ValueChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Every control ends here: hands both angles to the controller, turns the slice view with
        /// the axial angle and recomputes the ceph preview.
        /// </summary>
        private unsafe void upDownRotY_ValueChanged(object sender, EventArgs e)
        {
            if (m_bNoUpdate)
                return;

            norvaLin.DataController.CInterface.SetRotation(m_pCephProp, Decimal.ToDouble(rotationControl.Value), Decimal.ToDouble(upDownRotY.Value));
            volSliceViewer.Angle = (float)Decimal.ToDouble(rotationControl.Value);
            volSliceViewer.Refresh();
            // Always the fast preview; full quality only comes from the HQ button.
            ComputePreview(false);
        }

        private void buttonHQPreview_Click(object sender, EventArgs e)
        {
            ComputePreview(true);
        }

        /// <summary>
        /// The result image is read only after Compute, so it reflects the angles and flip just
        /// set.
        /// </summary>
        private unsafe void ComputePreview(bool bHighQuality)
        {
            norvaLin.DataController.CInterface.Compute(m_pCephProp, bHighQuality);
            imageCeph.Image = norvaLin.DataController.CInterface.GetResultImage(m_pCephProp);
            imageCeph.Refresh();
        }

        /// <summary>
        /// The volume and the controller belong to the caller (GetResult hands the controller
        /// back), so the dialog only lets go of them.
        /// </summary>
        private unsafe void Dispose_Native()
        {
            m_pVolume = null;
            m_pCephProp = null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Draws m_gridcells lines each way in untransformed image coordinates, offset by
        /// m_GridShift; spacing 51 and shift 10 put lines at 10, 61, … 520.
        /// </summary>
        private void imageVolSlice_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.ResetTransform();

            Pen gridPen = new Pen(Color.FromArgb(128, Color.Yellow));
            for ( int i=0; i<m_gridcells; ++i )
            {
                g.DrawLine(gridPen, 0, (m_GridShift.Y + m_gridspacingY*i), volSliceViewer.ImageWidth, (m_GridShift.Y + m_gridspacingY*i));
                g.DrawLine(gridPen, (m_GridShift.X + m_gridspacingX*i), 0, (m_GridShift.X + m_gridspacingX*i), volSliceViewer.ImageHeight);
            }
        }

        private void imageVolSlice_MouseDown(object sender, MouseEventArgs e)
        {
            m_VolSliceMouseDownPoint = e.Location;
            m_MouseDownAngleZ = rotationControl.Value;
            m_MouseDownGridShift = m_GridShift;
        }

        private void imageVolSlice_MouseMove(object sender, MouseEventArgs e)
        {
            if ( e.Button == MouseButtons.Left )
                CephMouseRotation(e);
            else if ( e.Button == MouseButtons.Right )
                MoveGrid(e);
        }

        /// <summary>
        /// Both buttons of the pair share this handler, so one switch raises it twice; each call
        /// reads radioButtonAP.Checked and so passes the same flag, true when PA is chosen.
        /// </summary>
        private unsafe void radioButtonAP_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bNoUpdate)
                return;

            bool bLR = !radioButtonAP.Checked;
            norvaLin.DataController.CInterface.SetFlipped(m_pCephProp, bLR);
            upDownRotY_ValueChanged(null, e);
        }

        private unsafe void radioButtonLR_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bNoUpdate)
                return;

            bool bLR = !radioButtonLR.Checked;
            norvaLin.DataController.CInterface.SetFlipped(m_pCephProp, bLR);
            upDownRotY_ValueChanged(null, e);
        }

        /// <summary>
        /// Each assignment raises ValueChanged and a recompute, but only if the value was not
        /// already 0.
        /// </summary>
        private void buttonResetDefault_Click(object sender, EventArgs e)
        {
            rotationControl.Value = 0;
            upDownRotY.Value = 0;
        }

        private unsafe void imageCeph_Paint(object sender, PaintEventArgs e)
        {
            // The guide line is drawn only for the plain slice view with the Y tilt within 0.01 of
            // zero.
            if ( m_pVolume == null || e.Graphics == null || volSliceViewer.ShowMIP || Math.Abs(Decimal.ToDouble(upDownRotY.Value)) > 0.01 )
                return;

            int lenz = *((int*)( ((byte*)m_pVolume) + 12 ));
            // Counts from the bottom: slice 50 with lenz 200 gives 0.75, so an image 400 high
            // draws at y 300.
            double lposp = 1.0 - (double)(float)volSliceViewer.CurrentSlice/(double)(float)lenz;
            int ypos = (int)((float)imageCeph.ImageHeight*lposp);

            Pen curSlicePen = new Pen(Color.FromArgb(153, 153, 0));
            curSlicePen.Width = 0.1F;
            e.Graphics.DrawLine(curSlicePen, 0, ypos, imageCeph.ImageWidth, ypos);
        }

        private void rotationControl_ValueChanged(object sender, EventArgs e)
        {
            upDownRotY_ValueChanged(sender, e);
        }

        private void volSliceViewer_CurrentSliceChanged(object sender, EventArgs e)
        {
            imageCeph.Refresh();
        }

        /// <summary>
        /// The same pointer passed to the constructor, or null once Dispose_Native has run.
        /// </summary>
        public unsafe norvaLin.DataController.CephController* GetResult()
        {
            return m_pCephProp;
        }

        /// <summary>
        /// Turns a left-drag into the angle swept about the image centre and adds it to the angle
        /// at press time.
        /// </summary>
        private void CephMouseRotation(MouseEventArgs e)
        {
            // get rotation direction
            Size imagecenter = new Size(volSliceViewer.ImageWidth/2, volSliceViewer.ImageHeight/2);
            Point downvector = m_VolSliceMouseDownPoint - imagecenter;
            Point ptvector = e.Location - imagecenter;
            double olddir = Math.Atan2(downvector.Y, downvector.X);
            double newdir = Math.Atan2(ptvector.Y, ptvector.X);
            // Wrapped into -π..π so crossing the Atan2 seam is not a near-full turn: 170° to -170°
            // gives -340°, which becomes +20°.
            double ddir = newdir - olddir;
            if ( ddir > Math.PI )
                ddir -= 2*Math.PI;
            else if ( ddir < -Math.PI )
                ddir += 2*Math.PI;

            // dangle into rotation control delta unit is 3.1415(rad) = 180(deg)
            decimal dangle = new Decimal(ddir/Math.PI*180);
            decimal newangle = m_MouseDownAngleZ + dangle;
            // Clamped to the control's range (designer: -30..30); 25 plus a 20° drag becomes 30.
            decimal v1 = Math.Max(rotationControl.Minimum, newangle);
            decimal v2 = Math.Min(rotationControl.Maximum, v1);
            rotationControl.Value = v2;
        }

        /// <summary>
        /// The shift is the press-time shift plus the mouse travel, reduced modulo the spacing so
        /// the grid stays over the image.
        /// </summary>
        private void MoveGrid(MouseEventArgs e)
        {
            int dx = m_MouseDownGridShift.X - m_VolSliceMouseDownPoint.X;
            m_GridShift.X = e.X + dx;
            int dy = m_MouseDownGridShift.Y - m_VolSliceMouseDownPoint.Y;
            m_GridShift.Y = e.Y + dy;

            if ( m_GridShift.X >= 0 )
                m_GridShift.X = m_GridShift.X % m_gridspacingX;
            else
            {
                // Negative shifts are brought up into range: -13 with spacing 51 gives -13 + 51 =
                // 38; an exact negative multiple lands on the spacing itself.
                int ntemp = m_gridspacingX;
                m_GridShift.X = (m_GridShift.X % ntemp) + ntemp;
            }

            if ( m_GridShift.Y >= 0 )
                m_GridShift.Y = m_GridShift.Y % m_gridspacingY;
            else
            {
                int ntemp = m_gridspacingY;
                m_GridShift.Y = (m_GridShift.Y % ntemp) + ntemp;
            }
            volSliceViewer.Refresh();
        }

        private void CephDialog_Load(object sender, EventArgs e)
        {
        }
    }
}
