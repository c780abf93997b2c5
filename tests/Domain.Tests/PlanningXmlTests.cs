using System;
using System.Xml;
using Norvalin.Isa.Domain;
using norvaLin.CB.Panorama;
using Xunit;

namespace Domain.Tests
{
    public class PlanningXmlTests
    {
        [Fact]
        public void Implant_with_abutment_to_galileos_xml_and_back()
        {
            var implant = new Implant("BL 4.1")
            {
                PointOcclusal = new Vector3d(10, 20, 30),
                DirectionAxis = new Vector3d(0, 0, -1),
                Length = 10,
                DiameterOcclusal = 4.1,
                Manufacturer = "Maker",
                IsRotatable = true,
                Color = new Color(1, 0.5, 0, 1),
                Abutment = new Abutment("Straight") { ModelID = 77, Angle = 15 },
            };

            string xml = implant.ToGalileosXmlString();
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            // Implant flags are written as "1"/"0", while the nerve canal's Selected is written as
            // "TRUE".
            Assert.Equal("1", doc.SelectSingleNode("Implant/IsRotatable").InnerText);
            Assert.Equal("0", doc.SelectSingleNode("Implant/HasImplicitAbutment").InnerText);
            Assert.Equal("77", doc.SelectSingleNode("Implant/Abutment/ID").InnerText);

            Implant back = Implant.FromGalileosXmlString(xml);
            Assert.Equal("BL 4.1", back.Name);
            Assert.Equal(new Vector3d(10, 20, 30), back.PointOcclusal);
            Assert.Equal(10, back.Length);
            Assert.Equal(4.1, back.DiameterOcclusal);
            Assert.True(back.IsRotatable);
            Assert.False(back.HasImplicitAbutment);
            Assert.Equal(0.5, back.Color.G);
            Assert.Equal(77, back.Abutment.ModelID);
            Assert.Equal(15, back.Abutment.Angle);
        }

        [Fact]
        public void Nerve_canal_to_galileos_xml_and_back()
        {
            var canal = new NerveCanal { Side = NerveCanal.ENerveCanalSide.RIGHT, Diameter = 3, Selected = true };
            canal.ControlPointList.Add(new ControlPoint { X = 1, Y = 2, Z = 3 });
            canal.ControlPointList.Add(new ControlPoint { X = 4, Y = 5, Z = 6 });

            string xml = canal.ToGalileosXmlString();
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            Assert.Equal("TRUE", doc.SelectSingleNode("NerveCanal/Selected").InnerText);
            // Control points go under ControlPointList. No ControlPoints element may be written.
            Assert.Null(doc.SelectSingleNode("NerveCanal/ControlPoints"));
            Assert.Equal(2, doc.SelectNodes("NerveCanal/ControlPointList/ControlPoint").Count);

            NerveCanal back = NerveCanal.FromGalileosXmlString(xml);
            Assert.Equal(NerveCanal.ENerveCanalSide.RIGHT, back.Side);
            Assert.Equal(3, back.Diameter);
            Assert.True(back.Selected);
            Assert.Equal(2, back.ControlPointList.Count);
            // A ControlPoint compares equal to the Vector3d with the same coordinates.
            Assert.Equal(new Vector3d(4, 5, 6), back.ControlPointList[1]);

            canal.Selected = false;
            // A canal that is not selected is written without any Selected element.
            Assert.Null(SelectedNode(canal.ToGalileosXmlString()));
        }

        static XmlNode SelectedNode(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.SelectSingleNode("NerveCanal/Selected");
        }

        [Fact]
        public void Measurements_to_galileos_xml_and_back()
        {
            var angle = new AngleMeasurement { Start = new Vector3d(1, 0, 0), Mid = new Vector3d(0, 0, 0), End = new Vector3d(0, 1.25, 0) };
            var distance = new DistanceMeasurement { Start = new Vector3d(-1, 2, 3), End = new Vector3d(4, 5, 6.5) };

            var angleBack = new AngleMeasurement();
            // FromGalileosXml fills an existing instance. The measurement IDs must survive along
            // with the points.
            angleBack.FromGalileosXml(angle.ToGalileosXmlString());
            var distanceBack = new DistanceMeasurement();
            distanceBack.FromGalileosXml(distance.ToGalileosXmlString());

            Assert.Equal(angle.AngleMeasurementID, angleBack.AngleMeasurementID);
            Assert.Equal(new Vector3d(0, 1.25, 0), angleBack.End);
            Assert.Equal(new Vector3d(1, 0, 0), angleBack.Start);
            Assert.Equal(distance.DistanceMeasurementID, distanceBack.DistanceMeasurementID);
            Assert.Equal(new Vector3d(-1, 2, 3), distanceBack.Start);
            Assert.Equal(new Vector3d(4, 5, 6.5), distanceBack.End);
        }

        [Fact]
        public void Panorama_from_galileos_xml_takes_its_curve_type()
        {
            Panorama pan = Panorama.CreatePanFromGalileosXml(
                "<PanoramaProperties><VoxelSizeX>0.25</VoxelSizeX><VoxelSizeZ>0.3</VoxelSizeZ><ProjSizeX>800</ProjSizeX><ProjSizeY>400</ProjSizeY>" +
                "<Angle>12.5</Angle><ThicknessScale>1.5</ThicknessScale><CurveType>3</CurveType><PositionX>10</PositionX><PositionY>-4</PositionY></PanoramaProperties>");

            Assert.Equal(0.25, pan.VoxelSizeX);
            Assert.Equal(0.3, pan.VoxelSizeZ);
            Assert.Equal(800, pan.ProjSizeX);
            Assert.Equal(400, pan.ProjSizeY);
            Assert.Equal(12.5, pan.Angle);
            Assert.Equal(1.5, pan.ThicknessScale);
            Assert.Equal(-4, pan.PositionY);
            // The numeric CurveType 3 is kept. IsaObjectCopier must carry it over as the same enum
            // value.
            Assert.Equal(3, pan.GetCurveTypeAsInt());
            Assert.Equal((PanoramaCurve.PanCurveType)3, IsaObjectCopier.Copy(pan).CurveType);
        }
    }
}
