using System.Reflection;

[assembly: AssemblyVersion(AssemblyVersionInfo.Version)]
[assembly: AssemblyFileVersion(AssemblyVersionInfo.Version)]
[assembly: AssemblyInformationalVersion(AssemblyVersionInfo.VersionLabel)]
[assembly: AssemblyCompany(SolutionVersionInfo.CompanyName)]
[assembly: AssemblyProduct(SolutionVersionInfo.ProductName)]
