/*
 * Supplies the localized display captions used to label groups of part properties (electrical
 * ratings, pins, cavities and miscellaneous attributes) as public static strings in four classes.
 * Each field is filled by asking the menu localizer for the caption of one MenuStrings key. The
 * first field of each class holds the caption for the group as a whole. Because these are static
 * field initializers, each class reads its text once, when the runtime initializes that type, so a
 * language switch made after a class has been initialized does not reach that class's fields.
 * Callers read the fields directly through the type name, and no method needs to run first.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Data.Filtering;
using Localization;
using LocalizationPackage;
using System.Windows.Forms;
using LiteNetLib.Utils;
using LiteNetLib;
using NetDataPkg;
using MsgPack.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Security.Cryptography;
using CircuitDesignPackage;
using DevExpress.XtraTreeList;
using LicensePackage;
using MsgPack;
// using CadControl; (no file declares this namespace)
using GuiLabs.Undo;


namespace CircuitDesignPresentor.Helper.Library
{
    /// <summary>
    /// 전기적 Property
    /// </summary>
    public class PropertyElectrical
    {
        /// <summary>
        /// Holds no state: every member is a static caption, so an instance adds nothing. All ten
        /// captions are fetched during type initialization, not here. If
        /// LocalizerUtil.GetMenuLocalizer or GetCaption throws, the failure surfaces as a
        /// TypeInitializationException on the first use of the class, and the type stays unusable
        /// for the rest of the process.
        /// </summary>
        public PropertyElectrical() { }
        /// <summary>
        /// "전기적"
        /// </summary>
        public static string Electrical = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Electrical);
        /// <summary>
        /// "정격 전류"
        /// </summary>
        public static string CurrentRating = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_CurrentRating); 
        /// <summary>
        /// "접촉저항"
        /// </summary>
        public static string ContactResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_ContactResistance);
        /// <summary>
        /// "절연저항"
        /// </summary>
        public static string InsulationResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_InsulationResitance);
        /// <summary>
        /// "내전압"
        /// </summary>
        public static string DieletricStriength = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_DieletricStriength); 
        /// <summary>
        /// "정격 전압"
        /// </summary>
        public static string RatedVoltage = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_RatedVoltage); 
        /// <summary>
        /// "전압 강하"
        /// </summary>
        public static string VoltageDrop = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_VoltageDrop);
        /// <summary>
        /// "도체 저항"
        /// </summary>
        public static string ConductorResistance = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_ConductorResistance); 
        /// <summary>
        ///  "허용 전류"
        /// </summary>
        public static string AllowableCurrent = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_AllowableCurrent); 
        /// <summary>
        /// "W(Watt)"
        /// </summary>
        public static string Watt = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Watt); 
    }

    /// <summary>
    /// Pin Property
    /// </summary>
    public class PropertyPin
    {
        /// <summary>
        /// Construction does nothing, and the captions live in static fields. PinNo is read with
        /// the key mtsFDPinNo, which PropertyEtc.PinNum also uses. Both labels therefore resolve to
        /// the same resource entry, and changing that entry changes both.
        /// </summary>
        public PropertyPin() { }
        /// <summary>
        /// "Pin"
        /// </summary>
        public static string Pins = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PP_Pins);
        /// <summary>
        /// "pin번호"
        /// </summary>
        public static string PinNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.mtsFDPinNo);
        /// <summary>
        /// "Pin명"
        /// </summary>
        public static string PinName = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PP_PinName);
        /// <summary>
        /// "연결된pin"
        /// </summary>
        public static string ConnectionPin = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PP_ConnectionPin);
    }
    /// <summary>
    /// Cavity Property
    /// </summary>
    public class PropertyCavity
    {
        /// <summary>
        /// Construction does nothing, and the captions are static. CavityNo shares the key
        /// mtsFDCavityNum with PropertyEtc.CavityNumber. SealType and Plate share PE_SealType and
        /// PE_Plate with the same-named fields of PropertyEtc. Because each class initializes on
        /// its own, the two fields of a pair can still hold different text if the active language
        /// changes between the first uses of the two classes.
        /// </summary>
        public PropertyCavity() { }
        /// <summary>
        /// "Cavity"
        /// </summary>
        public static string Cavities = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PC_Cavities); 
        /// <summary>
        /// "Cavity번호"
        /// </summary>
        public static string CavityNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.mtsFDCavityNum);
        /// <summary>
        /// "실링형식"
        /// </summary>
        public static string SealType = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_SealType); 
        /// <summary>
        /// "허용low직경"
        /// </summary>
        public static string AllowLowDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PC_AllowLowDiameter);
        /// <summary>
        /// "허용high직경"
        /// </summary>
        public static string AllowHighDiameter = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PC_AllowHighDiameter);
        /// <summary>
        /// "가조립판"
        /// </summary>
        public static string Plate = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Plate);
        /// <summary>
        /// "연결된 Cavity"
        /// </summary>
        public static string ConnectionCavity = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PC_ConnectionCavity); 

    }

    /// <summary>
    /// 기타 Property
    /// </summary>
    public class PropertyEtc
    {
        /// <summary>
        /// Construction does nothing. The sixteen captions below are static and resolved when this
        /// type initializes. Several come from keys outside the PE_Etc_ group: PinNum and
        /// CavityNumber reuse mtsFDPinNo and mtsFDCavityNum, SealType and Plate reuse PE_SealType
        /// and PE_Plate, and Type uses PE_Type. Editing or removing those resource entries
        /// therefore also changes labels in PropertyPin and PropertyCavity.
        /// </summary>
        public PropertyEtc() { }
        /// <summary>
        /// "기타"
        /// </summary>
        public static string Etc = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc);
        /// <summary>
        /// "색상"
        /// </summary>
        public static string Color = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_Color);
        /// <summary>
        /// "방수여부"
        /// </summary>
        public static string WaterProof = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_WaterProof);
        /// <summary>
        /// "실링형식"
        /// </summary>
        public static string SealType = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_SealType); 
        /// <summary>
        /// "핀수"
        /// </summary>
        public static string PinNum = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.mtsFDPinNo); 
        /// <summary>
        /// "가조립판"
        /// </summary>
        public static string Plate = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Plate); 
        /// <summary>
        /// "소재"
        /// </summary>
        public static string Material = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_Material);
        /// <summary>
        /// "소재구분"
        /// </summary>
        public static string MaterialCode = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_MaterialCode); 
        /// <summary>
        /// "sub wire수"
        /// </summary>
        public static string SubWireNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_SubWireNumber); 
        /// <summary>
        /// "Cavity수"
        /// </summary>
        public static string CavityNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.mtsFDCavityNum); 
        /// <summary>
        /// "코어수"
        /// </summary>
        public static string CoreNumber = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_CoreNumber); 
        /// <summary>
        /// "종류"
        /// </summary>
        public static string Type = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Type); 
        /// <summary>
        /// "Sub-Part"
        /// </summary>
        public static string SubPart = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_SubPart); 
        /// <summary>
        /// "분류번호"
        /// </summary>
        public static string PartNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_PartNO); 
        /// <summary>
        /// "Sub파트번호"
        /// </summary>
        public static string SubPartNo = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_SubPartNO); 
        /// <summary>
        /// "파트타입"
        /// </summary>
        public static string PartType = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PE_Etc_PartType); 

    }
}
