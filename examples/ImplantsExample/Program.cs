// Example for 054: opens the implant catalogue named in App.config and prints its manufacturers and
// one model. Usage: ImplantsExample.exe [model id]
using System;
using System.Configuration;
using System.Xml;
using Implants;
using norvalin.Utilities.DBAccess;

namespace ImplantsExample
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // With no argument the model id is 1. A non-numeric argument makes int.Parse throw
            // FormatException before anything is opened.
            int modelId = args.Length > 0 ? int.Parse(args[0]) : 1;
            // AppSettings returns null when the ImplantCatalogue key is missing from App.config.
            ImplantsProvider provider = new ImplantsProvider(DBAccessFabric.szTypeJetOnPostgreSql,
                ConfigurationManager.AppSettings["ImplantCatalogue"]);
            provider.SetState(ImplantsProvider.EImplantsProviderStates.eAll);

            Console.WriteLine("Manufacturers:");
            // The provider answers with XML text. When no Name element matches, the list is empty
            // and only the heading prints.
            foreach (XmlNode name in Select(provider.GetAllManufacturers(), "/Manufacturers/Manufacturer/Name"))
            {
                Console.WriteLine("  " + name.InnerText);
            }

            Console.WriteLine("Model " + modelId + ":");
            // The wildcard lists every child element of each Model, so each field appears under
            // its own element name.
            foreach (XmlNode field in Select(provider.GetModel(modelId), "/Models/Model/*"))
            {
                Console.WriteLine("  {0} = {1}", field.Name, field.InnerText);
            }
            provider.CloseConnection();
        }

        /// <summary>
        /// LoadXml throws XmlException on malformed text. SelectNodes returns an empty list, not
        /// null, when nothing matches.
        /// </summary>
        private static XmlNodeList Select(string xml, string xpath)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.SelectNodes(xpath);
        }
    }
}
