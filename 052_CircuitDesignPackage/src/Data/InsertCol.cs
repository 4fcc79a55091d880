/*
 * Four string constants used as keys: a part number, insert groups "IG1" and "IG2", and Press.
 */
namespace CircuitDesignPackage.Data
{
    public class InsertCol
    {
        public InsertCol() { }

        public const string PartNo = "PartNo";
        public const string Insert1Group = "IG1";
        public const string Insert2Group = "IG2";
        public const string Press = "Press";
    }
}
