/*
 * Defines one enumeration of several hundred named constants. Region directives and comments sort
 * them into groups: context-menu entries, property labels, DL and Drc items, Tnn settings,
 * permissions, simulation fields, general words and serially numbered message codes. No member is
 * given an explicit value, so the compiler numbers them from 0 upward in declaration order
 * straight through every region; regions, blank lines and comments play no part in that numbering.
 * Inserting, removing or reordering a member therefore changes the integer of every member after
 * it. Each member's name, as returned by ToString or matched by Enum.Parse, changes only when that
 * member is renamed.
 */
using System;
using System.Collections.Generic;

namespace LocalizationPackage
{
    /// <summary>
    /// The underlying type is int by default. default(MenuStrings), an unassigned field of this
    /// type and a cast of 0 all give CxtAdd, the first member. Because the values have no gaps,
    /// Enum.IsDefined is true for exactly the integers from 0 up to the last member's value.
    /// </summary>
    public enum MenuStrings
    {
        #region Context Menu
        /// <summary>
        /// Counting starts here at 0: CxtAdd is 0, CxtDelete 1, CxtCopy 2, and so on one per line,
        /// so the 140 context-menu members take 0 to 139.
        /// </summary>
        CxtAdd,
        CxtDelete,
        CxtCopy,
        CxtPaste,
        CxtOpen,
        CxtSave,
        CxtEdit,
        CxtUnload,
        CxtShared,
        CxtConvert,
        CxtConvertShared,
        CxtCreate,
        CxtFind,
        CxtRevert,
        CxtRevertGeneral,
        CxtAddSubPart,
        CxtProperty,
        CxtPinMapping,
        CxtPinUnMapping,
        CxtPinMove,
        CxtSetPlate,
        CxtSetPlateGold,
        CxtSetPlateSilver,
        CxtSetPlateDefault,
        CxtAddUnitList,
        CxtAddPin,
        CxtAddIndicator,
        CxtAddCategory,
        CxtAddFolder,
        CxtAddItem,
        CxtAddDiagram,
        CxtAddDrawing,
        CxtAddMFGDrawings,
        CxtBringToFront,
        CxtBringToMostFront,
        CxtSendToBack,
        CxtSendToMostBack,
        CxtProjectRevision,
        CxtProjectRepair,
        CxtFileExport,
        CxtFileExportBinary,
        CxtFileExportJson,
        CxtFileImport,
        CxtReport,
        CxtExtendWireSelection,
        CxtReorderSheetNumber,
        CxtAddColumnLeft,
        CxtAddColumnRight,
        CxtAddRowAbove,
        CxtAddRowBelow,
        CxtDelColumn,
        CxtDelRow,
        CxtFit,
        CxtPartDrawing,
        CxtPartAdd,
        CxtPartUpdate,
        CxtPartSave,
        CxtPartDel,
        CxtPartReplacement,
        CxtPartSymbol,
        CxtPartDetail,
        CxtCavityDetail,
        CxtPartRestore,
        CxtRefresh,
        CxtSelTerminal,
        CxtSwapConnector,
        CxtChangeConnectorType,
        CxtViewFindConnector,
        CxtViewConnectorPath,
        CxtViewLinkedConnectorPath,
        CxtViewItemPath,
        CxtViewWirePath,
        CxtViewLinkedWirePath,
        CxtViewMaterialPath,
        CxtViewBundleSize,
        CxtViewWireList,
        CxtViewConnectorWireList,
        CxtViewLinkedWireList,
        CxtViewPartDrawing,
        CxtViewPartBOM,
        CxtDownload,
        CxtPartDrawingDWG,
        CxtPartDrawingPDF,
        CxtPartBOM,
        CxtInputText,
        CxtInputTable,
        CxtInputSymbol,
        CxtInput1Column,
        CxtInput2Column,
        CxtInput3Column,
        CxtInput4Column,
        CxtInputFrontConnector,
        CxtInputSideConnector,
        CxtList,
        CxtPartList,
        CxtViewSymbol,
        CxtUnViewSymbol,
        CxtViewRoute,
        CxtMulticoreAdd,
        CxtInsert,
        CxtCompress,
        CxtAdditionalProperties,
        CxtMenuShield,
        CxtMenuTwist,
        CxtEditCircuit,
        CxtInsertCavityInfo,
        CxtRemoveCavityInfo,
        CxtImport,
        CxtImportDxf,
        CxtAddCavity,
        CxtRemoveCavity,
        CxtAddMultiCavity,
        CxtRemoveMultiCavity,
        CxtAddRelationPart,
        CxtDelRelationPart,
        CxtDelRelationPart2,
        CxtAddAllRelationPart,
        CxtDelAllRelationPart,
        CxtAddRelationPartInCavitiesSelectThoseFromUser,
        CxtDelRelationPartInCavitiesSelectThoseFromUser,
        CxtLibAddPin,
        CxtAddAllPin,
        CxtDelAllPin,
        CxtExportDiagram,
        CxtImportDiagram,
        CxtExportDSI,
        CxtImportDSI,
        CxtOptionFindReplace,
        CxtWireSpecUpload,
        CxtApproveRequest,
        CxtApproveReturn,
        CxtApproveComplete,
        CxtReleaseLock,
        CxtIndicatorReArrange,
        CxtHistoryCavity,
        CxtHistoryPin,
        CxtShortCut,
        CxtExportToPdf,
        CxtLink,
        /// <summary>
        /// CxtInsertIntoDrawing is 139; a new context-menu entry added after it becomes 140 and
        /// pushes LibraryPartNo and everything below it up by one.
        /// </summary>
        CxtInsertIntoDrawing,
        #endregion

        #region LibraryPart
        /// <summary>
        /// LibraryPartNo, the only member of its region, takes 140 because a region directive
        /// neither restarts nor reserves numbering.
        /// </summary>
        LibraryPartNo,
        #endregion

        #region Property
        /// <summary>
        /// The property block begins at 141; the comment beneath this member is not a member, so
        /// PropertySerialNo follows as 142.
        /// </summary>
        PropertyWirePartNo,
        // 시리얼 입력 창,
        PropertySerialNo,
        PropertyLocation,
        PropertyManufacturer,
        PropertyCustomerNo,
        /// <summary>
        /// PropertyETC (146) and PropertyEtc further down (201) differ only in letter case; C#
        /// treats them as two distinct members, and Enum.Parse with its default case-sensitive
        /// matching keeps them apart.
        /// </summary>
        PropertyETC,
        PropertyPartName,
        PropertySerialName,
        PropertyCost,
        PropertySubType,
        PropertyCavityNumber,
        PropertyCavityCount,
        PropertyPinNumber,
        PropertyPinCount,
        PropertyAlias,
        PropertyDiameter,
        PropertyOutsideDiameter,
        PropertyWeight,
        PropertyDescription,
        PropertyRevision,
        PropertyObsolete,
        PropertyDiscontinue,

        /// <summary>
        /// The blank line above only groups members visually; PropertyPhysical continues at 163
        /// right after PropertyDiscontinue at 162.
        /// </summary>
        PropertyPhysical,
        PropertySize,
        PropertyInsertionForce,
        PropertyInsertionSound,
        PropertyLowTempRange,
        PropertyHighTempRange,
        PropertyLowHumidityRange,
        PropertyHighHumidityRange,
        PropertyWaterProofCapability,

        PropertyThickness,
        PropertyWidth,
        PropertyHeight,
        PropertyDepth,
        PropertyStrip,
        PropertySQ_L,
        PropertySQ_H,
        PropertyJCSA,
        PropertySpecificWeight,
        PropertyMaxDiameter,
        PropertyInsulatedThickness,
        PropertyAllowableLowTemp,
        PropertyAllowableHighTemp,
        PropertyStandardLength,
        PropertyMinOutSideDiameter,
        PropertyMaxOutSideDiameter,
        PropertyMinCSA,
        PropertyMaxCSA,
        PropertyUnit,

        /// <summary>
        /// PropertyElectrical is 191 and PropertyEtc closes this group at 201, so the eleven
        /// members here take 191 to 201.
        /// </summary>
        PropertyElectrical,
        PropertyCurrentRating,
        PropertyContactResistance,
        PropertyInsulationResistance,
        PropertyDieletricStriength,
        PropertyRatedVoltage,
        PropertyVoltageDrop,
        PropertyConductorResistance,
        PropertyAllowableCurrent,
        PropertyWatt,
        PropertyEtc,

        PropertyWaterProof,
        PropertySealType,

        PropertyPlate,
        PropertyMaterialCode,
        PropertyAbbreviation,
        PropertySubWireNumber,
        PropertyWireNumber,
        PropertyCoreNumber,

        /// <summary>
        /// PropertyConnectionType is 210, and PropertyPartType ends the property region at 222.
        /// </summary>
        PropertyConnectionType ,
        PropertyCavities,
        PropertyAllowLowDiameter,
        PropertyAllowHighDiameter,
        PropertyConnectionCavity,
        PropertyPins,
        PropertyPinName,
        PropertyConnectionPin,
        PropertyType,
        PropertySubPart,
        PropertyPartNo,
        PropertySubPartNo,
        PropertyPartType,
        #endregion

        #region 속성 탭
        /// <summary>
        /// Trailing comments on these lines carry nothing into the values; ComponentClassify is
        /// 223. ComponentCode (240) and ComponentPartCode (241) are separate members even though
        /// both lines carry the same comment.
        /// </summary>
        ComponentClassify,      // 기능
        ComponentValue,         // 값
        ComponentVisible,       // 표시 유무
        ComponentCategory,      // 분류
        ComponentNumber,        // 번호
        ComponentName,          // 명칭
        ComponentLength,        // 길이
        ComponentLibrary,       // 라이브러리
        ComponentLibraryId,     // 라이브러리 ID
        ComponentHarnessCode,   // 하네스 코드
        ComponentItem,          // 계통
        ComponentOption,        // 옵션
        ComponentPlate,         // 도금
        ComponentMapping,       // 매핑
        ComponentVariant,       // 사우권
        ComponentSequence,      // 회로순번
        ComponentTemperature,   // 온도
        ComponentCode,          // Code
        ComponentPartCode,      // Code
        ComponentSubMaterial,   // 하위 자재
        ComponentUnit,          // 단위
        ComponentSymbol,        // 심볼
        ComponentStatus,        // 상태
        /// <summary>
        /// The Grid members share a region with the Component members, so GridSheetNumber simply
        /// continues at 246 and GridSize, last in the region, is 253.
        /// </summary>
        GridSheetNumber,        // 표제란의 시트 번호
        GridName,               // 표제란의 이름
        GridPivot,              // 표제란 기준점
        GridThickness,          // 표제란 두께
        GridPattern,            // 표제란 패턴
        GridFont,               // 표제란 글꼴
        GridColor,              // 표제란 선 색깔
        GridSize,               // 표제란 크기
        #endregion

        #region DrawLogic
        /// <summary>
        /// The DL members run from 254 to 281. Their names resemble the Drc members below, but the
        /// two lists differ in length and content, so no fixed offset links them. DLUnConnPlug
        /// (254) and DrcUnConnPlug (282) are 28 apart, yet DLUseObsoleteOpt (258) and
        /// DrcUseObsoleteOpt (287) are 29 apart because DrcNotSetUpSeriesInLibrary sits between
        /// them.
        /// </summary>
        DLUnConnPlug,
        DLUnConnSplice,
        DLUnConnWire,
        DLNotSetUpNumberInLibrary,
        DLUseObsoleteOpt,
        DLInCompatibleConn,
        DLNotExistLibrary,
        DLConnWireHarnessCompare,
        DLConnWireHarnessSetUp,
        DLInlineWireColorCsa,
        DLInlineWireMaterial,
        DLInlinePinToPin,
        DLSpliceWireDiffHarness,
        DLSpliceWireDiffColor,
        DLSpliceWireOptionRange,
        DLSpliceWireSquareRange,
        DLDupNames,
        DLDuplicateElectricDevPinName,
        DLDuplicateElectricDevLocation,
        DLElectricDevPinMapping,
        DLElectricDevPinToWireNetConnection,
        DLElectricDevPinToPowerGroundConnection,
        DLElectricDevToLibraryConnection,
        DLDuplicateNetName,
        DLNetToDrivingSourceConnection,
        DLNetToPinConnection,
        DLNetUnconnected,
        DLNetDifferentThickness,
        #endregion

        #region 실행 DRC
        /// <summary>
        /// The Drc members take 282 to 316, so any pairing with a DL member has to be written out
        /// name by name rather than computed.
        /// </summary>
        DrcUnConnPlug,
        DrcUnConnSplice,
        DrcUnConnWire,
        DrcNotSetUpNumberInLibrary,
        DrcNotSetUpSeriesInLibrary,
        DrcUseObsoleteOpt,
        DrcInCompatibleConn,
        DrcCustomCompatibleConn,
        DrcNotExistLibrary,
        DrcDiffPlugWireHarnessCode,
        DrcNotInputHarnessCode,
        DrcNotExistHarnessCodeInProject,
        DrcInlineWireColorCsa,
        DrcInlineWireMaterial,
        DrcInlinePinPlate,
        DrcDiffSpliceHarnessCode,
        DrcDiffSpliceColor,
        DrcSpliceOptionRange,
        DrcSpliceOptionTimeOver,
        DrcSpliceSquareRange,
        DrcDiffNameSpliceAndMainWire,
        DrcDupNamesInDesign,
        DrcDupNamesDesigns,
        DrcSharedObjDupNamesInProject,
        DrcNotExistColor,
        DrcDiffRevision,
        DrcDupElectricDevPin,
        DrcDupElectricDevLoc,
        DrcConnUnmappedPins,
        DrcUnConnDevLibrary,
        DrcDrivingSourceConnection,
        DrcDupNetName,
        DrcDisconnNetPower,
        DrcDisconnNetPin,
        DrcUnConnNetBranch,
        #endregion

        #region TN&&Configuration
        /// <summary>
        /// The Tnn members take 317 to 330, continuing exactly where the Drc region stopped.
        /// </summary>
        TnnDefault,
        TnnProjectSettings,
        TnnNamePosition,
        TnnGraphicsStyle,
        TnnLineStyle,
        TnnTextStyle,
        TnnColorSet,
        TnnLineColor,
        TnnTextColor,
        TnnFillColor,
        TnnTextSize,
        TnnSheet,
        TnnOffpageString,
        TnnPresentationOrder,
        #endregion

        #region PermissionInfo
        /// <summary>
        /// PermissionEditProject is 331, and the fifteen Permission members end at 345.
        /// </summary>
        PermissionEditProject,
        PermissionEditDiagram,
        PermissionRevisionProject,
        PermissionImportProject,
        PermissionExportProject,
        PermissionEditManager,
        PermissionEditProjectSettings,
        PermissionReports,
        PermissionLogic,
        PermissionMfg,
        PermissionEditComponents,
        PermissionEditDataLibrary,
        PermissionEditSymbolLibrary,
        PermissionImportSymbolLibrary,
        PermissionExportSymbolLibrary,
        #endregion

        #region 자동 시뮬레이션
        /// <summary>
        /// The simulation region runs from 346 to 387. NormalCircuitCurrentResult and
        /// ShortCircuitCurrentResult lack the Simulation prefix but sit in the same region and
        /// continue the same sequence at 386 and 387.
        /// </summary>
        SimulationResult,                                   //결과
        SimulationCurrnet,                                  //전류
        SimulationCircuitConnection,                        //회로 연결
        SimulationCircuitConnectionResult,                  //검토 사항
        SimulationDescription,                              //설명
        SimulationStartInfo,                                //시축정보
        SimulationStartPinConectionInfo,                    //시측 핀 연결 정보
        SimulationEndInfo,                                  //종축정보
        SimulationEndPin,                                   //종측 핀
        SimulationLoad,                                     //부하
        SimulationLoadPin,                                  //부하 핀
        SimulationLoadSQ,                                   //부하 SQ
        SimulationLoadPin1Voltage,                          //부하 1번 전압
        SimulationLoadPin2Voltage,                          //부하 2번 전압
        SimulationFuse,                                     //퓨즈
        SimulationPowerInfo,                                //전원정보
        SimulationPowerPin,                                 //전원 핀
        SimulationResistance,                               //저항
        SimulationRoutingInformation,                       //배선정보
        SimulationVoltage,                                  //전압
        SimulationVoltageDrop,                              //전압강하
        SimulationWiringProtecion,                          //배선보호기
        SimulationVoltageDropResult,                        //전압강하 결과
        SimulationVoltageDrop_WiringProtecion,              //전압강하 & 배선보호기 결과
        SimulationWatt,                                     //옴
        SimulationAppliedVoltage,                           //인가전압
        SimulationVoltageCriteria,                          //전압기준
        SimulationCorrectionResistance1,                    //보정저항1
        SimulationCorrectionResistance2,                    //보정저항2
        SimulationFuseName,                                 //퓨즈명
        SimulationFuseCapacity,                             //퓨즈용량
        SimulationShortCurrnet,                             //단락전류
        SimulationShortCurrnetCriteria,                     //단락전류기준
        SimulationShortCurrnetPercent,                      //단락전류퍼센트
        SimulationTemperature,                              //온도
        SimulationCorrectionCurrent,                        //보정전류
        SimulationTotalResistance,                          //전체저항
        SimulationWireName,                                 //배선이름
        SimulationAllowableCurrnet,                         //허용전류
        SimulationTotalResult,                              //단계별 종합 결과
        NormalCircuitCurrentResult,                         //정상 회로 전류 검토 결과
        ShortCircuitCurrentResult,                          //단락 회로 전류 검토 결과
        #endregion

        // Usable
        Add, AddItem, AddBunchItems, AddGripPoint, AddNewIndicator, AdjustWireEndLine, AfterChange, All, AllPins, Apply, Automation, AssignUser, AdjLength, AddSubPart, Abbreviation, AllItem, AutoRoute,
        /// <summary>
        /// From Add (388) onward several members share one line; they are numbered left to right,
        /// then line by line. The Add line holds 17 names, so AutoRoute is 404 and BeforeChange
        /// here is 405. Grouping by initial letter is only a visual layout: names within a line are
        /// not sorted and the V line comes after the W line. A name placed mid-line shifts every
        /// later member just as one inserted mid-region does.
        /// </summary>
        BeforeChange, Begin, BeginImport, BeginExport, BrightnessLevel, Backshell, BOMReport, Bottom, Black, BasisData, Bookmark,
        Cancel, Category, CenterStrippedSplice, Checkback, Circuit, Color, Comm, Complete, Connector, ConnectorList, Copy, Count, Creation, CSA, Clip, CustomReport, Clear, ConnectionCount, ConnectionUser, Connection, Contact, Creator, CenterstripSplice, Center, CopyrightTalrimex, Custom, Cavity, ClearSort, CountOfBookmark,
        /// <summary>
        /// Delete, Copy and similar names here are members separate from CxtDelete or CxtCopy, with
        /// different values, so choosing one or the other selects a different entry.
        /// </summary>
        DecreaseBrightness, Delete, DeleteGripPoint, Device, Diagram, DiagramDeletion, DiagramDeletionFail, DiagramSave, DrawFitBox, DrawingDeletion, DrawingDeletionFail, DrawingSave, DRC, DxfDwgExport, Domain, Date, Direction, Default, Daily, DefaultPinName,
        DivisionAssembly, DivisionBlending, DivisionCompress, DivisionCircuitCheck, DivisionGeneralWire, DivisionSachool1, DivisionSachool2, DimensionLine, DetailData, Duplication,
        Edit, EditUser, EditTime, EditName, ElectricDevice, End, Error, Etc, Excution, Export, ExteriorMaterial, Email, Excel,
        Filter, Find, FindResult, FolderDeletion, FolderDeletionFail, FolderNameEdit, FullScreen, Ferrule, FromConnector,
        Grid, Grommet, GridSnapOff,
        HarnessList, Horizontal,
        IncreaseBrightness, Information, Input, Import, InlineConnector, InputError, InsertNode, Id, Indicator, IndicatorShield, IndicatorTwist, IndicatorCoax, Image,
        Jig, Joint, Jack,
        Library, LibraryPin, List, Link, Lock, LeaderLine, Line, LocalTime, LibraryCadvizorPart, LibraryRevision, LibraryCadvizorDataPortal, LibPartNo, LibPartName, LibInternalNo,
        Material, Mirror, Modify, MouseArea, Move, Multicore, MultiSelect, MultiSegment, Mode, Merge, MinOutSideDiameter, MaxOutSideDiameter, Message, Monthly,
        Name, Net, NetList, Number, NumOfPins, New, NewLineTip, Node,
        OK, Open, Option, OptionList, OptionChange, OperationStatus, Orthogonal, Obsolete, Out,
        Paste, PDF, PDFExport, Print, Project, ProjectDeletion, ProjectDeletionFail, ProjectExport, ProjectImport, ProjectLoadError, ProjectRepair, Property, Properties, PinMapping, PinMove,
        Pin, Protector, PartNumberList, Phone, PartNumberDrawingReport, Plug, PinPlateGold, PinPlateSilver, PinStartNumber, Page,
        Recent, Region, Registration, RegistrationError, ReleaseAll, Repeat, Request, Revision, Reference, Refresh, RefreshOrder, RingTerminal, Rotation, Role,
        ReportResult, ReportList, RegisterDate, RemoveSubpart, Red,
        ReportItemNo, ReportSUBGROUP, ReportWireNo, ReportWireName,
        /// <summary>
        /// The From and To report members are parallel runs of eight names in the same order.
        /// ReportTo is ReportFrom + 8, and ReportToCavity - ReportTo equals ReportFromCavity -
        /// ReportFrom, both 2.
        /// </summary>
        ReportFrom, ReportFromConnector, ReportFromCavity, ReportFromTerminal, ReportFromSeal, ReportFromStrip, ReportFromManual, ReportFromBeforeCrimp,
        ReportTo, ReportToConnector, ReportToCavity, ReportToTerminal, ReportToSeal, ReportToStrip, ReportToManual, ReportToBeforeCrimp,
        ReportTUBE, ReportINSERT, ReportLeftStrip, ReportRightStrip, ReportLHEIGHT, ReportLINSULATION, ReportRHEIGHT, ReportRINSULATION,
        ReportLWMIN, ReportLWMAX, ReportLIMIN, ReportLIMAX, ReportRWMIN, ReportRWMAX, ReportRIMIN, ReportRIMAX,
        /// <summary>
        /// The three From sub-material members come before the three To ones, so
        /// ReportToSubMaterial1 is ReportFromSubMaterial1 + 3.
        /// </summary>
        ReportFromSubMaterial1, ReportFromSubMaterial2, ReportFromSubMaterial3, ReportToSubMaterial1, ReportToSubMaterial2, ReportToSubMaterial3,
        /// <summary>
        /// ReportJointG1 to ReportJointG25 are contiguous across three lines, so ReportJointG1 + (n
        /// - 1) is ReportJointGn for n from 1 to 25; a member inserted inside this run would break
        /// that arithmetic.
        /// </summary>
        ReportJointG1, ReportJointG2, ReportJointG3, ReportJointG4, ReportJointG5, ReportJointG6, ReportJointG7, ReportJointG8, ReportJointG9, ReportJointG10,
        ReportJointG11, ReportJointG12, ReportJointG13, ReportJointG14, ReportJointG15, ReportJointG16, ReportJointG17, ReportJointG18, ReportJointG19, ReportJointG20,
        ReportJointG21, ReportJointG22, ReportJointG23, ReportJointG24, ReportJointG25,
        ReportINS1, ReportINS2, ReportINS_L, ReportINS_R, ReportDivision, ReportPartNumber, ReportLength, ReportType, ReportQty, ReportPartRev,
        Save, Scale, ScaleFactor, SelectAll, SelectFirstNode, Selection, SelectSecondNode, SnapToGrid, Splice, StartWating, Symbol, SymbolDrawing, Sleeving, Spiralwrap, Segment, SUBLIST, SectionExteriorMaterial, SearchText, ShieldCSA, SegmentLength, Split, SoftwareDescription, SplitSplice, SystemManagement, System, SettingLanguage, SettingLicense, SettingPlugin, SettingProject, SettingStatistics,  SettingUser, Search,
        Template, The, Terminal, Tube, Tape, TransitionBoot, Total, TotalLength, ToConnector, Topology, Type, Top,
        Update, User, UserGroup, Unlock, Use, UnSelection, UserId,
        Warning, Wire, WireList, WireList2, WireListWithDevice, WireCode, WireContact, WireReport, WireReportBySachool, WireSpecification, WireSpecificationAutoUpload, WireSpecificationInit, CustomizedWireReport, WhiteSmoke, Web,
        /// <summary>
        /// ViewGrid, ViewType and Vertical close the general words; the message codes that follow
        /// continue from Vertical with no gap.
        /// </summary>
        ViewGrid, ViewType, Vertical,
        // 메시지 - "하네스 디자인 도중 발생할 수 있는 다양한 장애 상황에 대한 경고 메세지"
        MsgQ001,MsgQ002,MsgQ003,MsgQ004,MsgQ005,MsgQ006,MsgQ007,MsgQ008,MsgQ009,MsgQ010,
        /// <summary>
        /// The MsgQ codes form one contiguous run of 39 members, MsgQ001 to MsgQ039. The digits in
        /// a name are a serial label, not the integer value, which depends on every member declared
        /// above.
        /// </summary>
        MsgQ011, MsgQ012, MsgQ013, MsgQ014, MsgQ015, MsgQ016, MsgQ017, MsgQ018, MsgQ019, MsgQ020,
        MsgQ021, MsgQ022, MsgQ023, MsgQ024, MsgQ025, MsgQ026, MsgQ027, MsgQ028, MsgQ029, MsgQ030,
        MsgQ031, MsgQ032, MsgQ033, MsgQ034, MsgQ035, MsgQ036, MsgQ037, MsgQ038, MsgQ039,
        // 메시지 - "장애 상황 외 명령/상태값/완료/취소/종료/문의와 같은 내용"
        MsgI001, MsgI002, MsgI003, MsgI004, MsgI005, MsgI006, MsgI007, MsgI008, MsgI009, MsgI010,
        /// <summary>
        /// MsgI001 to MsgI306 are contiguous, so MsgI001 + (n - 1) is MsgIn for n from 1 to 306;
        /// for instance MsgI001 + 305 is MsgI306.
        /// </summary>
        MsgI011, MsgI012, MsgI013, MsgI014, MsgI015, MsgI016, MsgI017, MsgI018, MsgI019, MsgI020,
        MsgI021, MsgI022, MsgI023, MsgI024, MsgI025, MsgI026, MsgI027, MsgI028, MsgI029, MsgI030,
        MsgI031, MsgI032, MsgI033, MsgI034, MsgI035, MsgI036, MsgI037, MsgI038, MsgI039, MsgI040,
        MsgI041, MsgI042, MsgI043, MsgI044, MsgI045, MsgI046, MsgI047, MsgI048, MsgI049, MsgI050,
        MsgI051, MsgI052, MsgI053, MsgI054, MsgI055, MsgI056, MsgI057, MsgI058, MsgI059, MsgI060,
        MsgI061, MsgI062, MsgI063, MsgI064, MsgI065, MsgI066, MsgI067, MsgI068, MsgI069, MsgI070,
        MsgI071, MsgI072, MsgI073, MsgI074, MsgI075, MsgI076, MsgI077, MsgI078, MsgI079, MsgI080,
        MsgI081, MsgI082, MsgI083, MsgI084, MsgI085, MsgI086, MsgI087, MsgI088, MsgI089, MsgI090,
        MsgI091, MsgI092, MsgI093, MsgI094, MsgI095, MsgI096, MsgI097, MsgI098, MsgI099, MsgI100,
        MsgI101, MsgI102, MsgI103, MsgI104, MsgI105, MsgI106, MsgI107, MsgI108, MsgI109, MsgI110,
        MsgI111, MsgI112, MsgI113, MsgI114, MsgI115, MsgI116, MsgI117, MsgI118, MsgI119, MsgI120,
        MsgI121, MsgI122, MsgI123, MsgI124, MsgI125, MsgI126, MsgI127, MsgI128, MsgI129, MsgI130,
        MsgI131, MsgI132, MsgI133, MsgI134, MsgI135, MsgI136, MsgI137, MsgI138, MsgI139, MsgI140,
        MsgI141, MsgI142, MsgI143, MsgI144, MsgI145, MsgI146, MsgI147, MsgI148, MsgI149, MsgI150,
        MsgI151, MsgI152, MsgI153, MsgI154, MsgI155, MsgI156, MsgI157, MsgI158, MsgI159, MsgI160,
        MsgI161, MsgI162, MsgI163, MsgI164, MsgI165, MsgI166, MsgI167, MsgI168, MsgI169, MsgI170,
        MsgI171, MsgI172, MsgI173, MsgI174, MsgI175, MsgI176, MsgI177, MsgI178, MsgI179, MsgI180,
        MsgI181, MsgI182, MsgI183, MsgI184, MsgI185, MsgI186, MsgI187, MsgI188, MsgI189, MsgI190,
        MsgI191, MsgI192, MsgI193, MsgI194, MsgI195, MsgI196, MsgI197, MsgI198, MsgI199, MsgI200,
        MsgI201, MsgI202, MsgI203, MsgI204, MsgI205, MsgI206, MsgI207, MsgI208, MsgI209, MsgI210,
        MsgI211, MsgI212, MsgI213, MsgI214, MsgI215, MsgI216, MsgI217, MsgI218, MsgI219, MsgI220,
        MsgI221, MsgI222, MsgI223, MsgI224, MsgI225, MsgI226, MsgI227, MsgI228, MsgI229, MsgI230,
        MsgI231, MsgI232, MsgI233, MsgI234, MsgI235, MsgI236, MsgI237, MsgI238, MsgI239, MsgI240,
        MsgI241, MsgI242, MsgI243, MsgI244, MsgI245, MsgI246, MsgI247, MsgI248, MsgI249, MsgI250,
        MsgI251, MsgI252, MsgI253, MsgI254, MsgI255, MsgI256, MsgI257, MsgI258, MsgI259, MsgI260,
        MsgI261, MsgI262, MsgI263, MsgI264, MsgI265, MsgI266, MsgI267, MsgI268, MsgI269, MsgI270,
        MsgI271, MsgI272, MsgI273, MsgI274, MsgI275, MsgI276, MsgI277, MsgI278, MsgI279, MsgI280,
        MsgI281, MsgI282, MsgI283, MsgI284, MsgI285, MsgI286, MsgI287, MsgI288, MsgI289, MsgI290,
        MsgI291, MsgI292, MsgI293, MsgI294, MsgI295, MsgI296, MsgI297, MsgI298, MsgI299, MsgI300,
        MsgI301, MsgI302, MsgI303, MsgI304, MsgI305, MsgI306,
        // 에러 - "하네스 디자인 도중 프로그램에서 예기치 않게 발생할 수 있는 각종 오류 경우에 대한 Notify 메세지 \r\n IO, 파일, 아이템 오류 등등.."
        MsgE001, MsgE002, MsgE003, MsgE004, MsgE005, MsgE006, MsgE007, MsgE008, MsgE009, MsgE010,
        /// <summary>
        /// The MsgE codes form a run of 176 members starting right after MsgI306, so MsgE176 -
        /// MsgE001 is 175.
        /// </summary>
        MsgE011, MsgE012, MsgE013, MsgE014, MsgE015, MsgE016, MsgE017, MsgE018, MsgE019, MsgE020,
        MsgE021, MsgE022, MsgE023, MsgE024, MsgE025, MsgE026, MsgE027, MsgE028, MsgE029, MsgE030,
        MsgE031, MsgE032, MsgE033, MsgE034, MsgE035, MsgE036, MsgE037, MsgE038, MsgE039, MsgE040,
        MsgE041, MsgE042, MsgE043, MsgE044, MsgE045, MsgE046, MsgE047, MsgE048, MsgE049, MsgE050,
        MsgE051, MsgE052, MsgE053, MsgE054, MsgE055, MsgE056, MsgE057, MsgE058, MsgE059, MsgE060,
        MsgE061, MsgE062, MsgE063, MsgE064, MsgE065, MsgE066, MsgE067, MsgE068, MsgE069, MsgE070,
        MsgE071, MsgE072, MsgE073, MsgE074, MsgE075, MsgE076, MsgE077, MsgE078, MsgE079, MsgE080,
        MsgE081, MsgE082, MsgE083, MsgE084, MsgE085, MsgE086, MsgE087, MsgE088, MsgE089, MsgE090,
        MsgE091, MsgE092, MsgE093, MsgE094, MsgE095, MsgE096, MsgE097, MsgE098, MsgE099, MsgE100,
        MsgE101, MsgE102, MsgE103, MsgE104, MsgE105, MsgE106, MsgE107, MsgE108, MsgE109, MsgE110,
        MsgE111, MsgE112, MsgE113, MsgE114, MsgE115, MsgE116, MsgE117, MsgE118, MsgE119, MsgE120,
        MsgE121, MsgE122, MsgE123, MsgE124, MsgE125, MsgE126, MsgE127, MsgE128, MsgE129, MsgE130,
        MsgE131, MsgE132, MsgE133, MsgE134, MsgE135, MsgE136, MsgE137, MsgE138, MsgE139, MsgE140,
        MsgE141, MsgE142, MsgE143, MsgE144, MsgE145, MsgE146, MsgE147, MsgE148, MsgE149, MsgE150,
        MsgE151, MsgE152, MsgE153, MsgE154, MsgE155, MsgE156, MsgE157, MsgE158, MsgE159, MsgE160,
        MsgE161, MsgE162, MsgE163, MsgE164, MsgE165, MsgE166, MsgE167, MsgE168, MsgE169, MsgE170,
        MsgE171, MsgE172, MsgE173, MsgE174, MsgE175, MsgE176,
        // 주로 report에 사용
        ReportErrMsg001,ReportErrMsg002,ReportErrMsg003,ReportErrMsg004,ReportErrMsg005,
        /// <summary>
        /// ReportErrMsg001 to ReportErrMsg018 are eighteen contiguous members following MsgE176,
        /// five per line and three on the last.
        /// </summary>
        ReportErrMsg006,ReportErrMsg007,ReportErrMsg008,ReportErrMsg009,ReportErrMsg010,
        ReportErrMsg011,ReportErrMsg012,ReportErrMsg013,ReportErrMsg014,ReportErrMsg015,
        ReportErrMsg016,ReportErrMsg017,ReportErrMsg018,
        // 일괄 의뢰 서버
        RequestErrMsg001,RequestErrMsg002,RequestErrMsg003,RequestErrMsg004,RequestErrMsg005,
        /// <summary>
        /// RequestErrMsg001 to RequestErrMsg009 are nine contiguous members following
        /// ReportErrMsg018.
        /// </summary>
        RequestErrMsg006,RequestErrMsg007,RequestErrMsg008,RequestErrMsg009,
        // MFG, 협력사
        MsgMFG001, MsgMFG002, MsgMFG003, MsgMFG004, MsgMFG005, MsgMFG006, MsgMFG007,
        /// <summary>
        /// MsgMFG001 to MsgMFG033 are thirty-three contiguous members, seven per line and five on
        /// the last.
        /// </summary>
        MsgMFG008, MsgMFG009, MsgMFG010, MsgMFG011, MsgMFG012, MsgMFG013, MsgMFG014,
        MsgMFG015, MsgMFG016, MsgMFG017, MsgMFG018, MsgMFG019, MsgMFG020, MsgMFG021,
        MsgMFG022, MsgMFG023, MsgMFG024, MsgMFG025, MsgMFG026, MsgMFG027, MsgMFG028,
        /// <summary>
        /// MsgMFG033 is the final member and so holds the largest value. A member appended after it
        /// is the only kind of addition that leaves every existing integer unchanged.
        /// </summary>
        MsgMFG029, MsgMFG030, MsgMFG031, MsgMFG032, MsgMFG033
    }
}
