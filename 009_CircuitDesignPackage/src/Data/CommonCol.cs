using System;

namespace CircuitDesignPackage.Data
{
#if DUPLICATE_COPY // CommonCol builds from 052_CircuitDesignPackage/src/Data/AttributeTag.cs
    public class CommonCol
    {
        /// <summary>
        /// Every caption here is read from the menu localizer once, when the class is first
        /// touched. Switching the UI language later leaves these values in the old language until
        /// the process restarts.
        /// </summary>
        public static string Selection = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Menu_Selection);   // 선택
        
        /// <summary>
        /// Fixed* and CheckBox are const keys that never go through the localizer. Use them for
        /// column lookup, because they read the same in every language.
        /// </summary>
        public const string FixedId = "Id";                         //고정된 Id
        public const string FixedDesignId = "DesignId";             //회로의 Id
        public const string FixedSymbolId = "SymbolId";             //장치제품의 Id
        public const string CheckBox = "CheckBox";

        //Header
        public static string AWG = "AWG";
        public static string SQ = "SQ";
        public static string Title = "Title";
        public static string Photo = "Photo";
        public static string Terminal = "Terminal";
        public static string WireSeal = "WireSeal";
        public static string BlankSeal = "BlankSeal";
        public static string ViewType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ShowType); // 보기종류
        public static string UserId = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.UserId); // 작업자
        /// <summary>
        /// This is the localized caption for an ID column. It is a different field from FixedId,
        /// which is the language-independent key "Id".
        /// </summary>
        public static string Id = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Id);  // ID

        /// <summary>
        /// CommonCol.Name, DrcCol.Name and Col.Name all load the same MenuStrings.Name caption into
        /// three separate fields. Overwriting one leaves the other two as they were.
        /// </summary>
        public static string Name = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Name); // 명
        /// <summary>
        /// This uses MenuStrings.PartCategory. DrcCol.Category uses MenuStrings.Category, so the
        /// two category captions can differ.
        /// </summary>
        public static string Category = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartCategory);   // 범주
        public static string PropertyPhysical = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Shape);                //형상속성
        public static string PropertyElectrical = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyElectrical);  //전기속성
        public static string PropertyEtc = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyEtc);                  //기타속성
        public static string PropertyCavities = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyCavities);      //캐비티
        public static string PropertyPins = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyPins);                  //PIN         
        public static string PropertySubPart = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertySubPart);        //복합부품속성
        public static string PropertySubPartNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertySubPartNo);//부품No 
        public static string PropertyPartType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PropertyPartType);     //부품타입

        /// <summary>
        /// The field is called Location, but its caption comes from MenuStrings.Positioning.
        /// </summary>
        public static string Location = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Positioning);
        public static string Obsolete = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Obsolete);  // 단종(예정)
        public static string Discontinue = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Discontinue); // 폐기
        public static string ETC = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ETC);


        //user property
        public static string AllowLowDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowLowDiameter);
        public static string AllowHighDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowHighDiameter);

        // Device Col
        public static string Alias = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Alias);
        public static string Bookmark = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Bookmark);


        // Plug Col
        public static string PartNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartNo);
        public static string PartName = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PartName);

        // Wire Col
        public static string SerialNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SerialNo);
        public static string SerialName = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SerialName);
        public static string Manufacturer = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Manufacturer);
        public static string CustomerNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CustomerNo);
        public static string Description = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Description);
        public static string Rev = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Rev);

        public static string Type = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Type);       //종류
        public static string SubType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SubType);    //세부유형
        public static string Size = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Size);
        public static string Weight = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Weight); //무게

        public static string InsertionForce = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsertionForce);  //삽탈력
        public static string InsertionSound = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsertionSound);  //클램프성
        public static string LowTempRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.LowTempRange);
        public static string HighTempRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.HighTempRange);
        public static string LowHumidityRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.LowHumidityRange);
        public static string HighHumidityRange = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.HighHumidityRange);
        public static string WaterProofCapability = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.WaterProofCapability); //방수능력
        public static string WaterProof = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.WaterProof); //방수

        public static string Thickness = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Thickness);  //두께
        public static string Width = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Width);      //폭
        public static string Height = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Height);    //높이
        /// <summary>
        /// Per the comment, Depth is treated as the same measure as Height.
        /// </summary>
        public static string Depth = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Depth);      //깊이(=높이)
        public static string Strip = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Strip);      //절연피폭

        /// <summary>
        /// SQ_L and SQ_H are the low and high bounds of one cross-section range. Keep them paired.
        /// </summary>
        public static string SQ_L = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SQ_L);       // 단면적(치수) [Low]
        public static string SQ_H = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SQ_H);       // 단면적(치수) [High]

        public static string CSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CSA);   // 단면적
        public static string JCSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.JCSA);  // 압착단면적
        public static string OutsideDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.OutsideDiameter);      //외경
        public static string SpecificWeight = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SpecificWeight);  //비중
        public static string Diameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Diameter);          //직경
        public static string MaxDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaxDiameter);      //최대직경
        public static string InsulatedThickness = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsulatedThickness);  //절연두께
        public static string AllowableLowTemp = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowableLowTemp);    //허용저온
        public static string AllowableHighTemp = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowableHighTemp);  //허용고온
        public static string StandardLength = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.StandardLength);      //표준길이 size비교
        public static string MinOutSideDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MinOutSideDiameter);      //외경(MIN)
        public static string MaxOutSideDiameter = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaxOutSideDiameter);      //외경(MAX)
        public static string MinCSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MinCSA);      //단면적(MIN)
        public static string MaxCSA = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaxCSA);      //단면적(MAX)
        public static string Unit = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Unit);      //단위

        public static string CurrentRating = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CurrentRating);  //전류정격
        public static string ContactResisTance = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ContactResisTance);    //접촉저항
        public static string InsulationResistance = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.InsulationResistance);   //절연저항
        public static string DieletricStriength = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DieletricStriength);   //절연내압
        public static string RatedVoltage = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.RatedVoltage);  //정격전압
        public static string VoltageDrop = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.VoltageDrop);   //전압강하
        public static string ConductorResistance = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ConductorResistance);  //도체저항
        public static string AllowableCurrent = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.AllowableCurrent);        //허용전류
        public static string Watt = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Watt);            //전력

        public static string Material = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Material);        //재질
        public static string SealType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SealType);         //Seal종류
        public static string Plate = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Plate);            //도금
        public static string Color = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Color);           //색상
        public static string MaterialCode = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.MaterialCode);     //재질코드
        public static string Abbreviation = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Abbreviation);       //약호Str

        // Cavity Col
        public static string Cavity = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Cavity);
        public static string CavityCount = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CavityCount);  //캐비티수
        public static string CavityNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CavityNo);        //캐비티No

        // Clip
        public static string Pin = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Pin);
        public static string PinCount = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PinCount);  //Pin개수
        public static string PinNo = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.PinNo);        //Pin No

        // Wire Production table[Sub]중 "Wire Number" + 와이어 이름  - 와이어 넘버(Production Table 14)
        public static string WireNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.WireNumber);             // 0
        public static string CoreNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CoreNumber);             // 1~5
        public static string SubWireNumber = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.SubWireNumber);     
        public static string ConnectionType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ConnectionType);   //연결종류
        public static string Option = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Option);     //옵션

        public static string Cost = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Cost);     //경비

        // Connector Cavity
        public static string ConnectionCavity = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ConnectionCavity);      //연결캐비티
    }
#endif

    /// <summary>
    /// These tags are used only in tag text and not as column captions. The bracketed values must
    /// match the placeholders in the tag templates exactly.
    /// </summary>
#if DUPLICATE_COPY // TagCol builds from 052_CircuitDesignPackage/src/Data/AttributeTag.cs
    public class TagCol    // 태그에서만 사용하는 Col
    {
        public const string ColorBlock = "[ColorBlock]";
        public const string SqText = "[SqText]";
        public const string NmText = "[NmText]";
        public const string StandardColor = "[StandardColor]";
        public const string StandardMaterial = "[StandardMaterial]";

        /// <summary>
        /// This is the _t tag value for device and cavity BaseData documents. Renaming it stops
        /// existing stored documents from matching.
        /// </summary>
        public const string Base = "Base"; // 장치,캐비티 BaseData 문서의 _t 태그
        /// <summary>
        /// This is the _t tag for BaseData documents of parts after RenewNamed. It must stay
        /// distinct from Base.
        /// </summary>
        public const string TemplateBase = "TemplateBase"; // RenewNamed된 부품 BaseData 문서의 _t 태그
        /// <summary>
        /// Used only in the insertion-hole XML.
        /// </summary>
        public const string SymbolHoleNum = "SymbolHoleNum";                          //삽입공 Xml에서만 사용 하는 것
        public const string SymbolHoleArea = "SymbolHoleArea";                        //삽입공 Xml에서만 사용 하는 것
        /// <summary>
        /// The circuit-diagram attribute set leaves out insertion holes and some other attribute
        /// values.
        /// </summary>
        public const string SymbolDiagramAttributes = "SymbolDiagramAttributes";      //회로도 속성 삽입공이나 몇몇 속성값이 안 들어감.

        /// <summary>
        /// These values select which rows a BOM shows. Each value picks one filter, so they must
        /// stay unique within this class.
        /// </summary>
        public const string CSOverFlowCircuits = "CSOverFlowCircuits";        // BOM에서 CS초과 회로만
        public const string Cavity = "Cavity";        // BOM에서 Cavity만
        public const string Circuit = "Circuit";    // BOM에서 Circuit만
        public const string Template = "Template";    // BOM에서 재사용부품
        public const string Connector = "Connector";  // BOM에서 커넥터만
    }
#endif

    /// <summary>
    /// Tags cannot be used in DB objects, so this literal separates the SymbolId part of a combined
    /// string instead. It must not appear inside the values it separates.
    /// </summary>
#if DUPLICATE_COPY // TagSpliter builds from 052_CircuitDesignPackage/src/Data/AttributeTag.cs
    public class TagSpliter    // 태그는 DB Object에 사용 못함
    {
        public const string SymbolId = "[/]";
    }
#endif

    /// <summary>
    /// These values are compared as exact strings. Case, the plus sign and the spaces in
    /// AFTERMAINRLY all matter.
    /// </summary>
    public class IngredientNames
    {
        public const string NONE = "NONE";                 //None
        public const string IG1 = "IG1";                      //IG1
        public const string IG2 = "IG2";                      //IG2
        public const string IG3 = "IG3";                      //IG3
        public const string B_PLUS = "B+";                         //B+        
        public const string B_PLUSONE = "B+1";                        //B+1
        public const string B_PLUSTWO = "B+2";                        //B+2
        public const string B_PLUSTHREE = "B+3";                        //B+3
        public const string B_PLUSFOUR = "B+4";                        //B+4
        public const string B_PLUSFIVE = "B+5";                        //B+5
        /// <summary>
        /// The trailing comment gives the short form B+15, but the value actually stored includes
        /// the parenthesized text.
        /// </summary>
        public const string B_PLUS_DARKCURRENT = "B+(암전류)";              //B+15
        public const string ACC = "ACC";                      //ACC
        public const string SPARE = "SPARE";                    //SPARE
        public const string AFTERMAINRLY = "AFTER MAIN RLY";           // 'AFTER MAIN RLY'
    }

#if DUPLICATE_COPY // DefaultNames builds from 052_CircuitDesignPackage/src/Data/AttributeTag.cs
    public class DefaultNames
    {
        //전선
        public const string SHIELD = "BS";
        public const string TWIST = "T";

        public const string WIRE_TYPE_SHIELD_CORE = "ShieldCore";
        public const string WIRE_TYPE_SHIELD = "Shield";
        public const string WIRE_TYPE_TWIST = "Twist";
    }
#endif

    public class PlugCol
    {
        public const string PartName = "PartName";
        public const string QUARIRENPartNumber = "QUARIRENPartNumber"; // 부품 No
        public const string VenderPartNumber = "VenderPartNumber";
        /// <summary>
        /// The member is named Cavity, but the column key is "PIN". Lookups must use the value, not
        /// the member name.
        /// </summary>
        public const string Cavity = "PIN";
        public const string Description = "Description";
        /// <summary>
        /// The member is named Sym, but the key is "Symbol".
        /// </summary>
        public const string Sym = "Symbol";
        /// <summary>
        /// Deletion flag for parts. Per the comment, "Deleted" marks a logical delete.
        /// </summary>
        public const string Deleted = "Deleted";      // 삭제구분 ( "Deleted", "logical delete")
    }

    public class WireCol
    {
        public const string Harn = "Harn";  //  부품명 
        public const string Wire = "Wire";  //  부품No
        public const string Mat = "Mat";    //  재질종류 

        // WireSearch
        public const string Squa = "Squa";    //  치수 
        /// <summary>
        /// Per the comment, the color column also carries part code 1, which is the drawing No plus
        /// the SubCavity.
        /// </summary>
        public const string Color = "Color";  //  부품코드1 = 도면No + SubCavity

        public const string Option = "Option";


        // From
        public const string FromConn = "FromConnector";
        public const string FROM_DEVICE = "FROM_DEVICE";
        /// <summary>
        /// The From side uses the keys Pin1/T1 and the To side uses Pin2/T2. Swapping the digits
        /// swaps the wire ends.
        /// </summary>
        public const string FromPin = "Pin1";
        public const string FromT = "T1";
        public const string DEV_PIN_ID1 = "DEV_PIN_ID1";

        // To
        public const string ToConn = "ToConnector";
        public const string TO_DEVICE = "TO_DEVICE";
        public const string ToPin = "Pin2";
        public const string ToT = "T2";
        public const string DEV_PIN_ID2 = "DEV_PIN_ID2";

        public const string RowId = "RowId";
        public const string Pair = "Pair";
        public const string WireType = "WireType";
        
        // from, to connId
        public const string FromConnId = "FromConnId";
        public const string ToConnId = "ToConnId";
    }

    public class LibCol
    {
        public const string Type = "Type";
        /// <summary>
        /// Marks whether a library document is the latest revision.
        /// </summary>
        public const string Latest = "Latest";   // 최신문서 여부
        public const string Revision = "Revision";
        public const string Deleted = "Deleted";      // 삭제구분 ( "Deleted", "logical delete")
        /// <summary>
        /// Deleted and NotDeleted are the two values of the deletion filter. The comment on
        /// NotDeleted is copied from Deleted.
        /// </summary>
        public const string NotDeleted = "NotDeleted";      // 삭제구분 ( "Deleted", "logical delete")
        // The library table columns of the older property window (010 PropertyInfo, PropertyProcessor):
        // no file shows their texts; each is named after the library field it holds (chosen, see README).
        public const string Material = "Material";
        public const string CSA = "CSA";
        public const string Color = "Color";
        public const string Description = "Description";
        public const string Rev = "Rev";
        public const string PartNo = "PartNo";
        public const string CustomerNo = "CustomerNo";
        public const string SerialNo = "SerialNo";
        public const string Manufacturer = "Manufacturer";
    }

#if DUPLICATE_COPY // JointCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class JointCol
    {
        /// <summary>
        /// Joint code S with sides A and B. LEFT_SYM and RIGHT_SYM are the arrow glyphs shown for A
        /// and B respectively.
        /// </summary>
        public const string Code = "S";
        public const string LEFT = "A";
        public const string RIGHT = "B";

        public const string LEFT_SYM = "◁";
        public const string RIGHT_SYM = "▷";
    }
#endif

#if DUPLICATE_COPY // InputCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class InputCol
    {
        public const string Alphabet = "Alphabet";
        public const string Number = "Number";
        public const string None = "None";
        public const string Free = "Free";
        /// <summary>
        /// Char and string forms of S are both kept, in upper and lower case. Comparisons that use
        /// them are case-sensitive unless the caller says otherwise.
        /// </summary>
        public const char CharS = 'S';
        public const char Chars = 's';
        public const string StringS = "S";
        public const string Strings = "s";
    }
#endif

    public class UnitCol
    {
        /// <summary>
        /// Unit labels are case-sensitive as written. MM is "mm" and KG is "Kg", not all caps.
        /// </summary>
        public const string EA = "EA";
        public const string M = "M";
        public const string MM = "mm";
        public const string KG = "Kg";
        public const string Roll = "Roll";
        /// <summary>
        /// The field sq holds upper-case "SQ", the same text as SquareCol.SQ and CommonCol.SQ.
        /// </summary>
        public const string sq = "SQ";
        /// <summary>
        /// mm2 contains the superscript character ², not the digit 2. Text that uses a plain 2 will
        /// not compare equal.
        /// </summary>
        public const string mm2 = "mm²";
        public const string AWG = "AWG";
    }

    public class SortCol
    {
        public const string Name = "Name";
        public const string Size = "Size";
    }

    public class SquareCol
    {
        public const string SQ = "SQ";
        public const string AWG = "AWG";
    }

#if DUPLICATE_COPY // CompanyCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class CompanyCol
    {
        public const string Default = "Default";
        /// <summary>
        /// This company value is also matched against Zalvirio XML data (see
        /// XmlUserpropCol.InsertionSound).
        /// </summary>
        public const string Zalvirio = "Zalvirio";
    }
#endif

    public class LibraryStatusCol
    {
        public const string Use = "Use";
        public const string Delete = "Delete";
        public const string Obsolete = "Obsolete";
    }

    public class BackgroundCol
    {
        public const string Default = "Default";
        public const string WhiteSmoke = "WhiteSmoke";
    }

    public class ElementCol
    {
        /// <summary>
        /// Element names are all lower case and must match the XML element names exactly.
        /// </summary>
        public const string chsuserproperty = "chsuserproperty";
        public const string supplierorganisation = "supplierorganisation";
        public const string librarycolor = "librarycolor";
        public const string librarymaterial = "librarymaterial";
        public const string librarywirespec = "librarywirespec";
        public const string librarywirethickness = "librarywirethickness";

        public const string Device = "devicepart";
        public const string Connector = "connectorpart";
        public const string Clip = "clippart";
        public const string Wire = "wirepart";
        public const string Terminal = "terminalpart";
        public const string Grommet = "grommetpart";
    }

    /// <summary>
    /// Attributes shared by the library XML element types.
    /// </summary>
    public class XmlCol    // 공통속성
    {
        /// <summary>
        /// This holds Device.id for devices and Plug.key for plugs.
        /// </summary>
        public const string libraryobject_id = "libraryobject_id";//(Device.id, Plug.key)
        /// <summary>
        /// Per the comment, these are not loaded from the service; the same note applies to
        /// ca_attach, librarycavity and chsuserpropertypart.
        /// </summary>
        public const string symbol_id = "symbol_id";                    // service에서 불러와지지 않음
        public const string alternatepartnumber = "alternatepartnumber";
        public const string ca_attach = "ca_attach";                    // service에서 불러와지지 않음
        public const string architecturalcost = "architecturalcost";
        public const string depth = "depth";
        public const string description = "description";
        public const string graphics = "graphics";
        public const string groupname = "groupname";
        public const string includeonbom = "includeonbom";
        public const string knockoff = "knockoff";
        public const string length = "length";
        public const string librarycolor_id = "librarycolor_id";
        public const string name = "name";
        public const string datatype = "datatype";
        public const string propdesc = "propdesc";
        public const string pinproperty = "pinproperty";
        public const string propertystatus = "propertystatus";


        /// <summary>
        /// Name and value pair of a chsuserproperty entry.
        /// </summary>
        public const string userpropertyname = "userpropertyname";      //chsuserproperty
        public const string userpropertyvalue = "userpropertyvalue";    //chsuserproperty


        public const string librarycavity = "librarycavity";            // service에서 불러와지지 않음


        /// <summary>
        /// These attributes belong to librarycavity entries.
        /// </summary>
        public const string librarycavity_id = "librarycavity_id";      //librarycavity
        public const string cavityname = "cavityname";                  //librarycavity
        public const string chsuserpropertypart = "chsuserpropertypart";// service에서 불러와지지 않음
        public const string chsuserproperty_id = "chsuserproperty_id";
        public const string customerpartnumber = "customerpartnumber";
        public const string supplierpartnumber_id = "supplierpartnumber_id";
        public const string supplierpartnumber = "supplierpartnumber";
        public const string supplierorganisation_id = "supplierorganisation_id";
        public const string librarycomponenttype_id = "librarycomponenttype_id";
        public const string librarymaterial_id = "librarymaterial_id";
        public const string revisiongrp_id = "revisiongrp_id";

        public const string multstriplength = "multstriplength";
        public const string cavityqt = "cavityqt";
        public const string address1 = "address1";
        public const string address2 = "address2";
        public const string address3 = "address3";
        public const string address4 = "address4";
        public const string contact = "contact";
        public const string country = "country";
        public const string faxnumber = "faxnumber";
        public const string postcode = "postcode";
        public const string telephonenumber = "telephonenumber";

        public const string partnumber = "partnumber";
        public const string replacedby = "replacedby";
        public const string latest = "latest";
        public const string specification = "specification";
        public const string partstatus = "partstatus";
        public const string striplength = "striplength";
        public const string unitofmeasure = "unitofmeasure";
        public const string userf1 = "userf1";
        public const string userf2 = "userf2";
        public const string userf3 = "userf3";
        public const string userf4 = "userf4";
        public const string userf5 = "userf5";
        public const string version = "version";
        public const string weight = "weight";
        public const string width = "width";
        public const string sortorder = "sortorder";
    }

    /// <summary>
    /// XmlDeviceCol and XmlPlugCol repeat librarycavity and cavityname with the same values as
    /// XmlCol. A change to one copy must be made in all three.
    /// </summary>
    public class XmlDeviceCol    //장치,커넥터
    {
        public const string librarycavity_id = "librarycavity_id";
        public const string librarycavity = "librarycavity";
        public const string cavityname = "cavityname";
    }

    public class XmlPlugCol    // 장치,커넥터
    {
        // Cavity Library         //XmlDeviceCol 참조해줌

        public const string librarycavity = "librarycavity";
        public const string cavityname = "cavityname";
    }

#if DUPLICATE_COPY // XmlWireCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class XmlWireCol    // 전선
    {
        public const string librarywire = "librarywire";
        public const string librarywirespec_id = "librarywirespec_id";
        public const string csa = "csa";
        public const string wirespec = "wirespec";
        public const string wirusual = "wirusual";
        public const string materialcode = "materialcode";
        public const string colorcode = "colorcode";
        public const string colordefinition = "colordefinition";
        public const string outsidediameter = "outsidediameter";
    }
#endif
    public class XmlUserpropCol
    {
        /// <summary>
        /// User-property names contain spaces and mixed case, and must match the XML text exactly.
        /// </summary>
        public const string ConnectionType = "Connection Type";
        public const string ConnectorType = "Connector Type";     // connector의 userprop에 있다.
        public const string ConnType = "Conn Type";
        public const string InsertionForce = "Insertion Force";
        /// <summary>
        /// The field is InsertionSound, but the Zalvirio XML calls the property "Clamping Sound".
        /// The name matched is the value, not the field name.
        /// </summary>
        public const string InsertionSound = "Clamping Sound"; // zalvirioXml은 Clamping
        public const string WaterProof = "Waterproof";
    }

#if DUPLICATE_COPY // ManualCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class ManualCol
    {
        /// <summary>
        /// TRUE, T and V are literal markers for the manual flag.
        /// </summary>
        public const string TRUE = "TRUE";
        public const string T = "T";
        public const string V = "V";
        public const string Empty = "";
    }
#endif

#if DUPLICATE_COPY // ConvertCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class ConvertCol
    {
        // chkInclude 파일 분석 후 color에 필요
        public const string Dir = "Dir";
        public const string Grp = "Grp";

        // edit Col
        public const string Connector = "Connector";
        public const string Tube = "Tube";
        public const string TubeLen = "TubeLen";
        public const string Clip = "Clip";

        // Cavity Col
        public const string Cavity = "Cavity";
        public const string Seal = "Seal";

        // Wire
        public const string Terminal = "Terminal";
        public const string Strip = "Strip";
        public const string Manual = "Manual";

        // 단자, 클립 제작방법
        public const string BeforeCrimp = "BeforeCrimp";

        // 재질 약호
        public const string SubMaterial1 = "SubMaterial1";
        public const string SubMaterial2 = "SubMaterial2";
        public const string SubMaterial3 = "SubMaterial3";
    }
#endif

#if DUPLICATE_COPY // MultipleCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class MultipleCol
    {
        /// <summary>
        /// Tape length multiplier. A double value, so a length of 20 times 3.5 gives 70.
        /// </summary>
        public const double TapeMultiple = 3.5;     // tape length Multiple value
    }
#endif
    /// <summary>
    /// Names of the DBs active on the server. DEFAULT is lower case "default", unlike the other
    /// three, so compare with matching case.
    /// </summary>
#if DUPLICATE_COPY // DomainCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class DomainCol   // 서버에서 활성화되어 있는 DB
    {
        public const string DATAPORTAL = "DATAPORTAL";
        public const string BETATEST = "BETATEST";
        public const string ZALVIRIO = "ZALVIRIO"; //회사명
        public const string DEFAULT = "default";
    }
#endif

#if DUPLICATE_COPY // Division builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class Division
    {
        /// <summary>
        /// Assembly through CircuitCheck and the Dv* entries are localized captions. Bulb and Acc
        /// are fixed literals in every language.
        /// </summary>
        public static string None = string.Empty;
        public static string Assembly = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Assembly); // 의장회로
        public static string Blending = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Blending); // 혼촉회로
        public static string Compress = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Compress); // 결선회로
        public static string CircuitCheck = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.CircuitCheck); // 회로적합성

        public static string Bulb = "BULB";
        public static string Acc = "ACC";
        public static string DvGeneralWire = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DvGeneralWire); // Dv 일반배선
        public static string DvSachool1 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DvSachool1); // Dv 사출1
        public static string DvSachool2 = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.DvSachool2); // Dv 사출2
    }
#endif

#if DUPLICATE_COPY // TFCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class TFCol
    {
        /// <summary>
        /// Both the long True/False and the short T/F forms are kept. Code that reads either form
        /// needs to accept both.
        /// </summary>
        public const string True = "True";
        public const string False = "False";
        public const string T = "T";
        public const string F = "F";
    }
#endif

#if DUPLICATE_COPY // WaterproofCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class WaterproofCol
    {
        /// <summary>
        /// W and P are the waterproof codes.
        /// </summary>
        public const string W = "W";
        public const string P = "P";
    }
#endif

#if DUPLICATE_COPY // PlateCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class PlateCol
    {
        /// <summary>
        /// Plating is coded by single symbols: * for gold, @ for silver, B for bronze and U for
        /// aluminium.
        /// </summary>
        public const string Gold = "*";
        public const string Silver = "@";
        public const string Bronze = "B";
        public const string Al = "U";
    }
#endif

#if DUPLICATE_COPY // DrcCol builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class DrcCol
    {
        /// <summary>
        /// ObjId, RefVal and RowId are fixed keys for design rule check rows. Category, Name, Msg
        /// and ObjType are localized captions.
        /// </summary>
        public const string Space = " ";
        public static string Category = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Category); // 범주
        public static string Name = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Name); // 명
        public static string Msg = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Message); // Message
        public const string ObjId = "ObjId";
        public const string RefVal = "RefVal";
        public const string RowId = "RowId";
        /// <summary>
        /// The field is ObjType, but its caption comes from MenuStrings.ObjKind.
        /// </summary>
        public static string ObjType = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.ObjKind);
    }
#endif

#if DUPLICATE_COPY // Col builds from 052_CircuitDesignPackage/src/Data/DataCol.cs
    public class Col
    {
        /// <summary>
        /// LibraryId is the only const key here. The other columns are localized captions loaded
        /// once at first use.
        /// </summary>
        public const string LibraryId = "LibraryId";
        public static string No = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.No);
        public static string Length = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Length);
        public static string EditUser = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.EditUser);
        public static string Name = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.Name);
        public static string OperationStatus = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.OpStatus);
        public static string EditTime = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(LocalizationPackage.MenuStrings.EditTime);
    }
#endif
}
