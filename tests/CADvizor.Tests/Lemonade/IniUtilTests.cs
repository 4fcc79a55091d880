/*
 * IniUtil is tested on temporary files: lookups ignore case, trim spaces and quotes, and return ""
 * for a missing key or section. Setting a value updates a key or adds it and its section without
 * disturbing others, and GetStringMap drops repeated names.
 */
using System.IO;
using Lemonade;
using Xunit;

namespace CADvizor.Tests.Lemonade
{
    // The ini files that hold server addresses, updater settings and versions.
    public class IniUtilTests
    {
        [Fact]
        public void WritesThenReadsSectionsAndKeys()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            try
            {
                // The spaces around "=" in ServerIP and the quoted Name test trimming on read.
                File.WriteAllText(path, "[Address]\nServerIP = 127.0.0.1\nPort=50001\n[Info]\nName=\"Torro\"\n");
                var ini = new IniUtil(path);
                // Lowercase "address" and "serverip" find the entries written as "Address" and
                // "ServerIP".
                Assert.Equal("127.0.0.1", ini.GetIniValue("address", "serverip"));
                Assert.Equal(50001.0, ini.GetDouble("Address", "Port"));
                Assert.Equal("Torro", ini.GetIniValue("Info", "Name"));
                Assert.Equal("", ini.GetIniValue("Info", "Missing"));
                Assert.Equal("", ini.GetIniValue("Nowhere", "Port"));

                ini.SetIniValue("Address", "Port", "6000");
                ini.SetIniValue("Address", "User", "kim");
                // No Patch section exists yet, so this call has to add the section as well as the
                // key.
                ini.SetIniValue("Patch", "PatchNumber", "3");
                Assert.Equal("6000", ini.GetIniValue("Address", "Port"));
                Assert.Equal("kim", ini.GetIniValue("Address", "User"));
                Assert.Equal("3", ini.GetIniValue("Patch", "PatchNumber"));
                Assert.Equal("127.0.0.1", ini.GetIniValue("Address", "ServerIP"));
                Assert.Equal("Torro", ini.GetIniValue("Info", "Name"));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void StringMapSplitsOnCommasWithoutRepeats()
        {
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ini");
            try
            {
                File.WriteAllText(path, "[Exe]\nCheckAppNames=a,a,b\n");
                var map = new IniUtil(path).GetStringMap("Exe", "CheckAppNames");
                // For "a,a,b" the map keeps each name once, in order of first appearance, which is
                // the order the assertion compares.
                Assert.Equal(new[] { "a", "b" }, map.Keys);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
