/*
 * Checks that settings saved with SaveUrlDetais are read back unchanged by URLManagerLink_Load,
 * and that a broken Settings.xml loads defaults instead. Each test first points the data folder at
 * a new temporary folder through TestFolder.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace UScanWebSpider.Tests
{
    public class UrlManagerSettingsTests
    {
        [Fact]
        public void SavedSettingsLoadBack()
        {
            string strFolder = TestFolder.UseNewDataFolder();
            UrlManagerSettings objSettings = new UrlManagerSettings();
            objSettings.URLList = new List<string> { "http://127.0.0.1:8000/", "http://127.0.0.1:8001/index.html" };
            objSettings.DefaultSearchDepth = 3;
            objSettings.NoOfThreads = 7;
            objSettings.ExcludeURL = "secret,private";

            objSettings.SaveUrlDetais(objSettings);
            Assert.True(File.Exists(Path.Combine(strFolder, "Settings.xml")));
            UrlManagerSettings objLoaded = UrlManagerSettings.URLManagerLink_Load();

            Assert.Equal(objSettings.URLList, objLoaded.URLList);
            Assert.Equal(3, objLoaded.DefaultSearchDepth);
            Assert.Equal(7, objLoaded.NoOfThreads);
            Assert.Equal("secret,private", objLoaded.ExcludeURL);
        }

        [Fact]
        public void MalformedFileLoadsTheDefaults()
        {
            string strFolder = TestFolder.UseNewDataFolder();
            // TestFolder creates only the parent folder, so the UScan folder has to exist before
            // the file is written.
            Directory.CreateDirectory(strFolder);
            // The elements are left unclosed, so the XML cannot be parsed.
            File.WriteAllText(Path.Combine(strFolder, "Settings.xml"), "<UrlManagerSettings><NoOfThreads>7");

            UrlManagerSettings objLoaded = UrlManagerSettings.URLManagerLink_Load();

            // The expected defaults are an empty list, zero for both numbers and an empty exclude
            // string.
            Assert.Empty(objLoaded.URLList);
            Assert.Equal(0, objLoaded.DefaultSearchDepth);
            Assert.Equal(0, objLoaded.NoOfThreads);
            Assert.Equal("", objLoaded.ExcludeURL);
        }
    }
}
