using System.IO;
using norvaLin.Utilities.Serialization;
using Xunit;

namespace Libraries.Tests
{
    public class Sample
    {
        public string Name;
        public int Count;
    }

    public class GenericSerializerTests
    {
        /// <summary>
        /// Shared by the facts of one instance. Each fact gets a new one.
        /// </summary>
        private readonly GenericSerializer<Sample> serializer = new GenericSerializer<Sample>();

        [Fact]
        public void XmlStringRoundTrips()
        {
            string xml = serializer.GetXmlString(new Sample { Name = "pan", Count = 3 });
            // The output carries no namespace declarations.
            Assert.DoesNotContain("xmlns", xml);
            Sample back = serializer.FromXmlString(xml);
            Assert.Equal("pan", back.Name);
            Assert.Equal(3, back.Count);
        }

        [Fact]
        public void ParentNameReplacesRootAndIsIgnoredOnTheWayBack()
        {
            // The root element is renamed to Settings.
            string xml = serializer.GetXmlString(new Sample { Name = "ceph", Count = 7 }, "Settings");
            Assert.StartsWith("<Settings>", xml);
            // FromXmlString expects the type's own root element, so the renamed document throws.
            Assert.Throws<System.InvalidOperationException>(() => serializer.FromXmlString(xml));
            Sample back = serializer.FromXmlStringIgnoreParentName(xml);
            Assert.Equal("ceph", back.Name);
            Assert.Equal(7, back.Count);
        }

        [Fact]
        public void SavedFileLoadsBack()
        {
            // GetTempFileName creates the file. The finally deletes it even when an assertion
            // fails.
            string file = Path.GetTempFileName();
            try
            {
                serializer.SaveXml(new Sample { Name = "vol", Count = 12 }, file);
                Sample back = serializer.LoadXml(file);
                Assert.Equal("vol", back.Name);
                Assert.Equal(12, back.Count);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
