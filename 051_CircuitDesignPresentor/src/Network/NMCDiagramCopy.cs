/*
 * Builds one message of queries that copies an existing design into a target project under a new
 * name, revision and description. Create loads the source diagram and remaps its project id to the
 * target. It then queues saves for the metadata, entity managers, circuit sheet and packed
 * drawing, and an update adding the design to the target project. In the CircuitDesigner module it
 * also queues the report managers and a new manufacturer-tree node. A progress splash form stays
 * up for the whole run and is closed on every return.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui;
using CommPackage;
using DevExpress.XtraSplashScreen;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public class NMCDiagramCopy : INetMessageCreator
    {
        /// <summary>
        /// Taken from the active module at construction; it picks the database name and decides
        /// whether reports and the tree node are copied.
        /// </summary>
        private readonly string _appId;
        private readonly DesignDB _designDB;
        private readonly string _projectId;
        private readonly string _designId;
        private readonly string _designName;
        private readonly string _revision;
        private readonly string _description;

        public NMCDiagramCopy(DesignDB designDB, string projectId, string designId, string designName, string rev = "", string des = "")
        {
            _appId = AccessConfigService.AccessConfiguration.ActiveModule;
            _designDB = designDB;
            _projectId = projectId;
            _designId = designId;
            _designName = designName;
            _revision = rev;
            _description = des;
        }

        public NetMessage Create()
        {
            //================================= 원본의 Diagram에 저장된 모든 도면 데이터 -> 가져옴
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm(false);
            SplashScreenManager.ShowForm(typeof (FrmProgressPnlLoading));
            SplashScreenManager.Default.SetWaitFormDescription("Copy diagrams...");
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User); // 미들에 보낼 메시지 ; 보내고 따로 응답메시지 없음
            Design dd;
            FileDiagramMem diagram = NetObjGetter.GetDiagramMem(_designDB, false, true, out dd);
            // A null diagram ends the copy early with a message that holds no queries.
            if (diagram == null)
            {
                SplashScreenManager.CloseForm();
                return nm;
            }

            //=================================  Diagram 리매핑 및 리네임 작업 (아이디 연관성을 깨주고 새로운 아이디를 부여)
            var pMap = new Dictionary<string, string> { { _designDB.ProjectId, _projectId } };
            // Example: with source project "P1" and target "P2" the map is {P1→P2}; the second map
            // is passed empty.
            diagram.ReplaceIds(pMap, new Dictionary<string, string>()); //프로젝트 아이디가 없는 페이지를 타고 들어갔기 때문에 디자인디비에 프로젝트 아이디가 없으므로 새로 넣어줘야 함
            // Read after the remap, so every later save is related to the id the diagram carries
            // once ReplaceIds has run.
            var newDgId = diagram.MetaData.Id;
            diagram.MetaData.ProjectId = _projectId;
            diagram.MetaData.Name = _designName;
            diagram.MetaData.Revision = _revision;
            diagram.MetaData.Description = _description;
            //================================== 리맵핑 완료 

            //=================================   디자인디비를 저장
            var dn = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, _appId);
            // The metadata goes into the Project collection under category "DesignDB" and is
            // related to the target project, while the documents below relate to the diagram id.
            NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Project, diagram.MetaData, "DesignDB", _projectId);
            //================================== 프로젝트 정보 업데이트
            var projectRead = NetObjGetter.FindDocument<ProjectDB>(dn, CollectionNames.Project, _projectId);
            // If the target project is not found, the design is still saved but is not added to
            // any project, and no error is raised.
            if (projectRead != null)
            {
                projectRead.AddDesign(diagram.MetaData.Id);
                NetObjAdder.AddUpdateContent(nm, dn, CollectionNames.Project, projectRead);
            }
            //================================= Circuit Sheet Entity 저장
            foreach (var o in diagram.EntityManagers)
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.EntityManager, o, "EntityManager", newDgId);
            //================================= Circuit Sheet Design 저장
            NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Project, diagram.Sheet, "CircuitSheet", newDgId);

            //================================= Circuit Sheet Drawing 저장 
            NetObjAdder.AddSaveSzDrawingDoc(nm, dn, CollectionNames.Drawing, diagram.PackedGeometry, newDgId, _appId);

            // Other modules stop after the drawing, with no reports and no tree node.
            if (_appId == Apps.CircuitDesigner.ToString())
            {
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Report, diagram.WireListMgr, ReportType.Wire.ToString(), newDgId);
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Report, diagram.ConnectorListMgr, ReportType.Connector.ToString(), newDgId);
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Report, diagram.OptionListMgr, ReportType.Option.ToString(), newDgId);
                NetObjAdder.AddSaveSzDoc(nm, dn, CollectionNames.Report, diagram.PartnumberListMgr, ReportType.Partnumber.ToString(), newDgId);
                NetObjAdder.AddSaveSzReportFigureDoc(nm, dn, CollectionNames.Report, diagram.SymbolListMgr, ReportType.Figure.ToString(), newDgId);
                //================================= ManufacturferTreeView에 대해 저장 
                bool isErr = false;
                // This branch only runs when _appId is CircuitDesigner, so dnv is built from the
                // same arguments as dn.
                var dnv = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CircuitDesigner.ToString());
                var cvt = NetObjGetter.FindDocument<CVTreeStructure>(dnv, CollectionNames.CVTreeStructure, "MfgTree", out isErr);
                if (isErr)
                {
                    // Clearing drops every query queued above, so a failed tree read yields an
                    // empty message rather than a partial copy.
                    nm.Clear();
                    SplashScreenManager.CloseForm();
                    return nm;
                }
                // The new node is a diagram-level entry under _projectId, named and coded after
                // the copied design.
                var cvtNewNode = new CVTreeNode(newDgId, _projectId, _designName, (int)LocationLevel.Diagram);
                cvtNewNode.Attrs.Add(CVTreeAttr.Rev.ToString(), _revision);
                cvtNewNode.Attrs.Add(CVTreeAttr.ItemCode.ToString(), _designDB.ItemCode);
                // The updater writes its queries into the same message, so the tree change travels
                // together with the copy.
                var updater = new CVTreeStructureUpdate(nm, cvt, cvtNewNode, "");
                updater.Add();
            }
            SplashScreenManager.CloseForm();

            return nm;
        }

        /// <summary>
        /// A copy has no undo message; callers get null.
        /// </summary>
        public NetMessage Reverse()
        {
            return null;
        }
    }
}
