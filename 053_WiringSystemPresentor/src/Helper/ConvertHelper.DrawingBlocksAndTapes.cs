/*
 * Turns the blocks, multilines and OLE frames read from a DXF drawing into harness model parts and
 * figures. getDwgModel must run first: it fills shared static maps keyed by each entity's handle
 * in uppercase hex. convertObjectModel then walks iFigureList, skips multiline segments, sends
 * each inserted block to a converter chosen by its block type, and passes every other figure to
 * convertFigure. Marking and cross tapes are placed on the node figure nearest the block's scaled
 * centre, while option tapes span the segments between node ids listed in a block attribute.
 * regConnChecker uses the same block map to report connector blocks missing from the part library.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using System.Collections;
using WiringSystem.Model;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Core;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WiringSystem.Model.PartAssignments;
// using Lemonade.Utility.Loading; (no file declares this namespace)
using WiringSystem.Model.Foundation;
using System.Drawing.Drawing2D;
using Lemonade.Mathmatics;
// using WiringSystem.Factory; (no file declares this namespace)
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using WiringSystem.Model.Parts;
// using Lemonade.Relation; (no file declares this namespace)
// using JsonSerializer = Lemonade.Core.JsonSerializer; (no file declares this type)
using DevExpress.Utils;
using System.IO;
// using Lemonade.Geometry; (no file declares this namespace)
// using WiringSystem.Model.PartAssignments.Action; (no file declares this namespace)
using System.Data;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Controller;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using RawPoint = WW.Math.IPoint;
using RawPointF = WW.Math.IPoint2D;
using RawLine = WW.Cad.Model.Entities.DxfLine;
using RawPolyline = WW.Cad.Model.Entities.DxfPolyline;
using DxfVertex = WW.Cad.Model.Entities.DxfVertex;
using DxfVertexFlags = WW.Cad.Model.Entities.DxfVertexFlags;
using DxfInsert = WW.Cad.Model.Entities.DxfInsert;
using WiringSystem.Presentor.Management;
// using Lemonade.CadSytemInterface.Interface; (no file declares this namespace)

namespace WiringSystem.Presentor.Helper
{
    public partial class ConvertHelper
    {
        #region CREATE CONNECTOR
        private static void convertObjectModel()
        {
            // The template's material list is replaced with an empty list before the loop, so
            // material added by the REVISION and template converters starts fresh on every
            // conversion run.
            TemplateAssignment templatePartAssign = m_Design.Document.PartAssignments.FindItem<TemplateAssignment>("TemplateFigure");
            templatePartAssign.MaterialList = new List<RevisionMaterial>();
            foreach (IFigure lFigure in iFigureList)
            {
                // The map keys are uppercase hex handles, so a figure matches only when its
                // UniqueName has that same form. Multilines with scale factor 7 are left out of
                // block and figure conversion entirely.
                if (segmentMLineList.ContainsKey(lFigure.UniqueName)) continue;
                if (blockModelMap.ContainsKey(lFigure.UniqueName))
                {
                    List<String> blkAtt = blockModelMap[lFigure.UniqueName];
                    String lay = getBlockEntity(blkAtt, "Layer");
                    String bName = getBlockEntity(blkAtt, "Name");
                    // Each block's attribute list begins with "Name|..." and "Layer|...", so the
                    // block type can be chosen from the layer, the name and the remaining
                    // attributes. A type with no case here is ignored, and the figure is not
                    // passed to convertFigure either.
                    String blockType = getBlockType(blkAtt, lay, bName);
                    switch (blockType)
                    {
                        case "TUBE":
                            convertTubeModel(blkAtt, bName);
                            break;
                        case "M_TAPE":
                            convertMTapeModel(blkAtt, bName, lFigure);
                            break;
                        case "OPT_TAPE":
                            convertOptTapeModel(blkAtt, bName, lFigure);
                            break;
                        case "CLIP":
                            convertClipModel(blkAtt, bName, lFigure);
                            break;
                        case "CIRCUIT":
                            createCircuitMap(blkAtt, lay);
                            break;
                        case "CONNECTOR":
                            createConnectorMap(blkAtt, bName,lFigure.UniqueName);
                            break;
                        case "CON_SUB":
                            createConSubMap(blkAtt, bName);
                            break;
                        case "CON_SUB2":
                            createUnAddConSubMap(blkAtt);
                            break;
                        case "JOINT":
                            createJointMap(blkAtt, lFigure.UniqueName);
                            break;
                        case "ETC":
                            convertETCModel(blkAtt, bName, lFigure);
                            break;
                        case "ETC_TEMPLATE":
                            convertETCTemplate(blkAtt);
                            break;
                        case "TITLE_TEMPLATE":
                            convertTitleTemplate(blkAtt);
                            break;
                        case "REVISION":
                            convertRevisions(blkAtt);
                            break;
                        case "FIGURE":
                            convertBlock(lFigure);
                            break;
                        case "S-OIL":
                            convertSOil(blkAtt, lFigure);
                            break;
                    }
                }
                else
                {
                    convertFigure(lFigure);
                }
            }
            // The insertion steps run after the loop because the connector, circuit and joint maps
            // they read are filled by the create...Map cases above.
            if (isGroupSave) saveGroupData();
            connInsertion();
            circuitInsertion();
            jointInsertion();
            ptnMaterialInsertion();
        }

        private static void getDwgModel(DxfEntityCollection dxfEntitys)
        {
            // Every map and list is replaced on each call, so entities from an earlier drawing
            // never remain in the lookups that convertObjectModel reads.
            blockModelMap = new Dictionary<String, List<String>>();
            blockPointMap = new Dictionary<String, PointD>();
            blockLengthMap = new Dictionary<String, List<String>>();
            segmentMLineList = new Dictionary<string, DxfMLine>();
            oleList = new List<DxfOle>();
            foreach (DxfEntity dxfEntity in dxfEntitys)
            {
                if (dxfEntity.EntityType.Equals("INSERT")) getInsertBlock(dxfEntity);
                if (dxfEntity.EntityType.Equals("MLINE"))
                {
                    DxfMLine mLine = dxfEntity as DxfMLine;
                    // The numeric handle is turned into uppercase hex without padding, for example
                    // 255 becomes "FF". Convert.ToInt32 throws when the handle does not fit in an
                    // Int32.
                    Int32 hd = Convert.ToInt32(dxfEntity.Handle);
                    String handle = String.Format("{0:X}", hd);
                    // Only multilines whose ScaleFactor equals 7 are recorded. Dictionary.Add
                    // throws if two of them produce the same handle key.
                    if (mLine.ScaleFactor == 7) segmentMLineList.Add(handle, mLine );
                }
                if (dxfEntity.EntityType.Equals("OLE2FRAME")) {
                    DxfOle ole = dxfEntity as DxfOle;
                    Type t = ole.GetType();
                    System.Drawing.Size pictureSize = new System.Drawing.Size(
                        (Int32)ole.HimetricWidth,
                        (Int32)ole.HimetricHeight);
                    oleList.Add(ole);
                }
            }
        }

        private static void getInsertBlock(DxfEntity entity)
        {
            DxfInsert insert = entity as DxfInsert;
            // The block name and the layer are uppercased, so later comparisons such as "LENGTH"
            // or "Layer|CONNECTOR" do not depend on the case used in the drawing. Attribute tags
            // and values keep their original case.
            String blkName = insert.Block.Name.ToUpper();
            String layerName = entity.Layer.ToString().ToUpper();
            Int32 hd = Convert.ToInt32(entity.Handle);
            String handle = String.Format("{0:X}", hd);
            List<string> attList = new List<String>();
            // The fixed order, Name at index 0 and Layer at index 1, is relied on by
            // regConnChecker, which reads blkAtt[0] and blkAtt[1] directly. Every attribute
            // follows as "Tag|Text".
            attList.Add("Name|" + blkName);
            attList.Add("Layer|" + layerName);
            foreach (DxfAttribute att in insert.Attributes)
            {
                attList.Add(att.TagString + "|" + att.Text);
            }
            // A LENGTH block goes into both maps, and the two maps hold the same list instance.
            if (blkName.Equals("LENGTH")) blockLengthMap.Add(handle, attList);
            blockModelMap.Add(handle, attList);
            //단위조정
            PointD pt = new Lemonade.Mathmatics.PointD(insert.InsertionPoint.X * dRat, insert.InsertionPoint.Y * dRat);
            // The insertion point is stored already multiplied by dRat, so blockPointMap holds
            // coordinates in the converted unit, not in drawing units.
            blockPointMap.Add(handle, pt);
        }

        private static bool regConnChecker()
        {
            bool isAllRegistered = true;
            List<String> unRegisteredList = new List<String>();
            foreach (List<String> blkAtt in blockModelMap.Values)
            {
                // Only blocks on the CONNECTOR layer are checked. The connector name is the block
                // name with its "Name|" prefix removed.
                if (!blkAtt[1].Equals("Layer|CONNECTOR")) continue;
                String connName = blkAtt[0].Replace("Name|", "");
                String noConnector = "";
                String noSymbol = "";
                bool isMissing = false;
                // A block counts as unregistered in two ways. Either no housing has that internal
                // number, or a housing exists but has no symbol id. The matching column gets the
                // "○" mark, and the other column stays empty.
                ConnectorHousing housing = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(ch => ch.InternalNumber.Equals(connName));
                if (housing == null)
                {
                    isMissing = true;
                    noConnector = "○";
                }
                else if (String.IsNullOrEmpty(housing.SymbolId))
                {
                    isMissing = true;
                    noSymbol = "○";
                }
                if (isMissing)
                {
                    isAllRegistered = false;
                    // The row is packed as "name|connector mark|symbol mark". A connector that
                    // appears in several blocks produces one row per block.
                    unRegisteredList.Add(connName + "|" + noConnector + "|" + noSymbol);
                }
            }
            // When every connector is registered, true is returned at once and no dialog is shown.
            if (isAllRegistered) return true;

            GridControlDialog dialog = new GridControlDialog() { Text = "fenviVo 라이브러리 미등록 커넥터" };
            // The predefined columns are cleared so the grid shows only the three columns added
            // below. Each field name later serves as a DataTable column name.
            dialog.gridView.Columns.Clear();
            String[] fieldNames = new String[] { "internalNumber", "regCon", "regSym" };
            String[] captions = new String[] { "InternalNumber", "커넥터 미등록", "심볼 미등록" };
            int columnCount = fieldNames.Length;
            DevExpress.XtraGrid.Columns.GridColumn[] columns = new DevExpress.XtraGrid.Columns.GridColumn[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                columns[i] = dialog.gridView.Columns.AddField(fieldNames[i]);
                columns[i].Caption = captions[i];
                columns[i].Visible = true;
                columns[i].AppearanceHeader.Options.UseTextOptions = true;
                columns[i].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
                columns[i].AppearanceHeader.TextOptions.Trimming = Trimming.None;
                columns[i].AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
                columns[i].BestFit();
            }
            DataTable table = new DataTable();
            // The table columns are copied from the grid's field names, so the row keys
            // "internalNumber", "regCon" and "regSym" always match a column bound to the grid.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in dialog.gridView.Columns)
            {
                table.Columns.Add(new DataColumn(column.FieldName));
            }
            foreach (String unRegistered in unRegisteredList)
            {
                String[] values = unRegistered.Split('|');
                DataRow row = table.NewRow();
                row["internalNumber"] = values[0];
                row["regCon"] = values[1];
                row["regSym"] = values[2];
                table.Rows.Add(row);
            }
            dialog.gridControl.DataSource = table;
            dialog.gridView.BestFitColumns();
            dialog.ShowDialog();
            // The result is true only when the user closes the dialog with OK. Any other way of
            // closing it returns false.
            return dialog.DialogResult == DialogResult.OK;
        }

        private static IFigure GetFigureInDesignByNodeId(IHarnessDesign design, String id)
        {
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            return layer.FindFigure(id);
        }

        private static IFigure GetFigureByUniqueName(IList<IFigure> figureList, String id)
        {
            foreach (IFigure figure in figureList)
            {
                // Returns the first figure in list order whose UniqueName matches exactly, or null
                // when none matches or the list is empty.
                if (figure.UniqueName == id) return figure;
            }
            return null;
        }

        private static IFigure GetFigureInDesignByNodePt(IHarnessDesign design, PointD pt, double tolerance, bool isExpand)
        {
            while (true)
            {
                // The search runs over the nodeLyr field. A figure matches when its FitBox centre
                // lies strictly inside a square of half-width tolerance around pt, and the first
                // match in layer order is returned.
                foreach (IFigure figure in nodeLyr.Figures)
                {
                    double centerX = figure.FitBox.CenterX;
                    double centerY = figure.FitBox.CenterY;
                    if (centerX < pt.X + tolerance && centerX > pt.X - tolerance
                        && centerY < pt.Y + tolerance && centerY > pt.Y - tolerance)
                    {
                        return figure;
                    }
                }
                if (!isExpand) return null;
                // When expanding, the tolerance grows by 1 per pass. Starting from 0.5, the passes
                // use 0.5, 1.5, …, 19.5, and at 20.5 the method gives up and returns null.
                tolerance++;
                if (tolerance > 20) return null;
            }
        }

        private static Node GetNodeModelByNodeId(IHarnessDesign design, String id)
        {
            return design.Document.Topologies.FindItem<Node>(id);
        }
        #endregion

        #region CONVERTER
        private static void convertMTapeModel(List<string> blkAtt, String bName, IFigure orgFigure)
        {
            // Two attributes are read here: TP_OPT becomes the assignment's option expression, and
            // TP_LINK is read into lnt.
            String opt = getBlockEntity(blkAtt, "TP_OPT");
            String lnt = getBlockEntity(blkAtt, "TP_LINK");
            String tCd = getMarkTapeCode(bName);
            //symbol 가져오기 1,2,3,4,5,6,13: 마킹테이프 7:cross tape
            String symbolName = tCd.Equals("CROSSTAPE") ? "CROSSTAPE" : "MARKING_B";
            HarnessDesignSymbolManager bsymbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals(symbolName));
            HarnessSymbol hSymbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(bsymbolmanager.SymbolId));
            // TypeNameHandling.Objects lets the deserializer build concrete figure types from the
            // type names stored in the symbol JSON, which an interface target like
            // IFigureContainer needs.
            IFigureContainer symbol = JsonConvert.DeserializeObject<IFigureContainer>(hSymbol.Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });
            //node point find around figure 3 point 
            PointD pt = new PointD(orgFigure.FitBox.CenterX * dRat, orgFigure.FitBox.CenterY * dRat);
            double tolerance = 0.5;
            IFigure nodeFigure = GetFigureInDesignByNodePt(m_Design, pt, tolerance, true);
            if (nodeFigure == null)
            {
                // When no node is near enough, nothing is created. The view zooms to the block and
                // the message reports its unscaled centre, rounded to two decimals.
                ZoomFigureCommand zoomFig = new ZoomFigureCommand(m_Design.Presentor.View, orgFigure, 5);
                zoomFig.Run();
                m_Design.Presentor.View.RenderAll(true);
                XtraMessageBox.Show(symbolName + "를 연결할 노드점을 찾지 못했습니다.\n 도면위치 : X=" + Math.Round(orgFigure.FitBox.CenterX, 2) + " Y=" + Math.Round(orgFigure.FitBox.CenterY, 2) + "\n AutoCAD 도면에서 확인 바랍니다.");
            }
            else
            {
                // The symbol's figures are flattened into leaves, and every text leaf is set to
                // the tape code.
                List<IFigure> figures = getFigure(symbol.DefaultFigures, tCd);
                //assignment
                PartAssignment assign;
                if (tCd.Equals("CROSSTAPE"))
                {
                    CrossTapeAssignment lAssign = CreateAssignment(tCd) as CrossTapeAssignment;
                    assign = lAssign;
                }
                else
                {
                    MarkingTapeAssignment lAssign = CreateAssignment(tCd) as MarkingTapeAssignment;
                    lAssign.MktapeMaterialCode = tCd;
                    assign = lAssign;
                    PointD symPnt = new Lemonade.Mathmatics.PointD(0, 0);
                    // Black, and any colour whose ARGB value is 0 (for example Color.Empty), is
                    // replaced by white. Any other colour is taken from tapeColorDic as it is.
                    System.Drawing.Color setColor = tapeColorDic[tCd].ToArgb() == System.Drawing.Color.Black.ToArgb() ? System.Drawing.Color.White : tapeColorDic[tCd].ToArgb() == 0 ? System.Drawing.Color.White : tapeColorDic[tCd];
                    foreach (IFigure figure in figures)
                    {
                        if (figure is TextFigure)
                        {
                            TextFigure sFigure = figure as TextFigure;
                            sFigure.FillColor = setColor;
                        }
                        figure.StrokeColor = setColor;

                    }
                }
                assign.Name = "";
                assign.OptionExpression.Content = opt;
                // The assignment id and the new figure's UniqueName both reuse the block figure's
                // name. The rotation step below relies on this to find the created figure and its
                // relation.
                assign.Id = orgFigure.UniqueName;
                CompoundFigure marFigure = new CompoundFigure(figures);
                marFigure.UniqueName = orgFigure.UniqueName;
                marFigure.Category = assign.Category;
                // figureCopy is the same object as marFigure, not a copy. The move shifts the
                // figure's centre onto pt, so a centre of (2,3) with pt at (10,5) moves by (8,2).
                CompoundFigure figureCopy = marFigure;
                double preX = figureCopy.FitBox.CenterX;
                double preY = figureCopy.FitBox.CenterY;
                figureCopy.Move(new Vector2D(pt.X - preX, pt.Y - preY));
                PartAdditionInfo partInfo = new PartAdditionInfo()
                {
                    OwnerId = nodeFigure.UniqueName,
                    AssignmentItem = assign,
                    AssignmentFigure = figureCopy
                };
                // The tape is only created when the matched node is a circle figure. The rotation
                // step runs only then, as it expects the figure to exist on the Others
                // layer.
                if (nodeFigure as ICircle != null)
                {
                    TapeCreation tapeCreation = new TapeCreation(m_Design, partInfo);
                    tapeCreation.Execute();
                }
                //rotate
                if (nodeFigure as ICircle != null && orgFigure.RotationAngle !=0)
                {
                    // The figure created by TapeCreation is found on the Others layer by the
                    // block's UniqueName. It rotates about its own centre by the block's angle.
                    IOneToOneRelation relation = m_Design.RelationContainer.OneToOneRelations[orgFigure.UniqueName];
                    ILayer bayer = AppHelper.GetLayer(m_Design, HarnessLayerType.Others);
                    IFigure bfigure = bayer.FindFigure(orgFigure.UniqueName);
                    double rotationAngle = orgFigure.RotationAngle;
                    PointD rotationCenter = new PointD(bfigure.FitBox.CenterX, bfigure.FitBox.CenterY);
                    IFigure optFigure = bfigure.RotateAt(rotationAngle, rotationCenter);
                    ActionManager manager = m_Design.ActionManager;
                    // The change is recorded through the action manager inside a transaction, so
                    // it goes into the undo history and is not just a direct edit of the figure.
                    using (Transaction.Create(m_Design.ActionManager))
                    {
                        manager.RecordAction(new ChangeGeometryAction(bfigure, optFigure));
                    }
                    ILayer layer = AppHelper.GetLayer(m_Design, HarnessLayerType.Annotation);
                    // Every annotation text linked to the tape rotates about the tape's centre,
                    // not its own, so the labels keep their position relative to the tape. Each
                    // one is recorded in a separate transaction.
                    foreach (String annoId in relation.AnnotationTextIds)
                    {
                        IFigure annoFigure = layer.FindFigure(annoId);
                        IFigure annoAtomoFigure = annoFigure.RotateAt(rotationAngle, rotationCenter);
                        using (Transaction.Create(m_Design.ActionManager))
                        {
                            manager.RecordAction(new ChangeGeometryAction(annoFigure, annoAtomoFigure));
                        }
                    }
                    m_Design.Presentor.View.RenderAll(true);
                }
            }
        }
        private static String getMarkTapeCode(String m_Name)
        {
            String tName = "";
            switch (m_Name)
            {
                // Only these eight block names have a code. Every other name, including a null
                // one, returns an empty string.
                case "EZ_TAPE1": tName = "B"; break;
                case "EZ_TAPE13": tName = "W"; break;
                case "EZ_TAPE2": tName = "L"; break;
                case "EZ_TAPE3": tName = "R"; break;
                case "EZ_TAPE4": tName = "Y"; break;
                case "EZ_TAPE5": tName = "G"; break;
                case "EZ_TAPE6": tName = "P"; break;
                case "EZ_TAPE_CT": tName = "CROSSTAPE"; break;
            }
            return tName;
        }
        private static PartAssignment CreateAssignment(String type)
        {
            PartAssignment assign;
            // Any code other than "CROSSTAPE", including the empty string, produces a
            // MarkingTapeAssignment.
            if (!type.Equals("CROSSTAPE")) assign = new MarkingTapeAssignment();
            else assign = new CrossTapeAssignment();
            return assign;
        }
        private static List<IFigure> getFigure(IEnumerable<IFigure>figures, String mCode)
        {
            List<IFigure> figureList = new List<IFigure>();
            foreach (IFigure figure in figures)
            {
                // Compound figures are opened recursively and dropped, so only leaf figures are
                // returned. The leaves are the deserialized objects themselves, changed in place.
                CompoundFigure cFigure = figure as CompoundFigure;
                if (cFigure != null)
                {
                    figureList.AddRange(getFigure(cFigure.Figures, mCode));
                }
                else
                {
                    if (figure is TextFigure)
                    {
                        TextFigure mFigure = figure as TextFigure;
                        mFigure.Text = mCode;
                    }
                    figureList.Add(figure);
                }
            }
            return figureList;
        }
        private static void convertOptTapeModel(List<string> blkAtt, String bName, IFigure figure)
        {
            String opt = getBlockEntity(blkAtt, "ETC_OPT");
            String lnt = getBlockEntity(blkAtt, "E_LNK_NO");
            String itr_itm = getBlockEntity(blkAtt, "ETC_ID");
            String qty = getBlockEntity(blkAtt, "ETC_QTY");
            List<IFigure> refFigure = new List<IFigure>();
            String[] ltNumber = lnt.Split('/');
            // The '/'-separated ids are consumed in pairs of existing nodes, and empty entries are
            // skipped. "N1/N2/N3/N4" gives pairs (N1,N2) and (N3,N4). With "A/X/B/C", where X is
            // missing, i steps back, X is then tried as a first node and skipped, and the pair
            // becomes (B,C). A found node left with no following entry is dropped.
            for (int i = 0; i < ltNumber.Count(); i++)
            {
                if (String.IsNullOrEmpty(ltNumber[i])) continue;
                Node node1 = m_Design.Document.Topologies.FindItem<Node>(ltNumber[i]);
                if (node1 != null)
                {
                    i = i + 1;
                    if (i == ltNumber.Count()) break;
                    Node node2 = m_Design.Document.Topologies.FindItem<Node>(ltNumber[i]);
                    if (node2 == null)
                    {
                        i = i - 1;
                        continue;
                    }
                    else
                    {
                        Dictionary<String, Node> nNode = new Dictionary<string, Node>();
                        // The containment checks stop Add from throwing when the same id appears
                        // twice in a row.
                        if(!nNode.ContainsKey(node1.Id)) nNode.Add(node1.Id, node1);
                        if(!nNode.ContainsKey(node2.Id))    nNode.Add(node2.Id,node2);
                        Dictionary<String, IFigure> figures = FindHelper.GetNearSegmentFigureMapByNodeModelMap(m_Design, nNode);
                        foreach (KeyValuePair<String, IFigure> vPair in figures)
                        {
                            // Segment figures from every pair are appended without removing
                            // duplicates, so a segment shared by two pairs is referenced twice.
                            refFigure.Add(vPair.Value);
                        }
                    }
                }
            }


            WiringSystem.Presentor.Controller.CompositeAction.PartOnMultiSegmentInfo partInfo = new WiringSystem.Presentor.Controller.CompositeAction.PartOnMultiSegmentInfo();
            partInfo.PartAssignment = new OptionTapeAssignment();
            partInfo.SegmentAttacherChecker = new OptionTapeAttacher(refFigure);
            MultiSegmentLocationAssignment assign = partInfo.PartAssignment as MultiSegmentLocationAssignment;
            assign.PartType = 0x3FF;
            assign.PartNumber = itr_itm;
            assign.OptionExpression.Content = opt;
            assign.Qty = String.IsNullOrEmpty(qty) ? 0: Convert.ToDouble(qty);
            foreach (IFigure rFigure in refFigure)
            {
                assign.ReferenceSegments.Add(rFigure.UniqueName);
            }
            
            // pnt is a shared static field and must be reset before GetOptionTapeFigure runs. If
            // no label text is found it stays at the origin, and that origin is what gets passed
            // to the command.
            pnt = new PointD();
            List<IFigure> cFigures = GetOptionTapeFigure(figure);
            // The figure is scaled about the origin, so both its size and its position are
            // multiplied by dRat. pnt has already been scaled inside GetOptionTapeFigure.
            IFigure optFigure = new CompoundFigure(cFigures).ScaleAt(dRat, new PointD(0,0));//단위 inch에서 CM으로 조정 
            PartAdditionOnMultiSegment partAdditionOnMultiSegmentCommand = new PartAdditionOnMultiSegment(
                        m_Design, assign, optFigure.Copy(), pnt);
            partAdditionOnMultiSegmentCommand.Execute();
            
        }
        private static List<IFigure> GetOptionTapeFigure(IFigure figure)
        {
            List<IFigure> iFigureList = new List<IFigure>();
            // The figure must be a CompoundFigure. Any other type makes the cast throw
            // InvalidCastException.
            foreach (IFigure bFigure in ((CompoundFigure)(figure)).Figures)
            {
                if (bFigure is TextFigure)
                {
                    TextFigure text = bFigure as TextFigure;//타입비교
                    // Text figures are left out of the result. The text matching this label sets
                    // pnt to its scaled FitBox corner, and when several match, the last one found
                    // wins.
                    if (text.Text == "옵션테이프") pnt = new PointD(text.FitBox.X * dRat, text.FitBox.Y * dRat);
                    continue;
                }
                CompoundFigure compoundFigure = bFigure as CompoundFigure;
                if (compoundFigure != null)
                {
                    List<IFigure> cFigureList = GetOptionTapeFigure(bFigure);
                    iFigureList.AddRange(cFigureList);
                }
                else
                {
                    // The stroke colour is set on the source figure before it is copied. The
                    // source figure is therefore changed as well, and the returned copies are all
                    // blue.
                    bFigure.StrokeColor = System.Drawing.Color.Blue;
                    iFigureList.Add(bFigure.Copy());
                }
            }
            return iFigureList;
        }
        #endregion CONVERTER
    }
}
