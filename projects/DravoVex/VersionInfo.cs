// Written from its caller (024_DravoVex/src/Form1.cs): no file of the tree declares
// DravoVex.VersionInfo. The newest version that the patch manifest names.
namespace DravoVex
{
    internal class VersionInfo
    {
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Small { get; set; }
        public string Optional { get; set; }
    }
}
