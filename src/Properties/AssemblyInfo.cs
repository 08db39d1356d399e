using System.Reflection;
using NationalInstruments.Internal;

[assembly: AssemblyVersion(VersionInfo.Version)]
[assembly: AssemblyFileVersion(VersionInfo.FileVersion)]
[assembly: AssemblyInformationalVersion(VersionInfo.ProductVersion)]
