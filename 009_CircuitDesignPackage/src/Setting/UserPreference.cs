/*
 * Holds per-user preference flags, both off by default, with a generated string Id for the
 * repository entity interface, plus pen line decoration settings that can be duplicated field by
 * field.
 */
using MongoRepository;

namespace CircuitDesignPackage.Setting
{
    #region Objects

    public class UserPreference : IEntity
    {
        public UserPreference()
        {
            // Each new instance gets its own Id, though the public setter can replace it later.
            Id = Generator.NewId();
            ShowOutputTxtAnimation = false;
            ShowPinAllocationUiWhenWireConnected = false;
        }
        public string Id { get; set; }
        public bool ShowOutputTxtAnimation { get; set; }
        public bool ShowPinAllocationUiWhenWireConnected { get; set; }   // true:wire가 핀에 연결되면 pin allocation ui 띄워주기
    }

    public class PenDecoration
    {
        // 펜 굵기
        private float _lineThickness;
        // Pen LineType [line, cross(dash), tick, circle]
        private int _linePattern;
        // Pen Selected Tick Index
        private short _LTI;
        // Pen Selected Pattern Index
        private short _LPI;

        public PenDecoration()
        {
            // The default pen has thickness 1.2, pattern 0, and zero tick and pattern indices.
            LineThickness = 1.2f;
            LinePattern = 0;
            LTI = 0;
            LPI = 0;
        }

        /// <summary>
        /// Copies each of the four value-type fields, so later changes to either object stay
        /// independent.
        /// </summary>
        public PenDecoration(PenDecoration pd)
        {
            LineThickness = pd.LineThickness;
            LinePattern = pd.LinePattern;
            LTI = pd.LTI;
            LPI = pd.LPI;
        }

        public float LineThickness { get => _lineThickness; set => _lineThickness = value; }
        public int LinePattern { get => _linePattern; set => _linePattern = value; }
        public short LTI { get => _LTI; set => _LTI = value; }
        public short LPI { get => _LPI; set => _LPI = value; }
    }

    #endregion

}
