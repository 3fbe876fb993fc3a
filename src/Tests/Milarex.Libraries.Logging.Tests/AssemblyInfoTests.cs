/*
 * Checks that the logging assembly carries the version, file version, informational label, company
 * and product that AssemblyInfo.cs takes from the shared version-info constants; any change to
 * those constants must be mirrored in the expected strings here.
 */
using System;
using System.Reflection;
using Xunit;

namespace Milarex.Libraries.Logging.Tests
{
    public class AssemblyInfoTests
    {
        [Fact]
        public void AssemblyCarriesTheVersionInfo()
        {
            var assembly = typeof(ILogger).Assembly;

            Assert.Equal(new Version(5, 1, 0, 1772), assembly.GetName().Version);
            Assert.Equal("5.1.0.1772", assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version);
            Assert.Equal("2021.1", assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion);
            Assert.Equal("Milarex", assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company);
            Assert.Equal("Milarex Workbench", assembly.GetCustomAttribute<AssemblyProductAttribute>().Product);
        }
    }
}
