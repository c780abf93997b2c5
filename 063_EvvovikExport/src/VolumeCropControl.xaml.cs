/*
 * Lets the user choose a rectangular crop region over a ceph image that sits centred on a canvas,
 * using four draggable line handles and four mask rectangles around the kept area. Crop limits
 * travel as a six-element array of fractions from 0 to 1. Elements 0–1 hold the AP horizontal
 * limits, 2–3 the LR horizontal limits and 4–5 the vertical limits, and SetCropLimits and
 * GetCropLimits convert them to and from canvas positions. Mouse drags and arrow keys move a
 * handle, clamp it to the image, keep each pair ordered, cap the pair's separation using the
 * selected export profile's resolution, then redraw through SetMaskArea. Vertical handle positions
 * are copied to an optional linked control, and the size fields and view type should be set before
 * any limits are computed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Shapes;

namespace Evvovik.Export
{
    /// <summary>
    /// Interaction logic for VolumeCropControl.xaml
    /// </summary>
    public partial class VolumeCropControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Selects which horizontal pair of crop elements the control reads and writes (AP uses 0
        /// and 1, LR uses 2 and 3) and which letter SetMaskArea shows on the label.
        /// </summary>
        public enum CephType
        {
            LR,
            AP
        }

        /// <summary>
        /// Acts as a floor on each axis's voxel count when the allowed crop span is computed, so an
        /// axis with fewer voxels still gets a span of this many voxels at the export resolution.
        /// </summary>
        private const int MAX_VOLUME_SIZE = 512;       //no matter which direction, there will be at least 512mm in the vol seen by a user.

        /// <summary>
        /// Holds the default value LR until SetCephType is called; SetCropLimits, GetCropLimits and
        /// SetMaskArea all branch on it.
        /// </summary>
        private CephType cephType;

        /// <summary>
        /// True only between a MouseDown and a MouseUp on a handle; CropHandle_MouseMove ignores
        /// events at any other time.
        /// </summary>
        private bool dragging;
        /// <summary>
        /// Pointer position in canvas coordinates when the drag began; a move adds the pointer's
        /// offset from here to the handle's start position, so the handle does not jump to the
        /// pointer.
        /// </summary>
        private System.Windows.Point dragStart;
        private double handleStartY;
        private double handleStartX;

        /// <summary>
        /// Optional second control whose upper and lower handles are overwritten with this
        /// control's vertical positions after every vertical move; horizontal positions are never
        /// copied to it.
        /// </summary>
        VolumeCropControl linkedControl;

        /// <summary>
        /// Handle drawn with the active brushes and moved by arrow keys, or null when nothing is
        /// selected; whenever the selection changes, it is reset to a white fill and black stroke.
        /// </summary>
        private Shape selectedHandle;

        //Information about actual image size
        public double voxelSizeX;
        public double voxelSizeY;
        public double voxelSizeZ;
        /// <summary>
        /// Voxel counts per axis; together with the voxel sizes they give the physical extent that
        /// the crop ratios are measured against.
        /// </summary>
        public int volSizeX;
        public int volSizeY;
        public int volSizeZ;

        public VolumeCropControl()
        {
            InitializeComponent();
            // The error area starts empty until ShowErrorMessage is called.
            textBlockErrorMessage.Text = "";
            // set the tab stop for the control to true to enable focus events
            KeyboardNavigation.SetIsTabStop(this, true);
        }
          
        public void SetLinkedControl(VolumeCropControl control)
        {
            // The link works one way only; for two controls to mirror each other, each must be
            // linked to the other.
            linkedControl = control;
        }

        public void ShowErrorMessage(string message)
        {
            textBlockErrorMessage.Text = message;
        }

        // Uses dim and voxelsize to set a max crop limit defined by side lengths of MAX_VOLUME_SIZE
        public void SetDefaultCropLimits()
        {
            // Reads the export resolution from the dResolution table, indexed by the selected
            // profile's resolution setting; below 0.001 the handles are left where they are.
            ExportProfile profile = Profiles.Instance.GetSelectedProfileObject();
            double res = ExportProfile.dResolution[(int)profile.resolution];

            if (res < 0.001)
                return;
            int xs = Math.Max(MAX_VOLUME_SIZE, volSizeX);
            int ys = Math.Max(MAX_VOLUME_SIZE, volSizeY);
            int zs = Math.Max(MAX_VOLUME_SIZE, volSizeZ);

            // Each ratio is the physical length of max(512, voxel count) voxels at the export
            // resolution, divided by the axis's physical length. Example: 800 voxels of size 0.4
            // at resolution 0.2 give rx = 800*0.2/(800*0.4) = 0.5.
            double rx = (xs*res) / (volSizeX*voxelSizeX);
            double ry = (ys*res) / (volSizeY*voxelSizeY);
            double rz = (zs*res) / (volSizeZ*voxelSizeZ);
            
            // Calculate the crop boundaries based on actual field dimensions not crop image dimensions
            double left = Math.Max(0, 0.5 * (1 - rx));
            // A ratio of 0.5 gives a limit of 0.25, which centres a band covering half the axis; a
            // ratio of 1 or more gives 0, so the full axis is kept. The X ratio feeds elements
            // 0–1, Y feeds 2–3 and Z feeds 4–5.
            double right = Math.Max(0, 0.5 * (1 - ry));
            double upper = Math.Max(0, 0.5 * (1 - rz));

            // SetCropLimits reads only the horizontal pair that matches cephType, plus elements 4
            // and 5.
            double[] crop = new double[6];

            //Set the cephCrop normalized values here...
            crop[0] = left;
            crop[1] = 1 - left;
            crop[2] = right;
            crop[3] = 1 - right;
            crop[4] = upper;
            crop[5] = 1 - upper;

            // Handles are positioned straight away from ActualWidth and ActualHeight, so the
            // canvas must already be laid out.
            SetCropLimits(crop);

        }


        // sets crop limits which are set from an external application
        public void SetCropLimits(double[] crop)
        {
            // A null array, or one with fewer than six elements, is ignored and nothing moves.
            if (crop == null)
                return;

            if ( crop.Length < 6 )
                return;

            // The image is taken to be centred, so half of each spare canvas dimension is the
            // image's offset; a fraction f maps to f times the image size plus that offset.
            double borderSizeX = cephCanvas.ActualWidth - cephImage.Width;
            double borderSizeY = cephCanvas.ActualHeight - cephImage.Height;

            // draw crop lines
            if (cephType == CephType.AP)
            {
                Canvas.SetLeft(LeftCropHandle, crop[0] * cephImage.Width + (borderSizeX * 0.5));
                Canvas.SetLeft(RightCropHandle, crop[1] * cephImage.Width + (borderSizeX * 0.5));

                // Canvas Y grows downward while the vertical fractions grow upward, so they are
                // flipped. Example: a lower fraction of 0.1 on a 400-high image with no border
                // puts the lower handle at 360.
                Canvas.SetTop(LowerCropHandle, ((1-crop[4]) * cephImage.Height) + (borderSizeY * 0.5));    
                Canvas.SetTop(UpperCropHandle, ((1-crop[5]) * cephImage.Height) + (borderSizeY * 0.5));
            }
            else if (cephType == CephType.LR)
            {
                Canvas.SetLeft(LeftCropHandle, crop[2] * cephImage.Width + (borderSizeX * 0.5));
                Canvas.SetLeft(RightCropHandle, crop[3] * cephImage.Width + (borderSizeX * 0.5));

                Canvas.SetTop(LowerCropHandle, (1-crop[4]) * cephImage.Height + (borderSizeY * 0.5));
                Canvas.SetTop(UpperCropHandle, (1 - crop[5]) * cephImage.Height + (borderSizeY * 0.5));
            }

            // draw crop rectangles
            SetMaskArea();
        }

        // gets crop limits which are set from an external application
        public void GetCropLimits(double[] crop)
        {
            // Inverse of SetCropLimits: it fills only the horizontal pair that matches cephType
            // plus elements 4 and 5, leaving the other pair as it was, so one array can collect
            // limits from an AP control and an LR control in turn.
            if ((crop == null) || (crop.Length < 6))
                return;

            double borderSizeX = cephCanvas.ActualWidth - cephImage.Width;
            double borderSizeY = cephCanvas.ActualHeight - cephImage.Height;

            if (cephType == CephType.AP)
            {
                // Each result is clamped to 0..1. Example: a handle at 130 with a 60-wide border
                // and a 400-wide image gives (130-30)/400 = 0.25.
                crop[0] = Math.Max(0.0, Math.Min(1.0, (Canvas.GetLeft(LeftCropHandle) - borderSizeX * 0.5) / cephImage.Width));  // left
                crop[1] = Math.Max(0.0, Math.Min(1.0, (Canvas.GetLeft(RightCropHandle) - borderSizeX * 0.5) / cephImage.Width));  // right

                // Flipped back from canvas Y: a top of 360 with no border on a 400-high image
                // gives 1-0.9 = 0.1.
                crop[4] = Math.Max(0.0, Math.Min(1.0, 1.0-(Canvas.GetTop(LowerCropHandle) - borderSizeY * 0.5) / cephImage.Height));     // lower
                crop[5] = Math.Max(0.0, Math.Min(1.0, 1.0-(Canvas.GetTop(UpperCropHandle) - borderSizeY * 0.5) / cephImage.Height));     // upper
            }
            else if (cephType == CephType.LR)
            {
                crop[2] = Math.Max(0.0, Math.Min(1.0, (Canvas.GetLeft(LeftCropHandle) - borderSizeX * 0.5) / cephImage.Width));  // left
                crop[3] = Math.Max(0.0, Math.Min(1.0, (Canvas.GetLeft(RightCropHandle) - borderSizeX * 0.5) / cephImage.Width));  // right

                crop[4] = Math.Max(0.0, Math.Min(1.0, 1.0-(Canvas.GetTop(LowerCropHandle) - borderSizeY * 0.5) / cephImage.Height));     // lower
                crop[5] = Math.Max(0.0, Math.Min(1.0, 1.0 - (Canvas.GetTop(UpperCropHandle) - borderSizeY * 0.5) / cephImage.Height));     // upper
            }

        }

        /// <summary>
        /// Only stores the type; the handles and label do not move until SetCropLimits or
        /// SetMaskArea runs next.
        /// </summary>
        public void SetCephType(CephType t)
        {
            cephType = t;
        }

        //*******************************************************
        // Draggen eine der Begrenzungslinien:
        private void CropHandle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The previously selected handle gets its normal look back before the clicked one is
            // highlighted, so at most one handle shows the active brushes.
            if (selectedHandle != null)
            {
                this.selectedHandle.Fill = Brushes.White;
                this.selectedHandle.Stroke = Brushes.Black;
            }
            
            this.dragging = true;
            this.dragStart = e.GetPosition(cephCanvas);
            this.handleStartY = Canvas.GetTop((Shape)sender);
            // Both top and left are recorded because one handler serves the horizontal and
            // vertical handles alike; the mouse is then captured so move and up events keep
            // reaching this handle while the pointer is off its shape.
            this.handleStartX = Canvas.GetLeft((Shape)sender);
            ((Shape)sender).CaptureMouse();

            ((Shape)sender).Fill = (Brush)Resources["ActiveSymbolBackgroundBrush"];
            ((Shape)sender).Stroke = (Brush)Resources["ActiveSymbolBrush"];
            // The dragged handle also becomes the handle that UserControl_KeyDown moves.
            this.selectedHandle = (Shape)sender;

            // set focus on the parent of the control to be able to handle keystrokes
            FocusManager.SetFocusedElement(this.Parent, this);
        }

        private void CropHandle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Ends the drag, but the handle stays selected for arrow-key moves.
            this.dragging = false;
            ((Shape)sender).ReleaseMouseCapture();
        }

        // Handling of the movement of crop lines - vertical and horizontal
        // see also: SetMaskArea, SetDefaultCropLimits
        private void CropHandle_MouseMove(object sender, MouseEventArgs e)
        {
            // Move events with no preceding MouseDown on a handle, such as hovering, are ignored.
            if (!this.dragging)
                return;

            Point currentPosition = e.GetPosition(cephCanvas);

            ExportProfile profile = Profiles.Instance.GetSelectedProfileObject();
            double res = ExportProfile.dResolution[(int)profile.resolution];

            int xs = Math.Max(MAX_VOLUME_SIZE, volSizeX);
            int ys = Math.Max(MAX_VOLUME_SIZE, volSizeY);

            // Same ratio as in SetDefaultCropLimits, but both axes use voxelSizeZ. Multiplied by
            // the canvas size, it gives the largest allowed distance between the two handles of a
            // pair; for example, a ratio of 0.5 on a 600-high canvas allows 300.
            double rx = (xs * res) / (volSizeX * voxelSizeZ);
            double ry = (ys * res) / (volSizeY * voxelSizeZ);

            double cephWidthVolume = cephCanvas.ActualWidth * rx;
            double cephHeightVolume = cephCanvas.ActualHeight * ry;

            // Nur vertikale Bewegung für die horizontalen Linien
            if (sender == UpperCropHandle || sender == LowerCropHandle)
            {
                // The new position follows the pointer's offset from dragStart and is then clamped
                // between the top and bottom edges of the image as it is placed on the canvas.
                double newPosition = this.handleStartY + (currentPosition.Y - this.dragStart.Y);

                // minimum limits
                if (newPosition < Canvas.GetTop(cephImage))
                    newPosition = Canvas.GetTop(cephImage);

                // maximum limits
                if (newPosition > Canvas.GetTop(cephImage) + cephImage.Height)
                    newPosition = Canvas.GetTop(cephImage) + cephImage.Height;

                // a threshold between the two crop lines
                if ( (sender == UpperCropHandle) && (newPosition > Canvas.GetTop(LowerCropHandle)) )
                    Canvas.SetTop(LowerCropHandle, newPosition);
                // Dragging past the other handle pushes that handle along instead of stopping the
                // drag, so the upper handle stays at or above the lower one.
                if ((sender == LowerCropHandle) && (newPosition < Canvas.GetTop(UpperCropHandle)) )
                    Canvas.SetTop(UpperCropHandle, newPosition);

                // Beschränkung auf 512²
                if ((sender == UpperCropHandle) && (Canvas.GetTop(LowerCropHandle) - newPosition) > cephHeightVolume)
                    Canvas.SetTop(LowerCropHandle, newPosition + cephHeightVolume);
                // If the pair would span more than cephHeightVolume, the other handle is pulled
                // along. Example: dragging the upper handle to 50 with the lower at 300 and a
                // limit of 200 moves the lower handle to 250. The dragged handle itself is not
                // held back.
                if ((sender == LowerCropHandle) && (newPosition - Canvas.GetTop(UpperCropHandle)) > cephHeightVolume)
                    Canvas.SetTop(UpperCropHandle, newPosition - cephHeightVolume);

                // The dragged handle is set last because the checks above compare newPosition with
                // the other handle's current position.
                Canvas.SetTop((Shape)sender, newPosition);

                SetMaskArea();
                // Only the vertical pair is copied to the linked control, whose masks are then
                // redrawn.
                if (linkedControl != null)
                {
                    Canvas.SetTop(linkedControl.UpperCropHandle, Canvas.GetTop(UpperCropHandle));
                    Canvas.SetTop(linkedControl.LowerCropHandle, Canvas.GetTop(LowerCropHandle));

                    linkedControl.SetMaskArea();
                }
            }

            // Nur horizontale Bewegung für die vertikalen Linien
            if (sender == LeftCropHandle || sender == RightCropHandle)
            {
                // Same steps as the vertical branch, but along X; horizontal moves are not
                // mirrored to the linked control.
                double newPosition = this.handleStartX + (currentPosition.X - this.dragStart.X);

                // minimum limits
                if (newPosition < Canvas.GetLeft(cephImage))
                    newPosition = Canvas.GetLeft(cephImage);

                // maximum limits
                if (newPosition > Canvas.GetLeft(cephImage) + cephImage.Width)
                    newPosition = Canvas.GetLeft(cephImage) + cephImage.Width;

                // a threshold between the two crop lines
                if ((sender == LeftCropHandle) && (newPosition > Canvas.GetLeft(RightCropHandle)))
                    Canvas.SetLeft(RightCropHandle, newPosition);
                if ((sender == RightCropHandle) && (newPosition < Canvas.GetLeft(LeftCropHandle)))
                    Canvas.SetLeft(LeftCropHandle, newPosition);

                // Beschränkung auf 512²
                if ((sender == LeftCropHandle) && (Canvas.GetLeft(RightCropHandle) - newPosition) > cephWidthVolume)
                    Canvas.SetLeft(RightCropHandle, newPosition + cephWidthVolume);
                // Example: with a limit of 300, dragging the right handle to 500 while the left
                // handle is at 100 pulls the left handle to 200.
                if ((sender == RightCropHandle) && (newPosition - Canvas.GetLeft(LeftCropHandle)) > cephWidthVolume)
                    Canvas.SetLeft(LeftCropHandle, newPosition - cephWidthVolume);

                Canvas.SetLeft((Shape)sender, newPosition);

                SetMaskArea();
            }
        }

        // re-draws a rectangles which show the masked part of an image to not be then exported
        protected void SetMaskArea()
        {

            //Set Geometry first
            Canvas.SetTop(RectangleTop, 0.5 * (cephCanvas.ActualHeight-cephImage.Height));
            // Each mask starts at an image edge, computed as half the spare canvas size. The top
            // mask runs from the image top down to the upper handle, and Math.Max keeps its height
            // at zero when the handle is at or above the image top.
            RectangleTop.Height = Math.Max(Canvas.GetTop(UpperCropHandle) - 0.5 * (cephCanvas.ActualHeight-cephImage.Height), 0);
            
            // The bottom mask runs from the lower handle to the image bottom, its height being the
            // canvas height minus the handle top minus the bottom border.
            Canvas.SetTop(RectangleBottom, Canvas.GetTop(LowerCropHandle));
            RectangleBottom.Height = Math.Max(cephCanvas.ActualHeight- Canvas.GetTop(LowerCropHandle) - 0.5 * (cephCanvas.ActualHeight-cephImage.Height), 0);
            
            Canvas.SetTop(RectangleLeft, Canvas.GetTop(UpperCropHandle));
            // Side masks fill only the band between the two horizontal handles, so the four
            // rectangles cover the excluded area without overlapping. These heights are not
            // clamped and rely on the upper handle staying above the lower one.
            RectangleLeft.Height = Canvas.GetTop(LowerCropHandle) - Canvas.GetTop(UpperCropHandle);
            
            Canvas.SetTop(RectangleRight, Canvas.GetTop(UpperCropHandle));
            RectangleRight.Height = Canvas.GetTop(LowerCropHandle) - Canvas.GetTop(UpperCropHandle);
            
            
            Canvas.SetLeft(RectangleLeft, 0.5 * (cephCanvas.ActualWidth - cephImage.Width));
            // The left mask runs from the image's left edge to the left handle and the right mask
            // from the right handle to the image's right edge, each with width clamped at zero.
            RectangleLeft.Width = Math.Max(Canvas.GetLeft(LeftCropHandle) - 0.5 * (cephCanvas.ActualWidth - cephImage.Width), 0);
            
            Canvas.SetLeft(RectangleRight, Canvas.GetLeft(RightCropHandle));
            RectangleRight.Width = Math.Max(cephCanvas.ActualWidth - Canvas.GetLeft(RightCropHandle) - 0.5 * (cephCanvas.ActualWidth - cephImage.Width), 0);
            
            Canvas.SetLeft(RectangleTop, 0.5 * (cephCanvas.ActualWidth - cephImage.Width));
            // Top and bottom masks take the full image width, because the side masks stop short of
            // their rows.
            RectangleTop.Width = cephImage.Width;
            
            Canvas.SetLeft(RectangleBottom, 0.5 * (cephCanvas.ActualWidth - cephImage.Width));
            RectangleBottom.Width = cephImage.Width;
            

            //Now move and assign the A/P LR text field
            if (cephType == CephType.AP)
            {
                // The AP view shows R aligned with the left handle; the LR view shows P ending at
                // the right handle, since the label width is subtracted.
                APLRLabel.Content = "R";
                Canvas.SetLeft(APLRLabel, Canvas.GetLeft(LeftCropHandle));
                
            }
            else if (cephType == CephType.LR)
            {
                APLRLabel.Content = "P";
                Canvas.SetLeft(APLRLabel, Canvas.GetLeft(RightCropHandle) - APLRLabel.Width);
                
            }

            // In both views the label's bottom edge sits on the lower handle.
            Canvas.SetTop(APLRLabel, Canvas.GetTop(LowerCropHandle) - APLRLabel.Height);
        }

        // change appearance of crop handle on mouse enter/exit event
        private void handle_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering changes only the stroke of unselected handles, so the selected handle keeps
            // its active brushes; MouseLeave restores black under the same check.
            if ((Shape)sender != selectedHandle)
                ((Shape)sender).Stroke = (Brush)Resources["ActiveSymbolBrush"];
        }

        private void handle_MouseLeave(object sender, MouseEventArgs e)
        {
            if ((Shape)sender != selectedHandle)
                ((Shape)sender).Stroke = Brushes.Black;
        }

        // reset currently selected handle
        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            // deselect currently selected handle
            if (this.selectedHandle != null)
            {
                // Losing focus clears the selection, so arrow keys do nothing until a handle is
                // clicked or focus comes back.
                selectedHandle.Fill = Brushes.White;
                selectedHandle.Stroke = Brushes.Black;
                this.selectedHandle = null;
            }
        }

        // select left handle as current handle
        private void UserControl_GotFocus(object sender, RoutedEventArgs e)
        {
            // If focus arrives with nothing selected, for example through tab navigation, the left
            // handle is selected so arrow keys work at once; a handle already chosen by MouseDown
            // is kept.
            if (this.selectedHandle == null)
            {
                selectedHandle = LeftCropHandle;
                selectedHandle.Fill = (Brush)Resources["ActiveSymbolBackgroundBrush"];
                selectedHandle.Stroke = (Brush)Resources["ActiveSymbolBrush"];
            }
        }

        private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // With no selected handle, keys are ignored and left unhandled.
            if (selectedHandle == null)
                return;

            ExportProfile profile = Profiles.Instance.GetSelectedProfileObject();
            double res = ExportProfile.dResolution[(int)profile.resolution];

            int xs = Math.Max(MAX_VOLUME_SIZE, volSizeX);
            int ys = Math.Max(MAX_VOLUME_SIZE, volSizeY);

            // Same separation limits as in CropHandle_MouseMove.
            double rx = (xs * res) / (volSizeX * voxelSizeZ);
            double ry = (ys * res) / (volSizeY * voxelSizeZ);

            double cephWidthVolume = cephCanvas.ActualWidth * rx;
            double cephHeightVolume = cephCanvas.ActualHeight * ry;

            if (selectedHandle == UpperCropHandle || selectedHandle == LowerCropHandle)
            {
                // move control handle
                if (e.Key == System.Windows.Input.Key.Down)
                {    
                        // Each press of an arrow key moves the handle 2 canvas units; only arrows
                        // that match the handle's axis are marked handled, so other keys keep
                        // bubbling.
                        Canvas.SetTop(selectedHandle, Canvas.GetTop(selectedHandle) + 2);
                        e.Handled = true;
                }
                else if (e.Key == System.Windows.Input.Key.Up)
                {
                        Canvas.SetTop(selectedHandle, Canvas.GetTop(selectedHandle) - 2);
                        e.Handled = true;
                }

                // minimum limits
                if (Canvas.GetTop(selectedHandle) < Canvas.GetTop(cephImage))
                    Canvas.SetTop(selectedHandle, Canvas.GetTop(cephImage));

                // maximum limits
                if (Canvas.GetTop(selectedHandle) > Canvas.GetTop(cephImage) + cephImage.Height)
                    Canvas.SetTop(selectedHandle, Canvas.GetTop(cephImage) + cephImage.Height);

                // a threshold between the two crop lines
                if ((selectedHandle == UpperCropHandle) && Canvas.GetTop(UpperCropHandle) > Canvas.GetTop(LowerCropHandle))
                    Canvas.SetTop(LowerCropHandle, Canvas.GetTop(UpperCropHandle));
                // These ordering checks and the bounds checks above run after every key, even one
                // that moved nothing, so any key re-applies the limits and redraws the masks.
                if ((selectedHandle == LowerCropHandle) && Canvas.GetTop(LowerCropHandle) < Canvas.GetTop(UpperCropHandle))
                    Canvas.SetTop(UpperCropHandle, Canvas.GetTop(LowerCropHandle));

                // Beschränkung auf 512²
                if ((selectedHandle == UpperCropHandle) && (Canvas.GetTop(LowerCropHandle) - Canvas.GetTop(UpperCropHandle)) > cephHeightVolume)
                    Canvas.SetTop(LowerCropHandle, Canvas.GetTop(UpperCropHandle) + cephHeightVolume);
                // Both checks measure lower minus upper after the move, and the handle that was
                // not moved is pulled to within cephHeightVolume of the moved one.
                if ((selectedHandle == LowerCropHandle) && (Canvas.GetTop(LowerCropHandle) - Canvas.GetTop(UpperCropHandle)) > cephHeightVolume)
                    Canvas.SetTop(UpperCropHandle, Canvas.GetTop(LowerCropHandle) - cephHeightVolume);

                SetMaskArea();
                // Vertical positions are mirrored to the linked control, as in mouse dragging.
                if (linkedControl != null)
                {
                    Canvas.SetTop(linkedControl.UpperCropHandle, Canvas.GetTop(UpperCropHandle));
                    Canvas.SetTop(linkedControl.LowerCropHandle, Canvas.GetTop(LowerCropHandle));

                    linkedControl.SetMaskArea();
                }
            }

            // Each handle belongs to only one pair, so at most one of the two branches runs.
            if (selectedHandle == LeftCropHandle || selectedHandle == RightCropHandle)
            {
                // move control handle
                if (e.Key == System.Windows.Input.Key.Left)
                {    
                        Canvas.SetLeft(selectedHandle, Canvas.GetLeft(selectedHandle) - 2);
                        e.Handled = true;
                    
                }
                else if (e.Key == System.Windows.Input.Key.Right)
                {
                        // Left and Right arrows move vertical handles under the same bounds,
                        // ordering and span rules as above, with no mirroring to the linked
                        // control.
                        Canvas.SetLeft(selectedHandle, Canvas.GetLeft(selectedHandle) + 2);
                        e.Handled = true;
                }

                // minimum limits
                if (Canvas.GetLeft(selectedHandle) < Canvas.GetLeft(cephImage))
                    Canvas.SetLeft(selectedHandle, Canvas.GetLeft(cephImage));

                // maximum limits
                if (Canvas.GetLeft(selectedHandle) > Canvas.GetLeft(cephImage) + cephImage.Width)
                    Canvas.SetLeft(selectedHandle, Canvas.GetLeft(cephImage) + cephImage.Width);

                // a threshold between the two crop lines
                if ((selectedHandle == LeftCropHandle) && Canvas.GetLeft(LeftCropHandle) > Canvas.GetLeft(RightCropHandle))
                    Canvas.SetLeft(RightCropHandle, Canvas.GetLeft(LeftCropHandle));
                if ((selectedHandle == RightCropHandle) && Canvas.GetLeft(RightCropHandle) < Canvas.GetLeft(LeftCropHandle))
                    Canvas.SetLeft(LeftCropHandle, Canvas.GetLeft(RightCropHandle));

                // Beschränkung auf 512²
                if ((selectedHandle == LeftCropHandle) && (Canvas.GetLeft(RightCropHandle) - Canvas.GetLeft(LeftCropHandle)) > cephWidthVolume)
                    Canvas.SetLeft(RightCropHandle, Canvas.GetLeft(LeftCropHandle) + cephWidthVolume);
                // Example: with a limit of 300, stepping the right handle to 402 while the left
                // handle is at 100 pulls the left handle to 102.
                if ((selectedHandle == RightCropHandle) && (Canvas.GetLeft(RightCropHandle) - Canvas.GetLeft(LeftCropHandle)) > cephWidthVolume)
                    Canvas.SetLeft(LeftCropHandle, Canvas.GetLeft(RightCropHandle) - cephWidthVolume);

                // Redraws only this control's masks, since no horizontal state is shared.
                SetMaskArea();
            }
        }
    }
}
