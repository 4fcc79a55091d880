/*
 * Gives each application module its own identifier in one enum whose members carry no explicit
 * values. Callers pass a member around and turn it into a name with ToString, which returns the
 * declared spelling exactly, case included. That spelling is what other systems see, while the
 * number behind each name follows from declaration order alone.
 */
namespace CommPackage
{
    /// <summary>
    /// The underlying type is int, and numbering starts at 0 and rises by one per member in
    /// declaration order. Inserting or reordering members therefore changes the number of every
    /// member after that point, which matters wherever a value is stored or compared as an integer.
    /// </summary>
    public enum Apps
    {
        /// <summary>
        /// none is 0, so it is the value of default(Apps) and of any Apps field that was never
        /// assigned.
        /// </summary>
        none,
        library,
        logic,
        symbol,
        mfg,
        cost,
        setting,
        revision,
        sub, 
        logicsimulation,
        /// <summary>
        /// Numbered in order: library is 1, logic 2, mfg 4 and MFGsimulation 10, which makes
        /// Simview below it 11.
        /// </summary>
        MFGsimulation,
        // Named by CircuitDesignMain (Program.cs: licence program names; CADvizorMain: active module and
        // message app id), which use them by name only (ToString).
        Simview, Cable, Circuit, KSS, SLD, PID, CADvizor, User,
        // Named by CircuitDesignPackage (CircuitDesign.SetDiagramReportManager: app id), by name only.
        Wdm,
        // The other modules the callers across the tree name. The code passes them on by name
        // (ToString: message app ids, "<domain>_<app>" database names, licence application ids,
        // settings queries), so each name has a value of its own, also where it differs from
        // another only in case (Mfg, MFG and mfg are three apps with three names on the server).
        _Editor, A3P, ABOVE, Above, AboveProejctManagement, AccessControl, Admin, AdminTool, AEDA,
        /// <summary>
        /// The implicit numbering runs on from the list above, so each of these names takes the
        /// next integer in turn.
        /// </summary>
        AliasBrowser, All, Analysis, App1, App2, App3, App7, APP_LIBRARY, App_Logic,
        App_ManageElectricCommand, App_ManageSymbolLibrary, App_View, ASSEMBLY, Backup, Brilator,
        BundleCable, CabinetLayout, CableDesign, CableEditor, CableLegend, CableLink, CablePlanner, Cad,
        CadBuilder, CadClient, CADian, CadIntegrationReport, CADMATE, CADVizor, CadVizor, CADVizorClient,
        CADvizorDesign, CADvizorSetting, CADvizorViewer, CADworksPluginModule, CaschK, CatLogic,
        CAVIZORVWX, CDP, Cdraw, CDS, CFP, CHARM, Chief, CHRMana, CHS, CIRCUIT, Circuit_Design,
        CIRCUITDESIGN, CircuitDesign, CircuitDesignDutchPen, CircuitDesigner, CircuitDesignPresentor,
        CircuitDiagram, CircuitDocument, CircuitEdit, CircuitLogic, CircuitPackager, CircuitRouter,
        CircuitService, CircuitSymbol, CircuitValidator, CirDesign, CirDgn, CirLib, CirMfg,
        CirTreeOfService, CISD, CLD, ClientCAD, Cloud, Cluster, CMN_SHARE, COBASE, COBASEDS, Comm, Common,
        COMMON_LIBRARY, Communication, CommunicationApp, CON, Configuration, Configurator, ConstDesign,
        ContentManagement, CPD, CSD, CST, CSUB, CVDesign, CVDocModule, DataApp, DataCenter, DataManagement,
        Dataportal, DataViewer, Design, DesignBase, DesignSheet, DesignWorker, DevLibrary, DevManager,
        Diagram, DM, Doc, DrariRel, DRAWING, DSG, DSN, DWPM, ECIAD, EcoWIRING, EDIT, Editor, EipApp,
        ElecMfgDoc, Electric, Embedded, EMX, EquipDesign, EquipLayout, ESS_CAD, EVO_Mfg, Express, Extended,
        FMC, FPC, FPGA, FuncBlock, Group, Harness, HarnessApp, HarnessCS, HarnessDesign,
        HarnessDesignEditor, HARNESSING, Housing, ICProduct, IDMS, IDTW, IM21, IM32, ImportApp, iNe,
        Installconfiguration, ItemMaster, KDS, LAE, Layout, LayoutDesign, LDProduct, Lemonade, Library,
        LibraryEditor, LibraryManagement, LibraryTool, Line, LmdMarking, LmdMFC, LmdProject, LmdSetting,
        LOGIC, Logic, Logical, LogicChecker, LogicDesign, LogicFile, LogicGate, LogicPage, LogicService,
        LogicSim, LogicView, LorleVelWMSWindows, MachinesMfg, Main, Main_Sch, Manager, MANUFACTURE,
        Manufacture, MANUFACTURING, Manufacturing, ManufacturingApp, ManufacturingChecker, MasterEditor,
        /// <summary>
        /// MF, MFG and Mfg here are three separate members with different numbers, and mfg near the
        /// top is a fourth. A case-sensitive Enum.Parse keeps them apart.
        /// </summary>
        MaterialDB, Mechanical, MECLEditor, MF, MFG, Mfg, MFG_Mode, MfgCabinet, MFGConnectNewCable,
        MFGData, MfgDesignPresentor, MfgDocument, MfgGP, MFGroup, MfgService, MfgSim, MfgViewer, MfgWiring,
        /// <summary>
        /// NONE, None and NULL are ordinary members with their own nonzero numbers; only none at
        /// the top equals 0.
        /// </summary>
        Mftools, Model, NDP_Designer, NDP_Setting, Net, NETCAT, NewLib, NONE, None, NULL, OpDesign,
        OptionSetting, OverpassMFG, P3DBuilding, P3DCircuit, P3DPanel, PADvizor,
        ParkAssemblyLibraryDesigner, Physical, PhysicalRouting, PINEDITOR, PinMatching, Plant, PLC,
        Presenter, PRODUCT, Product, Project, ProjectManagement, ProjectManager, ProjectSetting,
        ProjectSystem, PTH, Report, ReportPrediction, ReportViewer, Request, Revision, REW, Routing,
        RoutingCatia, Schematic, SchematicDesignPresentor, SchematicGP, Schematics, SDBoard, Sett,
        SettingMgr, Shared, Shell, Show, Signal, Simul, Simulation, SimulContext, SmartSystem, SNE,
        StandardLibrary, STD, Sub, SubBoard, Sym, SymApp, SYMBOL, Symbol, SymbolDesign, SymbolDesigner,
        SymbolEditor, SymbolGenerator, SymbolGraphicEditor, SymbolLib, SymbolLibrary, SymbolManager,
        SymbolService, SymbolSystem, SymbolViewer, SymMfg, System, SystemDiagram, SystemDiagramDesigner,
        TD, Test_MY, Test_UG, Text, TOPOLOGY, TopologyDesigner, TorroRo, TpBuilder, TPMS_TEMS_Designer,
        TraceDesigner, Tri, Undefined, UTD, V3, ViewerCadmagic, ViewerLogicChecker,
        ViewerManufacturingChecker, VirtualWiring, WC, WD, WHGP, WIRE, Wire, WIRE_HARNESS_DESIGN_APP,
        WireArtwork, WireHarness, WireHarnessDesigner, WireING, WireList, WireManufacture, WirePro,
        WireTable, Wiring, WiringDesigner, WiringDiagram, WiringHarness, WiringHarnessEBOM, WiringSystem,
        /// <summary>
        /// This is the last member, so adding new names after it leaves every existing number
        /// unchanged.
        /// </summary>
        Work, WornDown, WTIS, xDiagram, xSymbol, YardDesign, Z000, Z006, ZeroPlay
    }

}
