using System;
using System.Linq;
using Norvalin.Isa.Domain.CadCam;
using Xunit;

namespace Domain.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel with each other.
    /// </summary>
    [Collection("Tooth scheme")]
    public class CadCamProjectTests
    {
        static CCOpticalImpression Impression(params string[] teeth)
        {
            var oi = new CCOpticalImpression();
            foreach (var t in teeth) oi.CoveredTeeth.Add(new Tooth(t));
            return oi;
        }

        static CCRestoration Restoration(params string[] teeth)
        {
            var r = new CCRestoration();
            foreach (var t in teeth)
            {
                r.CoveredTeeth.Add(new Tooth(t));
                // Each covered tooth also gets a preparation margin. This lets the round trip
                // check that margins keep their assigned teeth in order.
                r.AddPreparationMargin(new CCPreparationMargin { AssignedTooth = new Tooth(t) });
            }
            return r;
        }

        [Fact]
        public void Project_with_two_restorations_and_covered_teeth_comes_back_from_xml()
        {
            var project = new CCProject { VolumeScanIdentifier = "scan-1" };
            var oi = Impression("14", "15", "16", "17");
            oi.Restorations.Add(Restoration("14", "15"));
            oi.Restorations.Add(Restoration("16"));
            project.AddOpticalImpression(oi);
            var orderRel = new CCProjectOrderRel { ReferenceToOrder = "order-7" };
            orderRel.OpticalImpressions.Add(Impression("36"));
            project.OpticalImpressionsForOrders.Add(orderRel);
            // The active model points at an object inside the impression tree. After reading, it
            // must be that same instance, not a separate copy.
            project.ActiveSurfaceModel = oi.Restorations[1];

            // The product name and version are stored in the XML and handed back through the ref
            // arguments.
            string xml = new CCProjectSerializer().ToXmlString(project, "Planner", new Version(2, 1));
            string product = null;
            Version version = null;
            CCProject back = new CCProjectSerializer().FromXmlString(xml, ref product, ref version);

            Assert.Equal("Planner", product);
            Assert.Equal(new Version(2, 1), version);
            Assert.Equal(project.Key, back.Key);
            Assert.Equal("scan-1", back.VolumeScanIdentifier);
            var oiBack = Assert.Single(back.OpticalImpressions);
            Assert.Equal(new[] { "14", "15", "16", "17" }, oiBack.CoveredTeeth.Select(t => t.FdiName));
            Assert.Equal(2, oiBack.Restorations.Count);
            Assert.Equal(new[] { "14", "15" }, oiBack.Restorations[0].CoveredTeeth.Select(t => t.FdiName));
            Assert.Equal(new[] { "14", "15" }, oiBack.Restorations[0].PreparationMargins.Select(m => m.AssignedTooth.FdiName));
            Assert.Equal("16", Assert.Single(oiBack.Restorations[1].CoveredTeeth).FdiName);
            var relBack = Assert.Single(back.OpticalImpressionsForOrders);
            Assert.Equal("order-7", relBack.ReferenceToOrder);
            Assert.Equal("36", Assert.Single(Assert.Single(relBack.OpticalImpressions).CoveredTeeth).FdiName);
            Assert.Same(oiBack.Restorations[1], back.ActiveSurfaceModel);
            Assert.True(oiBack.Restorations[1].IsActive);
        }

        [Fact]
        public void Order_export_holds_only_that_orders_impressions_with_the_first_as_active_model()
        {
            var project = new CCProject();
            project.AddOpticalImpression(Impression("11"));
            var rel = new CCProjectOrderRel { ReferenceToOrder = "order-7" };
            var ordered = Impression("46", "47");
            rel.OpticalImpressions.Add(ordered);
            project.OpticalImpressionsForOrders.Add(rel);

            // Passing the order reference exports only that order's impressions. The project's own
            // "11" impression is dropped, the ordered one becomes a top-level impression, and no
            // order relations are written.
            string xml = new CCProjectSerializer().ToXmlString(project, "order-7", null, null);
            CCProject back = new CCProjectSerializer().FromXmlString(xml);

            var doc = new System.Xml.XmlDocument();
            doc.LoadXml(xml);
            // No active model was set, but the export names the first exported impression as
            // ActiveSurfaceModel, by its Key.
            Assert.Equal(ordered.Key.ToString(), doc.DocumentElement["ActiveSurfaceModel"]["Key"].InnerText);

            var oiBack = Assert.Single(back.OpticalImpressions);
            Assert.Equal(ordered.Key, oiBack.Key);
            Assert.Equal(new[] { "46", "47" }, oiBack.CoveredTeeth.Select(t => t.FdiName));
            Assert.Empty(back.OpticalImpressionsForOrders);
        }

        [Fact]
        public void Display_names_use_the_prefixes_and_the_restorations_teeth()
        {
            var oi = Impression("11", "12");
            // With no restorations the name spans the impression's own teeth, highest first:
            // "11","12" gives "12-11".
            Assert.Equal("Impression 12-11 " + oi.NameSuffix, oi.GetName());
            oi.Restorations.Add(Restoration("14", "15"));
            oi.Restorations.Add(Restoration("16"));
            // Once restorations exist, their teeth decide the range instead: "14","15" and "16"
            // give "16-14" even though "17" is covered.
            Assert.Equal("Impression 16-14 " + oi.NameSuffix, oi.GetName());
            Assert.Equal("Restoration 15-14", oi.Restorations[0].GetName());
            Assert.Equal("Optical impression", oi.GetTypeForDisplay());
            Assert.Equal("Restoration", oi.Restorations[0].GetTypeForDisplay());
        }
    }
}
