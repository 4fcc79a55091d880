// Stand-in for netDxf 0.x (not the real library): the DxfVersion a document is saved as, written from the calls this project makes.
namespace netDxf.Header
{
    /// <summary>DXF file versions the writer can produce.</summary>
    public enum DxfVersion
    {
        /// <summary>AC1009 (Release 12).</summary>
        AutoCad12,
        /// <summary>AC1015.</summary>
        AutoCad2000,
        /// <summary>AC1018.</summary>
        AutoCad2004,
        /// <summary>AC1021 (UTF-8 text).</summary>
        AutoCad2007
    }
}
