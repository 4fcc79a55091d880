using Migration.Logic.Container;
// using DE = Migration.Logic.IO.CHS_DatumsElements; (no file declares this type, and nothing here uses the alias)
using Migration.Logic.IO;


namespace WiringSystem.Logic.IO
{
    /// <summary>
    /// 심볼 캐비티(커넥터핀)의 번호와 위치 정보
    /// </summary>
    public class CHS_Cavity
    {
        /// <summary>
        /// Number starts empty and X, Y at zero, so a datum missing those attributes still yields a
        /// cavity at the origin with an empty label.
        /// </summary>
        public CHS_Cavity()
        {
            Number = "";
            X = 0;
            Y = 0;
        }

        /// <summary>
        /// Holds the datum's name attribute as read; the importer strips "CAV" from it only when
        /// building the label text.
        /// </summary>
        public string Number { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    /// <summary>
    /// Attribute name that, together with the ConnectorPin value, marks a datum as a cavity.
    /// </summary>
    public class CHS_SymbolAttrs
    {
        /// <summary>관계</summary>
        public static readonly string Relation = "relation";
    }

    public class CHS_SymbolVals
    {
        /// <summary>커넥터핀</summary>
        public static readonly string ConnectorPin = "ConnectorPin";
    }
}
