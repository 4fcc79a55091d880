/*
 * Declares three enums: BomType numbers BOM part kinds 0 to 13 explicitly, BomDataType gives each
 * BOM item kind a fixed negative code, and CoreType, in the Bom namespace, numbers core kinds 0 to
 * 4.
 */
namespace WiringSystem.Presentor
{
    public enum BomType
    {
        Connector = 0,
        Terminal = 1,
        Seal = 2,
        Blanking = 3,
        Retainer = 4,
        Sub = 5,
        Clip = 6,
        Tube = 7,
        MarkingTape = 8,
        CrossTape = 9,
        OptionTape = 10,
        Tape = 11,
        Protector =12,
        Grommet = 13
    }

    //211005 : Bom 항목에 대한 설정
    public enum BomDataType
    {
        /// <summary>
        /// These codes are distinct but not in sequence or declaration order, so a stored number
        /// converts back only when it equals one of them exactly.
        /// </summary>
        CONNECTOR = -9998, //SLOT 포함
        SLOT = -9996,
        FUSE = -9971,
        DIODE = -9969,
        RELAY = -9970,
        BLANKING = -9876,
        RETAINERAndSUB = -9982,
        CLIP = -9997,
        MKTAPE = -9983,
        CROSSTAPE = -9978,
        JOINT = -9990,
        TUBE = -9973,
        GROMMET = -9985,
        PROTECTOR = -9979,
        OPTIONTAPE = -9988,
        ETC = -9974,
    }
}

namespace WiringSystem.Presentor.Bom
{
    public enum CoreType
    {
        General = 0,
        Twist = 1,
        Ethernet = 2,
        Shield = 3,
        Hybrid = 4
    }
}
