/*
 * Converts objects of the type parameter to and from XML with XmlSerializer, either as strings or
 * as files. The string methods register an empty namespace pair so that no namespace declarations
 * are written. The parentName overload moves the serialized children under a new root element.
 * FromXmlStringIgnoreParentName reverses that: it serializes a default instance to get the root
 * element the serializer expects, copies the incoming children into it, and then deserializes.
 * Every reader sets XmlResolver to null, so external references are not resolved.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace norvaLin.Utilities.Serialization
{
    /// <summary>
    /// The new() constraint is needed because FromXmlStringIgnoreParentName builds a default
    /// template instance.
    /// </summary>
    public class GenericSerializer<TSerializable> where TSerializable : new()
    {
        public GenericSerializer()
        {
        }

        public string GetXmlString(TSerializable t)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer from adding its
            // usual xsi and xsd declarations to the root.
            ns.Add("", "");

            XmlSerializer serializer = new XmlSerializer(typeof(TSerializable));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, t, ns);
            // A StringWriter still returns its buffered text after Close, so ToString below works.
            writer.Close();

            return writer.ToString();
        }

        public string GetXmlString(TSerializable t, string parentName)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");

            XmlSerializer serializer = new XmlSerializer(typeof(TSerializable));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, t, ns);
            writer.Close();
            XmlDocument valueXDoc = new XmlDocument();

            valueXDoc.LoadXml(writer.ToString());

            XmlDocument parentXDoc = new XmlDocument();

            // For example, if the object serializes as <Item><Id>1</Id></Item> and parentName is
            // "Row", the result is <Row><Id>1</Id></Row>.
            XmlNode node = parentXDoc.CreateNode(XmlNodeType.Element, parentName, "");

            parentXDoc.AppendChild(node);

            // Only the inner XML is copied, so any attributes on the original root are lost.
            parentXDoc.DocumentElement.InnerXml = valueXDoc.DocumentElement.InnerXml;

            StringWriter sw = new StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw);
            parentXDoc.WriteTo(xtw);
            return sw.ToString();
        }

        public TSerializable FromXmlString(string xmlString)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TSerializable));
            XmlTextReader reader = new XmlTextReader(new StringReader(xmlString));
            reader.XmlResolver = null;
            var returnValue = (TSerializable)serializer.Deserialize(reader);
            reader.Close();
            return returnValue;
        }

        public TSerializable FromXmlStringIgnoreParentName(string xmlString)
        {
            XmlDocument parentXDoc = new XmlDocument();
            parentXDoc.XmlResolver = null;

            parentXDoc.LoadXml(xmlString);

            TSerializable template = new TSerializable();

            XmlDocument templateXDoc = new XmlDocument();

            string xmlTemplateString = GetXmlString(template);

            templateXDoc.LoadXml(xmlTemplateString);

            // The input's root name is discarded here, and the template's root is kept so the
            // deserializer accepts the XML.
            templateXDoc.DocumentElement.InnerXml = parentXDoc.DocumentElement.InnerXml;

            return FromXmlString(templateXDoc.InnerXml);
        }

        public void SaveXml(TSerializable t, string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TSerializable));
            // The file is created or overwritten as indented UTF-8, and the default namespace
            // declarations are not suppressed.
            XmlTextWriter textWriter = new XmlTextWriter(filename, Encoding.UTF8);
            textWriter.Formatting = Formatting.Indented;
            serializer.Serialize(textWriter, t);
            textWriter.Close();
        }

        public TSerializable LoadXml(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(TSerializable));
            XmlTextReader reader = new XmlTextReader(filename);
            reader.XmlResolver = null;
            var returnValue = (TSerializable)serializer.Deserialize(reader);
            reader.Close();
            return returnValue;
        }
    }
}
