using System;
using System.IO;
using Xunit;

// Every test points the settings folder at a folder of its own, and the environment is one for the
// whole process, so the tests run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UScanWebSpider.Tests
{
    /// <summary>
    /// Points XDG_DATA_HOME, which Mono reads for the local application data folder, at a new
    /// temporary folder, so that no user's own Settings.xml is touched.
    /// </summary>
    static class TestFolder
    {
        public static string UseNewDataFolder()
        {
            string strFolder = Path.Combine(Path.GetTempPath(), "uscan-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strFolder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", strFolder);
            return Path.Combine(strFolder, "UScan");
        }
    }
}
