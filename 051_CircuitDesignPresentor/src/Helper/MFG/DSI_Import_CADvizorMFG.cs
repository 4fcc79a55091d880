/*
 * Imports a DSI file into the current circuit design. The constructor reads the file into a pack,
 * warns when its wire, segment or connector collections are empty, asks whether connectors become
 * table or text figures, and then runs the import under a progress splash. Run pushes the wire,
 * connector and part lists into the document's list managers. It then builds nodes and segments
 * from the pack's segment list. Last, it adds one harness child entity and figure per connector
 * item on the BOM layer, placed over the matching schematic figure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.Visitor; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Helper;
using WiringSystem.Model;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Action;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using DevExpress.XtraEditors;
using CircuitDesignPresentor.Create.Text.MFG;

namespace CircuitDesignPresentor.Helper.MFG {
    /// <summary>
    /// The whole import happens during construction; the instance keeps only the design and app it
    /// was given.
    /// </summary>
    public class DSI_Import_CADvizorMFG {
        private ICircuitDesign _design;
        private IApp _app;
        public DSI_Import_CADvizorMFG(
            ICircuitDesign design,
            IApp app,
            string fileName) {
            _design = design;
            _app = app;

            // A null, empty or nonexistent path returns before any message or change, leaving only
            // the two fields set.
            if (string.IsNullOrEmpty(fileName)) return;
            if (!System.IO.File.Exists(fileName)) return;
            dsiPack dsiPack = DSI_Convert.getDSIdataPack(fileName);

            // Each of the three emptiness checks only warns and the import continues, so an empty
            // collection just yields no items in its later pass.
            if (dsiPack.wireList.Count == 0) {
                XtraMessageBox.Show("DSI 파일에서 회로정보를 찾을 수 없습니다.");
            }

            if (dsiPack.segmentList.Count == 0) {
                XtraMessageBox.Show("DSI 파일에서 와이어 경로를 찾을 수 없습니다.");
            }
            if (dsiPack.connDic.Count == 0) {
                XtraMessageBox.Show("DSI 파일에서 커넥터를 찾을 수 없습니다.");
            }
            bool isTableF = true;
            // Yes chooses table figures and No chooses text figures; the initial true is always
            // overwritten here.
            if (DialogResult.Yes ==
                XtraMessageBox.Show("Create it as a table symbol?\r\nYes: Table   No: Text", "Select connector type",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
                isTableF = true;
            }
            else {
                isTableF = false;
            }

            // Any splash form already open is closed first; the progress form is then shown for
            // the length of Run and closed after it.
            if (DevExpress.XtraSplashScreen.SplashScreenManager.Default != null) DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            DevExpress.XtraSplashScreen.SplashScreenManager.ShowForm(
                typeof(FrmProgressPnlLoading),
                true, true);
            DevExpress.XtraSplashScreen.SplashScreenManager.Default.SetWaitFormDescription("DSI file import");
            Run(dsiPack, isTableF);
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();

        }
        /// <summary>
        /// isTableF defaults to true, so a caller that omits it gets table figures.
        /// </summary>
        private void Run(dsiPack dsiPack, bool isTableF = true) {
            List<MFGWireData> wireList = new List<MFGWireData>();
            wireList = dsiPack.wireList;
            List<MFGConnectorData> connList = new List<MFGConnectorData>();
            List<MFGPartNumberData> partList = new List<MFGPartNumberData>();
            partList = dsiPack.partList;
            // Flattens the connector dictionary so that every item in every value list becomes one
            // connector row. The vendor part number is taken from the manufacturer only when the
            // item is a Whpa; other items keep the default.
            foreach (var item in dsiPack.connDic) {
                foreach (var item1 in item.Value) {
                    MFGConnectorData conn = new MFGConnectorData();
                    conn.Name = item1.Name;
                    Whpa mfg1 = item1 as Whpa;
                    if (mfg1 != null) {
                        conn.VendorPartNumber = mfg1.Manufacturer;
                    }
                    connList.Add(conn);
                }
            }
            // The three managers are updated before any figure is created, and the MFG design and
            // grid are then refreshed for the schematic layer.
            _design.CDocument.WireListMgr.Update(wireList);
            _design.CDocument.ConnectorListMgr.Update(connList);
            // The part-number manager receives the part list read from the file.
            _design.CDocument.PartnumberListMgr.Update(partList);

            MFGHelper.UpdateMFGDesignAndGrid(_app, (int)MfgLayerCategory.Schematic);

            // Each segment record carries its polyline, both end points paired with their figures,
            // its length and its start and end node ids. All of these go to the creator with pin
            // snapping on and fitting snapping off.
            foreach (var item in dsiPack.segmentList) {
                Pair<PointD, IFigure> p1 = item.from;
                Pair<PointD, IFigure> p2 = item.to;
                SegmentFigure newSegment = item.poly;
                bool isSnap2Pin = true;
                bool isSnap2Fitting = false;
                double currentLen = item.len;
                NodeWithSegmentCreator creatorNS = new NodeWithSegmentCreator(
                    _design,
                    newSegment,
                    p1,
                    p2,
                    false,
                    isSnap2Pin,
                    isSnap2Fitting,
                    currentLen,
                    true,
                    item.StartNodeId,
                    item.EndNodeId,
                    false);
                var node_SegmentOpInfo = creatorNS.Operate();
                // A null result from Operate means nothing was built for this segment, so it is
                // skipped without running a creation.
                if (null == node_SegmentOpInfo) continue;
                CircuitComponentCreation ccc = new CircuitComponentCreation(_design, node_SegmentOpInfo);
                ccc.Execute();
            }
            // The view is redrawn once after all segments rather than after each one.
            _design.Presentor.View.RenderAll(true);

            var mfgSchm = AppHelper.GetLayer(_design, MfgLayerCategory.Schematic);

            // For every item under each connector key, the schematic connector with that key must
            // exist or the item is skipped. One operation info per item collects its models,
            // connectivity, figure and tree update, and it is executed on its own.
            foreach (var item in dsiPack.connDic) {
                foreach (var item1 in item.Value) {
                    string layerName = MfgLayerCategory.BOM.ToString();
                    EntityOperationInfo sop = new EntityOperationInfo();
                    SchmConn schConn = FindQueries.Schm(_design, item.Key);
                    if (null == schConn) continue;
                    // The parent is copied so the update below can pair the old entity with a new
                    // one that carries the extra child id.
                    SchmConn schmConn_parent = new SchmConn(schConn);
                    Whpa mfg = new Whpa() {
                        Name = item1.Name,
                        OptionExpression = "",
                        Type = (int)CircuitDesignPackage.Types.Harness
                    };
                    sop.CreateModels.Add(mfg);
                    // The child shares the new Whpa's id and points back to the parent, so model,
                    // connectivity and figure are linked through one id.
                    SchmConn schmConn_child = new SchmConn() {
                        Id = mfg.Id,
                        Type = (int)CircuitDesignPackage.Types.Harness,
                    };
                    schmConn_child.ParentId = schmConn_parent.Id;
                    sop.CreateSchemCvties.Add(schmConn_child);
                    IFigure fig = null;
                    // Both branches tag the figure with the Whpa id as its unique name and the
                    // harness type as its category.
                    if (isTableF == true) {
                        ConnectorTableFigureCreator creator1 =
                            new ConnectorTableFigureCreator(_app, item1.Name, true);
                        fig = creator1.GetTableFigure(1);
                        fig.SetBoundBoxes();
                        fig.UniqueName = mfg.Id;
                        fig.Category = (int)CircuitDesignPackage.Types.Harness;

                    }
                    else {
                        MFGTextCreator textCreator = new MFGTextCreator(_design, schmConn_child, null);
                        fig = new CompoundFigure(new List<IFigure>() { textCreator.Create(item1.Name) });
                        fig.SetBoundBoxes();
                        fig.UniqueName = mfg.Id;
                        fig.Category = (int)CircuitDesignPackage.Types.Harness;
                    }

                    // When the schematic has a figure for this key, the new figure is moved so the
                    // two fit-box centres coincide. For example, a target centre of (100, 50) and
                    // a figure centre of (20, 10) give a move of (80, 40).
                    IFigure fig0 = mfgSchm.FindFigure(item.Key);
                    if (fig0 != null) {
                        fig.Move(new Vector2D(fig0.FitBox.CenterX - fig.FitBox.CenterX, fig0.FitBox.CenterY - fig.FitBox.CenterY));
                        fig.SetBoundBoxes();
                    }


                    schmConn_parent.AddChildId(schmConn_child.Id);
                    sop.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(schConn, schmConn_parent));
                    // The figure is added to the BOM layer, not the schematic one.
                    sop.CreateFigures.Add(new Pair<IFigure, string>(fig, layerName));
                    UpdateTreeAction nodeAction3 = new UpdateTreeAction(_design, true, false, false);
                    sop.AddedObjectTreeNodeActions.Add(nodeAction3);

                    MfgComponentCreation mcc = new MfgComponentCreation(_design, sop);
                    mcc.Execute();
                }

            }
            _design.Presentor.View.RenderAll(true);

            // After the last connector, the logic report is refreshed, then the MFG map and grid
            // for the schematic layer.
            MFGHelper.UpdateLogicReport_Len(_design, null);
            MFGHelper.UpdateMfgMapAndGrid(_design, (int)MfgLayerCategory.Schematic, true, false);


        }




    }
}
