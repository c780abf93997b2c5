using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Allgemeine Informationen über eine Assembly werden über die folgenden 
// Attribute gesteuert. Ändern Sie diese Attributwerte, um die Informationen zu ändern,
// die einer Assembly zugeordnet sind.
[assembly: AssemblyTitle("DataProviderFileReadOnlyPlugins")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Company")]
[assembly: AssemblyProduct("DataProviderFileReadOnlyPlugins")]
[assembly: AssemblyCopyright("Copyright ©  2013")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// Durch Festlegen von ComVisible auf "false" werden die Typen in dieser Assembly unsichtbar. 
// Wenn auf einen Typ in dieser Assembly von COM aus zugegriffen
// werden soll, markieren Sie den Typ mit dem ComVisible-Attribut auf "true".
[assembly: ComVisible(false)]

// Die folgende GUID bestimmt die ID der Typbibliothek, falls dieses Projekt der COM-Anzeige zugänglich gemacht wird.
[assembly: Guid("8f5c45ad-bd61-4a79-8b12-38f6d4870c2c")]

// Versionsinformationen für eine Assembly bestehen aus den folgenden vier Werten:
//
//      Hauptversion
//      Nebenversion 
//      Buildnummer
//      Revision
//
[assembly: AssemblyVersion("0.0.0.0")]
[assembly: AssemblyFileVersion("5.3.3.3")]
[assembly: NeutralResourcesLanguage("en-US")]
