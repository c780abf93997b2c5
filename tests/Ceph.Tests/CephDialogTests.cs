using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MelnoLia;
using norvaLin.Controls;
using norvaLin.DataController;
using TordaDex.NImage;
using Xunit;

namespace Ceph.Tests
{
    /// <summary>A 32^3 volume with a dense block off centre, a ceph controller and the dialog on them.</summary>
    public unsafe sealed class DialogFixture : IDisposable
    {
        public readonly VolumeImage* Volume;
        public readonly CephController* Controller;
        public readonly CephProperties Properties;
        public readonly CephDialog Dialog;

        public DialogFixture(CephType type, bool show = true)
        {
            // A 32-voxel cube: a 3000 block at x 4..9, y 6..11, z 8..19, off the centre; elsewhere
            // a 500 disc of radius 12 around (16,16) in every slice (144 is 12 squared); 0 outside
            // both.
            const int n = 32;
            ushort[][] slices = new ushort[n][];
            for (int z = 0; z < n; ++z)
            {
                slices[z] = new ushort[n * n];
                for (int y = 0; y < n; ++y)
                    for (int x = 0; x < n; ++x)
                        slices[z][y * n + x] = (ushort)(x >= 4 && x < 10 && y >= 6 && y < 12 && z >= 8 && z < 20 ? 3000 : (x - 16) * (x - 16) + (y - 16) * (y - 16) < 144 ? 500 : 0);
            }
            Volume = VolumeImage.Create(slices, n, n, 0.5, 0.5, 0.5);
            Properties = new CephProperties();
            Properties.Type = type;
            // The type has to be set on the properties before the controller is made from them.
            Controller = CInterface.CreateCephController(Volume, Properties);
            Dialog = new CephDialog(Volume, Controller);
            if (show)
                Dialog.Show();
        }

        /// <summary>
        /// Reads a private field by name. A renamed field makes GetField return null and GetValue
        /// throw NullReferenceException.
        /// </summary>
        public T Get<T>(string field)
        {
            return (T)typeof(CephDialog).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Dialog);
        }

        /// <summary>
        /// Invokes a private handler directly. Anything it throws comes out wrapped in
        /// TargetInvocationException.
        /// </summary>
        public void Call(string method, params object[] args)
        {
            typeof(CephDialog).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Dialog, args);
        }

        public ushort[,] Preview { get { return Get<ImageDisplay>("imageCeph").Image; } }

        /// <summary>
        /// Torn down in reverse order of creation: the dialog holds the controller and the volume,
        /// and the controller was built on the volume.
        /// </summary>
        public void Dispose()
        {
            Dialog.Dispose();
            CInterface.DeleteCephController(Controller);
            VolumeImage.Delete(Volume);
        }
    }

    public unsafe class CephDialogTests
    {
        private static bool Same(ushort[,] a, ushort[,] b)
        {
            if (a.GetLength(0) != b.GetLength(0) || a.GetLength(1) != b.GetLength(1))
                return false;
            for (int y = 0; y < a.GetLength(0); ++y)
                for (int x = 0; x < a.GetLength(1); ++x)
                    if (a[y, x] != b[y, x])
                        return false;
            return true;
        }

        [Fact]
        public void Opening_the_dialog_shows_the_slice_and_a_ceph_preview()
        {
            using (DialogFixture f = new DialogFixture(CephType.LR))
            {
                VolumeSliceViewer viewer = f.Get<VolumeSliceViewer>("volSliceViewer");
                // 16 is the middle of the 32 slices.
                Assert.Equal(16, viewer.CurrentSlice);
                Assert.NotNull(viewer.Image);
                ushort[,] preview = f.Preview;
                Assert.NotNull(preview);
                Assert.Equal(32, preview.GetLength(1));
                Assert.Equal(32, preview.GetLength(0));
                ushort max = 0;
                foreach (ushort v in preview)
                    max = Math.Max(max, v);
                // 500 is the disc's own value, so this passes only if the preview holds more than
                // the disc level.
                Assert.True(max > 500);
                // Only the lateral choice is offered for a lateral ceph.
                Assert.True(f.Get<GroupBox>("groupBoxLR").Visible);
                Assert.False(f.Get<GroupBox>("groupBoxAP").Visible);
            }
        }

        [Fact]
        public void Rotation_control_turns_the_controller_the_slice_view_and_the_preview()
        {
            using (DialogFixture f = new DialogFixture(CephType.LR))
            {
                ushort[,] before = f.Preview;
                f.Get<RotationControl>("rotationControl").Value = 20;
                Assert.Equal(20.0, f.Controller->m_RotZ);
                Assert.Equal(20f, f.Get<VolumeSliceViewer>("volSliceViewer").Angle);
                // The preview is compared voxel by voxel, so any changed value counts as turned.
                Assert.False(Same(before, f.Preview));

                f.Get<NumericUpDown>("upDownRotY").Value = 10;
                Assert.Equal(10.0, f.Controller->m_RotY);
                // Changing Y leaves the Z angle as it was.
                Assert.Equal(20.0, f.Controller->m_RotZ);
            }
        }

        [Fact]
        public void Left_drag_turns_by_the_swept_angle_within_the_control_range()
        {
            using (DialogFixture f = new DialogFixture(CephType.LR))
            {
                VolumeSliceViewer viewer = f.Get<VolumeSliceViewer>("volSliceViewer");
                int cx = viewer.ImageWidth / 2, cy = viewer.ImageHeight / 2;
                f.Call("imageVolSlice_MouseDown", viewer, new MouseEventArgs(MouseButtons.Left, 1, cx + 100, cy, 0));
                // 100 to the right -> 100 right and 100 down from the centre: 45 degrees clockwise on screen,
                // clamped to the control's maximum of 30.
                f.Call("imageVolSlice_MouseMove", viewer, new MouseEventArgs(MouseButtons.Left, 0, cx + 100, cy + 100, 0));
                Assert.Equal(30m, f.Get<RotationControl>("rotationControl").Value);
                // The angle is measured from the press point, not the last move: atan(17/100) is
                // about 9.65 degrees the other way, so about -9.65, not 30 minus anything.
                f.Call("imageVolSlice_MouseMove", viewer, new MouseEventArgs(MouseButtons.Left, 0, cx + 100, cy - 17, 0));
                decimal v = f.Get<RotationControl>("rotationControl").Value;
                Assert.InRange(v, -10m, -9m);
                Assert.Equal((double)v, f.Controller->m_RotZ);
                // across the left horizontal the sweep is about 11 degrees back, not almost a full turn
                f.Call("imageVolSlice_MouseDown", viewer, new MouseEventArgs(MouseButtons.Left, 1, cx - 100, cy - 10, 0));
                f.Call("imageVolSlice_MouseMove", viewer, new MouseEventArgs(MouseButtons.Left, 0, cx - 100, cy + 10, 0));
                Assert.InRange(f.Get<RotationControl>("rotationControl").Value, v - 12m, v - 11m);
            }
        }

        [Fact]
        public void Right_drag_moves_the_grid_and_wraps_it_into_one_spacing()
        {
            using (DialogFixture f = new DialogFixture(CephType.LR))
            {
                VolumeSliceViewer viewer = f.Get<VolumeSliceViewer>("volSliceViewer");
                int spacing = f.Get<int>("m_gridspacingX");
                Assert.True(spacing > 0);
                f.Call("imageVolSlice_MouseDown", viewer, new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
                // The move is (-7, spacing + 3). Wrapped into [0, spacing) that gives (spacing -
                // 7, 3).
                f.Call("imageVolSlice_MouseMove", viewer, new MouseEventArgs(MouseButtons.Right, 0, 93, 100 + spacing + 3, 0));
                Point shift = f.Get<Point>("m_GridShift");
                Assert.Equal(spacing - 7, shift.X);
                Assert.Equal(3, shift.Y);
                // A right drag only moves the grid and never rotates.
                Assert.Equal(0.0, f.Controller->m_RotZ);
            }
        }

        [Fact]
        public void Direction_choice_flips_the_controller_and_mirrors_the_preview()
        {
            using (DialogFixture f = new DialogFixture(CephType.LR))
            {
                ushort[,] lr = f.Preview;
                f.Get<RadioButton>("radioButtonRL").Checked = true;
                Assert.True(f.Properties.Flipped);
                ushort[,] rl = f.Preview;
                // Flipping mirrors the preview left to right: column x of one is column w-1-x of
                // the other.
                int w = lr.GetLength(1);
                for (int y = 0; y < lr.GetLength(0); ++y)
                    for (int x = 0; x < w; ++x)
                        Assert.Equal(lr[y, x], rl[y, w - 1 - x]);
                f.Get<RadioButton>("radioButtonLR").Checked = true;
                Assert.False(f.Properties.Flipped);
            }
            using (DialogFixture f = new DialogFixture(CephType.AP))
            {
                Assert.True(f.Get<GroupBox>("groupBoxAP").Visible);
                f.Get<RadioButton>("radioButtonPA").Checked = true;
                Assert.True(f.Properties.Flipped);
                // PA sets the Y normal to -1, checked to 6 decimals.
                Assert.Equal(-1.0, f.Properties.NormalY, 6);
            }
        }

        [Fact]
        public void Reset_sets_both_angles_back_to_zero()
        {
            using (DialogFixture f = new DialogFixture(CephType.LR))
            {
                ushort[,] start = f.Preview;
                f.Get<RotationControl>("rotationControl").Value = -12;
                f.Get<NumericUpDown>("upDownRotY").Value = 5.5m;
                f.Get<Button>("buttonResetDefault").PerformClick();
                Assert.Equal(0.0, f.Controller->m_RotZ);
                Assert.Equal(0.0, f.Controller->m_RotY);
                // The preview after the reset must equal the first one exactly, not just be close.
                Assert.True(Same(start, f.Preview));
            }
        }

        [Fact]
        public void Changing_the_slice_repaints_the_ceph_with_its_slice_line()
        {
            using (DialogFixture f = new DialogFixture(CephType.LR))
            {
                int invalidated = 0;
                // The repaint is detected through Invalidated, not by reading pixels.
                f.Get<ImageDisplay>("imageCeph").Invalidated += delegate { ++invalidated; };
                f.Get<VolumeSliceViewer>("volSliceViewer").CurrentSlice = 3;
                Assert.True(invalidated > 0);
            }
        }

        [Fact]
        public void OK_returns_the_controller_with_the_chosen_rotation_and_flip()
        {
            // Not shown here: ShowDialog on a form that is already visible throws
            // InvalidOperationException.
            using (DialogFixture f = new DialogFixture(CephType.LR, false))
            {
                // As the viewer does: modal, so closing keeps the dialog for GetResult.
                f.Dialog.Shown += delegate
                {
                    f.Get<RotationControl>("rotationControl").Value = 15;
                    f.Get<NumericUpDown>("upDownRotY").Value = -4;
                    f.Get<RadioButton>("radioButtonRL").Checked = true;
                    f.Get<Button>("buttonOK").PerformClick();
                };
                Assert.Equal(DialogResult.OK, f.Dialog.ShowDialog());
                CephController* result = f.Dialog.GetResult();
                // The result is the same controller the dialog was given, so the changes are made
                // on it.
                Assert.True(result == f.Controller);
                Assert.Equal(15.0, result->m_RotZ);
                Assert.Equal(-4.0, result->m_RotY);
                Assert.True(CInterface.GetProperties(result).Flipped);
            }
        }
    }
}
