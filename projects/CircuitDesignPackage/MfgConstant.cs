// Written from its callers (009 Setting/FindSettings.cs) because no file of the tree held it. The
// other copy of FindSettings (052) switches on Setting.ObjectNames for the same style keys, so each
// circuit type code here is the ObjectNames code of the same object: CT_D and CT_D_ELE (device and
// socket) both give Device, CT_C and CT_PER (MFG connector and connector part) both give Connector,
// and CT_C stands among the MFG codes (clip, jig, terminal, ...) as ObjectNames.A_Connector does.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Circuit type codes (SchmConn.Type) of the objects that have their own style settings.
    /// </summary>
    public static class MfgConstant
    {
        public const int CT_WIRE = Setting.ObjectNames.A_Wire;
        public const int CT_NET = Setting.ObjectNames.A_Net;
        public const int CT_P = Setting.ObjectNames.A_Pin;
        public const int CT_D = Setting.ObjectNames.A_Device;
        public const int CT_D_ELE = Setting.ObjectNames.A_Socket;
        public const int CT_PLUG = Setting.ObjectNames.A_Plug;
        public const int CT_JK = Setting.ObjectNames.A_Jack;
        public const int CT_SEG = Setting.ObjectNames.A_Segment;
        public const int CT_PER = Setting.ObjectNames.A_ConnectorPart;
        public const int CT_C = Setting.ObjectNames.A_Connector;
        public const int CT_TUBE = Setting.ObjectNames.A_Tube;
        public const int CT_GROMMET = Setting.ObjectNames.A_Grommet;
        public const int CT_PROTECTOR = Setting.ObjectNames.A_Protector;
        public const int CT_SLEEVING = Setting.ObjectNames.A_Sleeving;
        public const int CT_SPIRALWRAP = Setting.ObjectNames.A_Spiralwrap;
        public const int CT_TAPE = Setting.ObjectNames.A_Tape;
        public const int CT_CLIP = Setting.ObjectNames.A_Clip;
        public const int CT_JIG = Setting.ObjectNames.A_Jig;
        public const int CT_TERMINAL = Setting.ObjectNames.A_Terminal;
        public const int CT_FERRULE = Setting.ObjectNames.A_Ferrule;
        public const int CT_SPLIT = Setting.ObjectNames.A_SplitSplice;
        public const int CT_CENTERSTRIP_SPLICE = Setting.ObjectNames.A_CenterstripSplice;
        public const int CT_INDICATOR = Setting.ObjectNames.A_Indicator;
        public const int CT_SHIELD_INDICATOR = Setting.ObjectNames.A_IndicatorShield;
        public const int CT_TWIST_INDICATOR = Setting.ObjectNames.A_IndicatorTwist;
        public const int CT_COAX_INDICATOR = Setting.ObjectNames.A_IndicatorCoax;
    }
}
