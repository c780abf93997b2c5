using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

//
// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//
[assembly: AssemblyTitle("Data Controller")]
[assembly: AssemblyDescription("This library encapsulates the file-system access and data serialization. It provides an easy way to access projection, sinogram and reconstruction data.")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("norvaLin")]
[assembly: AssemblyProduct("Panorama")]
[assembly: AssemblyCopyright("Copyright (c) Torvetec Imaging Center, 2008")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

//
// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//
[assembly: AssemblyVersion("1.9.0.0")]

[assembly: SecurityPermission(SecurityAction.RequestMinimum, UnmanagedCode = true)]
