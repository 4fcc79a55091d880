/*
 * Imports a DSI file into the open design in one pass, started from the constructor. The
 * constructor parses the file into a dsiPack, warns about each empty wire, segment or connector
 * set, and asks whether connectors become table or text symbols. It then runs Run behind a
 * progress splash. Run fills the wire, connector and part number lists and refreshes the MFG grid.
 * Next it creates node-and-segment components from each segment, then builds one connector model,
 * schematic child and figure per connector entity. Last it refreshes the length report and the MFG
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Gui;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors;
using CircuitDesignPresentor.Create.Text.MFG;

namespace CircuitDesignPresentor.Helper.MFG
{
    public class DSI_Import_CADvizorMFG
    {
        private ICircuitDesign _design;
        private IApp _app;

        /// <summary>
        /// All work happens here. With an empty name or a missing file the constructor returns
        /// after storing the design and app, so nothing is imported and no dialog appears.
        /// </summary>
        public DSI_Import_CADvizorMFG(ICircuitDesign design, IApp app, string fileName)
        {
            _design = design;
            _app = app;

            if (string.IsNullOrEmpty(fileName))
                return;
            if (System.IO.File.Exists(fileName) == false)
                return;

            dsiPack pack = DSI_Convert.getDSIdataPack(fileName);

            // These checks only show a message; none of them stops the import, so Run still
            // executes with whatever sets are empty.
            if (pack.wireList.Count == 0)
            {
                XtraMessageBox.Show("DSI 파일에서 회로정보를 찾을 수 없습니다.");
            }
            if (pack.segmentList.Count == 0)
            {
                XtraMessageBox.Show("DSI 파일에서 와이어 경로를 찾을 수 없습니다.");
            }
            if (pack.connDic.Count == 0)
            {
                XtraMessageBox.Show("DSI 파일에서 커넥터를 찾을 수 없습니다.");
            }

            bool isTableF = true;
            // Only an explicit Yes keeps table symbols; No or closing the box selects text
            // symbols.
            if (DialogResult.Yes != XtraMessageBox.Show("Create it as a table symbol?\r\nYes: Table   No: Text", "Select connector type", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                isTableF = false;
            }

            // A splash that is already open is closed first, so the progress form shown next is
            // the only one on screen.
            if (SplashScreenManager.Default != null)
                SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("DSI file import");
            Run(pack, isTableF);
            SplashScreenManager.CloseForm();
        }
        /// <summary>
        /// Works in three stages. List data comes first, then segment geometry, then connector
        /// figures. The list managers and grid are updated before any figure is created.
        /// </summary>
        private void Run(dsiPack dsiPack, bool isTableF = true)
        {
            List<MFGWireData> wireListData = new List<MFGWireData>();
            // The new lists are replaced at once, so the managers receive the pack's own wire and
            // part lists.
            wireListData = dsiPack.wireList;
            List<MFGConnectorData> connListData = new List<MFGConnectorData>();
            List<MFGPartNumberData> m_ListPartNumberData = new List<MFGPartNumberData>();
            m_ListPartNumberData = dsiPack.partList;

            // One connector row is added per entity under every key. Only Whpa entries carry a
            // vendor part number, copied from Manufacturer; other entries leave it unset.
            foreach (KeyValuePair<string, List<EntityPack>> item in dsiPack.connDic)
            {
                foreach (EntityPack pack in item.Value)
                {
                    MFGConnectorData newRow = new MFGConnectorData();
                    newRow.Name = pack.Name;

                    Whpa whpas = pack as Whpa;
                    if (whpas != null)
                    {
                        newRow.VendorPartNumber = whpas.Manufacturer;
                    }

                    connListData.Add(newRow);
                }
            }

            _design.CDocument.WireListMgr.Update(wireListData);
            _design.CDocument.ConnectorListMgr.Update(connListData);
            // The part number list is filled from the part list read above.
            _design.CDocument.PartnumberListMgr.Update(m_ListPartNumberData);
            // Refreshes the design and grid from the lists just updated.
            MFGHelper.UpdateMFGDesignAndGrid(_app, 1);

            // Each segment supplies its polyline, its two end points with their figures, its
            // length and start and end node ids. A null component from the creator means nothing
            // was made, and that segment is skipped.
            foreach (Dsi_Segment item in dsiPack.segmentList)
            {
                Pair<PointD, IFigure> fromNode = item.from;
                Pair<PointD, IFigure> toNode = item.to;
                SegmentFigure sgf = item.poly;
                bool isCreatedNode = true;
                bool isStretchF = false;
                double len = item.len;

                NodeWithSegmentCreator creator = new NodeWithSegmentCreator(_design, sgf, fromNode, toNode, false, isCreatedNode, isStretchF, len, true, item.StartNodeId, item.EndNodeId);
                var compo = creator.Operate();
                if (compo == null)
                {
                    continue;
                }
                CircuitComponentCreation act = new CircuitComponentCreation(_design, compo);
                act.Execute();
            }

            // The view is redrawn once after all segments, not after each one.
            _design.Presentor.View.RenderAll(true);

            /// Mfg Component
            var layer = AppHelper.GetLayer(_design, MfgLayerCategory.Base);

            // Second pass over the same connector dictionary. The key names the schematic
            // connector to attach to, and keys with no such connector are skipped.
            foreach (KeyValuePair<string, List<EntityPack>> item in dsiPack.connDic)
            {
                foreach (EntityPack pack in item.Value)
                {
                    string name = MfgLayerCategory.Connector.ToString();
                    EntityOperationInfo info = new EntityOperationInfo();
                    SchmConn schmHolder = CircuitDesignPackage.FindQueries.Schm(_design, item.Key);
                    if (schmHolder == null)
                        continue;
                    // Changes go to a copy. The update pair later holds the found entity and the
                    // modified copy.
                    SchmConn schm = new SchmConn(schmHolder);

                    Whpa model = new Whpa();
                    model.Name = pack.Name;
                    model.OptionExpression = "";
                    // The value -8000 is used for the model type, the schematic link type and the
                    // figure category, tying the three together.
                    model.Type = -8000;
                    info.CreateModels.Add(model);

                    // The link reuses the model's Id, and the figure's UniqueName is set to the
                    // same Id, so model, link and figure share one key.
                    SchmConn schmConn = new SchmConn() { Id = model.Id, Type = -8000 };
                    schmConn.ParentId = schm.Id;
                    info.CreateSchemCvties.Add(schmConn);

                    IFigure fig = null;
                    if (isTableF == true)
                    {
                        ConnectorTableFigureCreator figCreator = new ConnectorTableFigureCreator(_app, pack.Name);
                        // Table symbols are built on the Base layer index; text symbols are a
                        // single text figure wrapped in a CompoundFigure.
                        fig = figCreator.GetTableFigure((int)MfgLayerCategory.Base);
                        fig.SetBoundBoxes();
                        fig.UniqueName = model.Id;
                        fig.Category = -8000;
                    }
                    else
                    {
                        MFGTextCreator creator = new MFGTextCreator(_design, schmConn);
                        List<IFigure> list = new List<IFigure>();
                        list.Add(creator.Create(pack.Name, null));
                        fig = new CompoundFigure(list);
                        fig.SetBoundBoxes();
                        fig.UniqueName = model.Id;
                        fig.Category = -8000;
                    }

                    // Centers the new figure on the base layer figure named by the key. For
                    // example, a base center (100,50) and a figure center (40,20) give a move of
                    // (60,30). Without a match the figure keeps its created position.
                    IFigure baseFig = layer.FindFigure(item.Key);
                    if (baseFig != null)
                    {
                        fig.Move(new Vector2D(baseFig.FitBox.CenterX - fig.FitBox.CenterX, baseFig.FitBox.CenterY - fig.FitBox.CenterY));
                        fig.SetBoundBoxes();
                    }


                    // The new link becomes a child of the copied connector only after its figure
                    // is ready.
                    schm.AddChildId(schmConn.Id);
                    info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(schmHolder, schm));
                    info.CreateFigures.Add(new Pair<IFigure, string>(fig, name));
                    UpdateTreeAction act1 = new UpdateTreeAction(_design, true, false, false);
                    info.AddedObjectTreeNodeActions.Add(act1);

                    // Each connector entity is executed as its own creation carrying its model,
                    // schematic create and update, figure and tree refresh.
                    MfgComponentCreation act = new MfgComponentCreation(_design, info);
                    act.Execute();

                }
            }

            _design.Presentor.View.RenderAll(true);

            /// Logic Report Len
            MFGHelper.UpdateLogicReport_Len(_design);

            MFGHelper.UpdateMfgMapAndGrid(_design, (int)MfgLayerCategory.Base, true, false);

        }


    }
}
