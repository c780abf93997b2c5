using Norvalin.IO.Dicom;
using Xunit;

namespace Libraries.Tests
{
    public class DicomFilePropertiesTests
    {
        /// <summary>
        /// Sets only orientation and pixel spacing. Everything else keeps its default.
        /// </summary>
        private static DicomFileProperties WithOrientation(double rx, double ry, double rz, double tx, double ty, double tz, double spacingX, double spacingY)
        {
            var props = new DicomFileProperties();
            props.ReferenceImageOrientationPatient = new SImageOrientation { RX = rx, RY = ry, RZ = rz, TX = tx, TY = ty, TZ = tz };
            props.PixelSpacing = new SPixelSpacing { X = spacingX, Y = spacingY };
            return props;
        }

        [Fact]
        public void OnlySupportedSopClassesAreValid()
        {
            var props = new DicomFileProperties();
            // A fresh instance has no SOP class and is invalid.
            Assert.False(props.IsValidSOPClass());
            props.SOPClassUID = SupportedSopClasses.CtImageStorage;
            Assert.True(props.IsValidSOPClass());
            // A well-formed UID outside the supported set is refused.
            props.SOPClassUID = "1.2.840.10008.5.1.4.1.1.4";
            Assert.False(props.IsValidSOPClass());
        }

        [Fact]
        public void OrientationMustLieInTheAxialPlane()
        {
            Assert.True(WithOrientation(1, 0, 0, 0, 1, 0, 0.3, 0.5).IsValidOrientation());
            // A z component of 0.02 in either vector is enough to fail.
            Assert.False(WithOrientation(1, 0, 0.02, 0, 1, 0, 0.3, 0.3).IsValidOrientation());
            Assert.False(WithOrientation(1, 0, 0, 0, 1, 0.02, 0.3, 0.3).IsValidOrientation());
            // Flat but swapped axes pass only with square pixels.
            Assert.True(WithOrientation(0, 1, 0, 1, 0, 0, 0.3, 0.3).IsValidOrientation());
            Assert.False(WithOrientation(0, 1, 0, 1, 0, 0, 0.3, 0.5).IsValidOrientation());
        }

        [Fact]
        public void CopyOwnsItsDeviceProperties()
        {
            var props = new DicomFileProperties { PatientsName = "Doe^John" };
            props.DeviceProps = new DicomDeviceProperties { KVP = 85 };
            // Copy must give the copy its own DeviceProps: changing KVP on the copy leaves the
            // original at 85.
            DicomFileProperties copy = props.Copy();
            copy.DeviceProps.KVP = 90;
            Assert.Equal("Doe^John", copy.PatientsName);
            Assert.Equal(85, props.DeviceProps.KVP);
            Assert.NotSame(props.DeviceProps, copy.DeviceProps);
        }
    }
}
