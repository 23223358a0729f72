using System;
using System.Reflection;
using System.Runtime.InteropServices;

#pragma warning disable 1587
/// <summary>
/// General Information about an assembly is controlled through the following 
/// set of attributes. Change these attribute values to modify the information
/// associated with an assembly.
/// </summary>
#pragma warning restore 1587
[assembly: AssemblyTitle("Ixritra.Upgrade.Utility")]
#pragma warning disable 1587
/// <summary>
/// Version information for an assembly consists of the following four values:
///      Major Version
///      Minor Version 
///      Build Number
///      Revision
/// </summary>
#pragma warning restore 1587
[assembly: AssemblyVersion("23.5.0.0")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyCompany("Ixritra Inc.")]
[assembly: AssemblyProduct("Ixritra")]
[assembly: AssemblyCopyright("Copyright © Ixritra Inc 2018")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: CLSCompliant(true)]

#pragma warning disable 1587
/// <summary>
/// Setting ComVisible to false makes the types in this assembly not visible 
/// to COM components.  If you need to access a type in this assembly from 
/// COM, set the ComVisible attribute to true on that type.
/// </summary>
#pragma warning restore 1587
[assembly: ComVisible(false)]

#pragma warning disable 1587
/// <summary>
/// The following GUID is for the ID of the typelib if this project is exposed to COM
/// </summary>
#pragma warning restore 1587
[assembly: Guid("720B40DA-FF06-445E-AE50-EA2145471210")]
