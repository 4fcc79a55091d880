/*
 * Names attribute fields by string and fixes attribute column indexes 0 through 6, so code can
 * address fields and columns by constant instead of by literal.
 */
namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public static class AttrField
    {
        public const string NAME = "Name";
        public const string VAL = "Val";
        public const string QTY = "Qty";
        public const string VALTYPE = "ValType";
        public const string ID = "Id";
    }

    public static class AttrColIdx
    {
        public const int TML_COMPRESS_MAN = 0;
        public const int BEFORE_CRIMP = 1;
        public const int HEAT_SHRINK_TUBE = 2;
        public const int JOINT_MAIN_CIRCUIT = 3;
        public const int LEFT_STRIP = 4;
        public const int RIGHT_STRIP = 5;
        public const int JOINT_BRIDGE_CIRCUIT = 6;
    }
}
