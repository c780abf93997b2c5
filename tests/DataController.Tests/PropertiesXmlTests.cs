using System.Xml;
using norvaLin.DataController;
using norvaLin.Utilities.Serialization;
using Xunit;

namespace DataController.Tests
{
    // The controllers save their properties with GetXmlString (VolumeProperties under "LibParams",
    // CephProperties under "CephParams", DataContainerProperties under its own root) and load
    // them back with FromXmlStringIgnoreParentName.
    public class PropertiesXmlTests
    {
        /// <summary>
        /// The test never sets VolSizeX, TimeStamp or the first two volume sizes. Their defaults
        /// must still survive the trip through the "LibParams" root.
        /// </summary>
        [Fact]
        public void VolumePropertiesRoundTripUnderLibParams()
        {
            var serializer = new GenericSerializer<VolumeProperties>();
            var properties = new VolumeProperties();
            properties.VolSizeZ = 300;
            properties.VoxelSizeX = 0.125;
            properties.ScanID = "scan-7";
            // A jagged array of two rows. Reading [1][2] checks that both the row order and the
            // element order come back.
            properties.ProjectionMatrices = new[] { new[] { 1.0, 2.0, 3.0 }, new[] { 4.5, 5.5, 6.5 } };

            string xml = serializer.GetXmlString(properties, "LibParams");
            // The element name passed in must be the first text of the output, so nothing may be
            // written ahead of it.
            Assert.StartsWith("<LibParams>", xml);
            VolumeProperties back = serializer.FromXmlStringIgnoreParentName(xml);

            Assert.Equal(300, back.VolSizeZ);
            // 512 is never assigned here. It is the value a fresh VolumeProperties carries, and it
            // must come back unchanged.
            Assert.Equal(512, back.VolSizeX);
            Assert.Equal(0.125, back.VoxelSizeX);
            Assert.Equal("scan-7", back.ScanID);
            // TimeStamp keeps whatever the constructor gave it. The reloaded value must equal that
            // value exactly.
            Assert.Equal(properties.TimeStamp, back.TimeStamp);
            Assert.Equal(6.5, back.ProjectionMatrices[1][2]);
        }

        [Fact]
        public void CephPropertiesRoundTripUnderCephParams()
        {
            var serializer = new GenericSerializer<CephProperties>();
            var properties = new CephProperties();
            properties.Type = CephType.AP;
            properties.Flipped = true;
            properties.InspectionZ = -12.5;
            properties.ProjSizeX = 640;

            string xml = serializer.GetXmlString(properties, "CephParams");
            Assert.StartsWith("<CephParams>", xml);
            CephProperties back = serializer.FromXmlStringIgnoreParentName(xml);

            Assert.Equal(CephType.AP, back.Type);
            Assert.True(back.Flipped);
            Assert.Equal(-12.5, back.InspectionZ);
            Assert.Equal(640, back.ProjSizeX);
        }

        [Fact]
        public void DataContainerPropertiesRoundTripWithPatientAndXmlParts()
        {
            var serializer = new GenericSerializer<DataContainerProperties>();
            var properties = new DataContainerProperties();
            properties.ScanID = "42";
            properties.Format = DataContainerProperties.DataContainerFormat.Encrypted;
            properties.DataSource = DataContainerProperties.DataContainerDataSource.WrapAndGo17;
            properties.PatientInfo.LastName = "Roe";
            properties.Findings.LoadXml("<Findings><Tooth nr=\"36\">caries</Tooth></Findings>");

            // No root name is given, so the serializer picks its own. The reader ignores the root
            // name anyway.
            string xml = serializer.GetXmlString(properties);
            DataContainerProperties back = serializer.FromXmlStringIgnoreParentName(xml);

            Assert.Equal("42", back.ScanID);
            // "1.9" and "John" are never set here; they are defaults that must be written out and
            // read back.
            Assert.Equal("1.9", back.Version);
            Assert.Equal(DataContainerProperties.DataContainerFormat.Encrypted, back.Format);
            Assert.Equal(DataContainerProperties.DataContainerDataSource.WrapAndGo17, back.DataSource);
            Assert.Equal("Roe", back.PatientInfo.LastName);
            Assert.Equal("John", back.PatientInfo.FirstName);
            // Findings has to come back as parsed XML with its attribute and text, not as one
            // escaped string.
            XmlNode tooth = back.Findings.SelectSingleNode("//Tooth");
            Assert.NotNull(tooth);
            Assert.Equal("36", tooth.Attributes["nr"].Value);
            Assert.Equal("caries", tooth.InnerText);
        }
    }
}
