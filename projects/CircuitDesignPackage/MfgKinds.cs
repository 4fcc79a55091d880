// Written from their callers (CircuitDesignPresentor's TubeCreator, DSI_Import_CADvizorMFG and
// Sub/SubGuiHelper name them under CircuitDesignPackage) because no file of the tree held them. The
// numbers are those of the same kinds in ObjectNames and in the MFG code of the presentor: a tube is
// -9000, a connector (and the connector tables and joint tables hung on it) -8000, a wire model of a
// part drawing -6998.
namespace CircuitDesignPackage
{
    /// <summary>Kinds of the manufacturing parts a part tool creates.</summary>
    public enum CADtype
    {
        TUBE = Setting.ObjectNames.A_Tube,
    }

    /// <summary>Kinds of the models a CADvizor MFG import creates.</summary>
    public enum Types
    {
        Harness = Setting.ObjectNames.A_Connector,
    }
}

namespace CircuitDesignPackage.ModelDef
{
    /// <summary>Figure categories of a part drawing, as plain ints.</summary>
    public static class CategoryDefine
    {
        public const int CATEGORY_WIRE = -6998;
        public const int CATEGORY_JOINT = Setting.ObjectNames.A_Connector;
    }
}
