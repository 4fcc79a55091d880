using System;
using System.Windows.Forms;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Help, 설정 커스터마이징 텍스트
    /// </summary>
    public class SettingTxtCol
    {
        /// <summary>
        /// These values are key names rather than display text, so renaming one stops previously
        /// stored settings from being found under the new key.
        /// </summary>
        public const string Crosshair = "cross_hair"; // 커서 십자선 사용
        public const string Autolayout = "auto_layout"; // 와이어라인 자동 평탄화
        public const string Wirespecsymbol = "wirespec_symbol"; // 와이어 제원기호 문구
        public const string Editreinforcement = "edit_reinforcement_mode"; // 보강 선택 편집 모드
    }

    /// <summary>
    /// 소프트웨어 공통 메시지, 문구 상수
    /// </summary>
    public class NoticeCol
    {
        /// <summary>
        /// The caption text is shown as is, so changing it changes every dialog that uses these
        /// constants.
        /// </summary>
        public const string Error = "Error";
        public const string Warning = "Warning";
    }

    /// <summary>
    /// ECD에서 사용하는 폰트명
    /// </summary>
    public class FontCol
    {
        /// <summary>
        /// The names must match fonts installed on the machine, because Windows Forms falls back to
        /// a default font when a family name is not found.
        /// </summary>
        public const string Tahoma = "Tahoma"; // 툴바있는 곳
        public const string Arial = "Arial"; // 전역적 설계정보에서 작성되는 文字
        /// <summary>
        /// The value contains a space, so it must be passed exactly as written and not built from
        /// the member name.
        /// </summary>
        public const string 맑은고딕 = "맑은 고딕";
    }

    /// <summary>
    /// Document명
    /// </summary>
    public class DbCatgCol
    {
        /// <summary>
        /// Documents are stored and looked up by these exact strings, so changing a value hides
        /// documents already saved under the old name.
        /// </summary>
        public const string ProjectDB = "ProjectDB";
        public const string DesignDB = "DesignDB";
        public const string BuildListDB = "BuildListDB";
        public const string CircuitSheet = "CircuitSheet";
        public const string PinManager = "PinManager";
        public const string EntityManager = "EntityManager";
        public const string ObjectCreationManager = "ObjectCreationManager";
        public const string UserConstraint = "UserConstraint";
        public const string CircuitDocument = "CircuitDocument";
        public const string SymbolDocument = "SymbolDocument";
        public const string Project = "Project";
        public const string Design = "Design";
        /// <summary>
        /// The lower-case values are part of the stored document names and must keep their casing.
        /// </summary>
        public const string logicsetting = "logicsetting";
        public const string mfgsetting = "mfgsetting";
        public const string SettingBlackList = "SettingBlackList";
        public const string SettingIpBandList = "SettingIpBandList";
    }

    /// <summary>
    /// MongoDB 사용자 등록 시 에러 표시를 하기 위한 테그명
    /// </summary>
#if DUPLICATE_COPY // RegisterErrCol builds from 009_CircuitDesignPackage/src/Data/RegisterErrCol.cs
    public class RegisterErrCol
    {
        /// <summary>
        /// Each tag names the registration input field that an error is attached to, so it must
        /// match that field's identifier.
        /// </summary>
        public const string Id = "Id";
        public const string PassWord = "PassWord";
        public const string Name = "Name";
    }
#endif

    /// <summary>
    /// MFG 컬럼명
    /// </summary>
    public class MFGTagCol
    {
        /// <summary>
        /// Manufacturing data is keyed by these strings, so a value must not change once data has
        /// been written with it.
        /// </summary>
        public const string Text = "Text";
        public const string Symbol = "Symbol";
        public const string Table = "Table";
        public const string Joint = "Joint";
        public const string JointSpName = "JointSpName";
        public const string Left = "Left";
        public const string Right = "Right";
        public const string Unknown = "Unknown";
        public const string CrossTape = "CrossTape";
        public const string MarkingTape = "MarkingTape";
        public const string Tape = "Tape";
        public const string Jig = "Jig";
        public const string Connector = "Connector";
        public const string CircuitHole = "CircuitHole";
        public const string Circuit = "Circuit";
        public const string JointPosition = "JointPosition";
        public const string ConnLocation = "ConnLocation";
        public const string PartNumber = "PartNumber";
        public const string GroupNumber = "GroupNumber";
        public const string Cavity = "Cavity";
        public const string SymbolHoleNum = "SymbolHoleNum";
        public const string CircuitReference = "CircuitReference";
        public const string EndLength = "EndLength";
        public const string SubMaterial = "SubMaterial";
        public const string OptionExpression = "OptionExpression";
        public const string SegmentLength = "SegmentLength";
        public const string TapeMatMet = "TapeMatMet";
    }

    /// <summary>
    /// 이미지 사이즈
    /// </summary>
    public class ImageSizeCol
    {
        /// <summary>
        /// Pixel edge lengths for square icon images.
        /// </summary>
        public const int SizeOf8 = 8;
        public const int SizeOf16 = 16;
        public const int SizeOf32 = 32;
        public const int SizeOf48 = 48;
    }

    /// <summary>
    /// 라이브러리 파일 사이즈
    /// </summary>
    public class FileSizeCol
    {
        /// <summary>
        /// Upper limits in bytes that library attachments are checked against. The other limits are
        /// powers of 1024: 1MB is 1024 * 1024 = 1048576, and 5MB is 5 * 1048576 = 5242880.
        /// </summary>
        public const int Size500KB = 524288;  // 500KB(524288): ISpec파일용, 메일센드용
        public const int Size5MB = 5242880;   // 5MB(5242880): 배선용 사진파일
        public const int Size1MB = 1048576;   // 1MB(1048576): WP_TYPE이 JIG인 경우
        public const int Size10MB = 10485760; // 10MB(10485760): 3D DATA파일
    }

    /// <summary>
    /// 소수
    /// </summary>
#if DUPLICATE_COPY // PrimeCol builds from 009_CircuitDesignPackage/src/Data/PrimeCol.cs
    public class PrimeCol
    {
        /// <summary>
        /// Named integer constants. Code compares against the values, so use the value and not the
        /// member name.
        /// </summary>
        public const int two = 2;
        public const int three = 3;
        public const int four = 4;
        public const int five = 5;
        public const int six = 6;
    }
#endif

    /// <summary>
    /// Old Library 컬럼명
    /// </summary>
    public class LibraryColumnCol
    {
        /// <summary>
        /// Column headers read from old library files must equal these strings exactly, including
        /// spaces, parentheses and units such as "(KRW)" or "(A)".
        /// </summary>
        public const string Weight = "무게";
        public const string Specification = "규격서";
        public const string Photograph = "사진";
        public const string DigiKeyPartnumber = "Digi-Key 부품 번호";
        public const string ManufacturerPartnumber = "제조업체 부품 번호";
        public const string Manufacturer = "제조업체";
        public const string Description = "제품 요약";
        public const string Cost = "단가 (KRW)";
        public const string Obsolete = "부품 현황";
        /// <summary>
        /// Numbered variants hold different header texts for the same property, because the header
        /// wording depends on the part kind (see the trailing notes). A lookup should try every
        /// variant.
        /// </summary>
        public const string CurrentRating1 = "전류 정격(A)";
        public const string CurrentRating2 = "전류";
        public const string RatedVoltage1 = "전압 정격";
        public const string RatedVoltage2 = "전압 - 정격";
        public const string RatedVoltage3 = "전압";
        public const string Length = "길이";
        public const string Temperature = "작동 온도";
        /// <summary>
        /// Color1, Color2 and Color3 and Cavity1 and Cavity2 are the header texts used for the part
        /// kinds named in the notes.
        /// </summary>
        public const string Color1 = "색상"; // 커넥터,플레이트
        public const string Color2 = "하우징 색상"; // 터미널
        public const string Cavity1 = "접점 개수"; // 커넥터,플레이트
        public const string Cavity2 = "핀 개수"; // 터미널
        public const string Width = "폭";
        public const string Depth = "깊이";
        public const string Awg = "전선 게이지";
        public const string Color3 = "재킷 색상"; // Wire
        public const string Diameter = "재킷(절연) 지름"; // Wire
    }

    /// <summary>
    /// New Library 컬럼명
    /// </summary>
    public class NewLibraryCols
    {
        /// <summary>
        /// Field and value names used in the new library schema. Stored records contain these
        /// strings, so values must stay stable.
        /// </summary>
        public const string Plug = "Plug";
        public const string Male = "Male";
        public const string Jack = "Jack";
        public const string Female = "Female";
        public const string Gender = "Gender";
        public const string General = "General";
        public const string Cable = "Cable";
        public const string Earth = "Earth";
        public const string Material = "Material";
        public const string SubType = "SubType";
        public const string Status = "Status";
        public const string Color = "Color";
        public const string WaterProof = "WaterProof";
        public const string Wire = "Wire";
        public const string ETC = "ETC";
        public const string Terminal = "Terminal";
        public const string Seal = "Seal";
        public const string Cavity = "Cavity";
        public const string Connector = "Connector";
        public const string Symbol = "Symbol";
        /// <summary>
        /// Device and Conn are the only Type values on a symbol record listed here.
        /// </summary>
        public const string Device = "Device"; // symbol 원장의 Type
        public const string Conn = "Conn"; // symbol 원장의 Type
        public const string PartNumber = "PartNumber";
        public const string NumberOfCavities = "NumberOfCavities";
        public const string Series = "Series";
        public const string Pair = "Pair";
        public const string Description = "Description";
        public const string OutsideDiameterRange = "OutsideDiameterRange";
        public const string OutsideDiameter = "OutsideDiameter";
        public const string OutsideDiameterMin = "OutsideDiameterMin";
        public const string OutsideDiameterMax = "OutsideDiameterMax";
        public const string Plating = "Plating";
        public const string MinCSA = "MinCSA";
        public const string MaxCSA = "MaxCSA";
        public const string MinODR = "MinODR";
        public const string MaxODR = "MaxODR";
        public const string Strip = "Strip";
        public const string RatedVoltage = "RatedVoltage";
        public const string Obsolete = "Obsolete";
        /// <summary>
        /// Status values for a record: Obsolete, Live or Delete.
        /// </summary>
        public const string Live = "Live";
        public const string Delete = "Delete";
        /// <summary>
        /// Kinds of change applied to a library record.
        /// </summary>
        public const string Add = "Add";
        public const string Modify = "Modify";
        public const string Revision = "Revision";
        public const string Create = "Create";
        public const string Direction = "Direction";
        public const string FrontView = "FrontView";
        public const string SideView = "SideView";
        public const string TopView = "TopView";
        public const string Subitem = "Subitem";
        public const string Physical = "Physical";
        public const string Electrical = "Electrical";
        public const string Type = "Type"; // Schema, symbol 원장의 Type
        public const string Property = "Property";
        public const string Manufacturer = "Manufacturer";
        /// <summary>
        /// The Blank, BlankId and BlankSeal fields belong to cavities that have no wire.
        /// </summary>
        public const string Blank = "Blank";
        public const string Number = "Number";
        public const string WP_Type = "WP_Type";
        public const string BlankId = "BlankId";
        public const string Name = "Name";
        public const string Item = "Item";
        public const string HARN = "HARN";
        public const string Housing = "Housing";
        public const string Id = "Id";
        public const string InternalNumber = "InternalNumber";
        public const string CavityId = "CavityId";
        public const string RevisionId = "RevisionId";
        public const string SubitemIds = "SubitemIds";
        public const string Remarks = "Remarks";
        public const string Division = "Division";
        public const string PlatingMaterial = "PlatingMaterial";
        public const string CrossSectionAreaRange = "CrossSectionAreaRange";
        public const string TUBE = "TUBE";
        public const string CLIP = "CLIP";
        public const string JIG = "JIG";
        public const string BandCable = "BandCable";
        public const string CavityDetails = "CavityDetails";
        public const string WireNumber = "WireNumber";
        public const string BlankSeal = "BlankSeal";
        public const string Before = "Before";
        public const string After = "After";
        // Library Title Text to TabPageName. Value 값이 변경되면 안됨
        public const string LibraryEdit = "LibraryEdit";
        public const string SymbolEdit = "SymbolEdit";
        public const string EcdCompare = "EcdCompare";
        public const string Dataportal = "Dataportal";
    }
}
