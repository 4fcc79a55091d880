/*
 * Builds the figures, schematic entries and undoable actions that draw a connector as a table of
 * cavity rows on the MFG layer. Most creation methods do not change the design themselves: they
 * append actions to a caller's list, or fill an EntityOperationInfo, and the caller decides when
 * to run them. A table row is the pair returned by CreateCavityRow: a cavity-number text and a
 * compound of cell rectangles whose widths and tags come from CavitySpecCols. Where rows become
 * entities, each pair gets two SchmConn entries that point at each other through MatchIds and at
 * the connector through ParentId and ChildIds. A figure is tied to its entry by taking the entry's
 * Id as UniqueName and its Type as Category, so layer.FindFigure(id) can find it later.
 * InsertMultibindedCavityInfoRow first gets an insertion point and a list of figures to shift from
 * InsertCavityRowInfo, then creates the row, moves those figures down one row and lowers the
 * connector rectangle's bottom edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using CadView = ZenbeNex.View;
using Lemonade;
using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
// using Lemonade.Pattern; (no file declares this namespace)
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using LTool = ZenbeNex.Tool;
using Lctrl = ZenbeNex.Controller;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Misc;

using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraLayout.Util;
using AccessConfigService;
using DevExpress.XtraEditors.Filtering;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Stateless helpers whose only shared value is CavityInfoRowHeight; rows are laid out downward
    /// by subtracting the row height from y.
    /// </summary>
    public static class CreationHelper
    {
        /// <summary>
        /// design의 프로젝트 구성설정을 검색하여 커넥터 그림을 만든다. 콜아웃 기점체계를 고려하지 않고 배치한다.
        /// </summary>
        public static IFigure CreateConnectorFigure(ICircuitDesign design, ConnectorManager cm)
        {
            // Returns null without building anything when the design has no project, the project
            // has no setting, or no ConnectorManager is given.
            if (design.Project == null || design.Project.Setting == null
                || cm == null) return null;

            ProjectSetting prjSetting = design.Project.Setting;
            // Stroke color and line style are both looked up in the project setting under the
            // CUSTOM system variable name.
            Color plineColor = FindSettings.LineColor(prjSetting, SystemVariables.CUSTOM.ToString());
            PenDecoration pendecoration = 
                FindSettings.LineStyle(prjSetting, SystemVariables.CUSTOM.ToString());
            // The stored line pattern is cast to short before SettingUtility maps it to a GDI+
            // DashStyle.
            System.Drawing.Drawing2D.DashStyle dashStyle = SettingUtility.GetDashStyle((short)pendecoration.LinePattern);
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.MFG);

            // Table width is the sum of the seven column widths from CavitySpecCols; at the
            // default 4.5 row height that is 4.5 × 16.95 = 76.275.
            double rowHeight = CavityInfoRowHeight;
            List<Pair<double, string>> csps = CavitySpecCols(rowHeight);
            double colw = csps.Sum(p => p.FirstItem);

            // Counts one table row per item in each cavity's list and one row for a cavity whose
            // list is empty, so every cavity shows at least once; lists of 0, 2 and 3 items give
            // rows = 1 + 2 + 3 = 6.
            int rows = 0;
            foreach (var key in cm.Cavities.Keys)
            {
                if (!cm.Cavities.ContainsKey(key)) continue;
                int rr = cm.Cavities[key].Count;
                if (rr == 0) rows++;
                else rows += rr;
            }

            // The rectangle is built around the origin and placement is left to the caller; with 6
            // rows at height 4.5 it spans x from -0.45 to 76.725 and y from -31.95 to 0.45.
            IFigure connF = CreateConnectorByRow(0, 0, rowHeight, colw, rows);

            connF.StrokeColor = plineColor;
            connF.StrokeThickness = pendecoration.LineThickness;
            connF.StrokeDashStyle = dashStyle;
            connF.UniqueName = connF.UniqueName;
            connF.Tag = "TableExpression";
            return connF;
        }

        /// <summary>
        /// Queues the actions that add a connector's model, its schematic entry, its rectangle
        /// figure, and its name and option texts. It returns false and queues nothing when connF is
        /// null, and true otherwise.
        /// </summary>
        public static bool CreateSimpleConnector(
            List<AbstractAction> actions,
            ICircuitDesign design,
            Whpa connM, IFigure connF, SchmConn connS, Vector2D mv,
            SchmConn parentS = null)
        {
            if (connF == default) return false;

            // The model Id becomes both the figure's UniqueName and the schematic entry's Id,
            // which is how the connector's figure is found by id later.
            string idsym = connM.Id;

            connF.UniqueName = idsym;
            connF.Category = connM.Type;
            connS.Id = idsym;
            connS.Type = connM.Type;

            EntityOperationInfo eoi = new EntityOperationInfo();

            string layerName = MfgLayerCategory.MFG.ToString();
            ILayer layer = AppHelper.GetLayer(design, layerName);
            Lctrl.ISelectionService selection = design.Presentor.SelectionService;

            SchmConn newp = default;
            // With a parent, a SchmConn built from parentS receives the child id, and the
            // UpdateEntityAction queued below replaces parentS with it. connS then points at that
            // new entry's Id, and parentS itself is not edited here.
            if (parentS != null)
            {
                newp = new SchmConn(parentS);
                newp.AddChildId(connS);

                connS.ParentId = newp.Id;
            }

            // The move runs when either component is non-zero, so a zero offset is skipped.
            if (mv.X != 0 || mv.Y != 0)
            {
                connF.Move(mv);
                connF.SetBoundBoxes();
            }

            // The queue order is model, schematic entry and figure first, then the parent update,
            // then the text actions, and the tree refresh last.
            actions.Add(new CreateModelAction(design, connM, AccessConfiguration.ActiveModule));
            actions.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, connS));
            actions.Add(new CreateFigureOnLayerAction(connF, layer, selection));

            if(newp != default)
                actions.Add(new UpdateEntityAction(
                    design.CDocument.SchematicConnMgr, parentS, newp));


            // A null or empty Name is passed on as an empty string.
            string name = !string.IsNullOrEmpty(connM.Name) ? connM.Name : "";

            // FitBox is read after the optional move and SetBoundBoxes, so the texts are placed
            // against the moved rectangle.
            MFGTextCreator creator = new MFGTextCreator(design, connS, connF.FitBox, "Name");
            actions.AddRange(creator.CreateActions(name));

            if(!string.IsNullOrEmpty(connM.OptionExpression))
            {
                string opexp = connM.OptionExpression;

                // The same creator is reused with its attribute switched from Name to Option, so
                // the second batch of text actions targets the Option attribute of the same entry
                // and box.
                creator._attr = "Option";
                actions.AddRange(creator.CreateActions(opexp));
            }

            // The tree refresh is queued after all other actions, with flags true, false, false.
            var utr = new UpdateTreeAction(design, true, false, false);            
            actions.Add(utr);

            return true;
        }


        /// <summary>
        /// Returns the offset that centers rectangle cr horizontally on ur and puts cr's top 5.5
        /// below ur's bottom. For example, ur.CenterX 50, cr.CenterX 30, ur.Bottom 10 and cr.Top 40
        /// give (20, 10 - 40 - 5.5) = (20, -35.5).
        /// </summary>
        static Vector2D MoveVector(
            IRectangle2D ur,
            IRectangle2D cr)
        {
            // under rectangle, column rectangle
            double yMargin = 5.5; 

            // x는 중앙정렬, y는 수직정렬, 여백을 5.5mm
            Vector2D mv = new Vector2D(
                ur.CenterX - cr.CenterX, ur.Bottom - cr.Top - yMargin);
            return mv;
        }

        /// <summary>
        /// Defines the column order, widths and tags shared by cavity rows, the header row and the
        /// table width. Widths are multiples of rowHeight, so at 4.5 they are 6.75, 11.475, 14.625,
        /// 7.425, 6.75, 22.5 and 6.75. The string of each pair becomes the Tag of the matching cell
        /// rectangle.
        /// </summary>
        public static List<Pair<double, string>> CavitySpecCols(double rowHeight)
        {
            List<Pair<double, string>> pairs = new List<Pair<double, string>>();
            pairs.Add(new Pair<double, string>(rowHeight * 1.5, "cit_cavity_num"));
            pairs.Add(new Pair<double, string>(rowHeight * 2.55, "cit_wire_name"));
            pairs.Add(new Pair<double, string>(rowHeight * 3.25, "cit_wire_mat"));
            pairs.Add(new Pair<double, string>(rowHeight * 1.65, "cit_wire_csa"));
            pairs.Add(new Pair<double, string>(rowHeight * 1.5, "cit_wire_color"));
            pairs.Add(new Pair<double, string>(rowHeight * 5, "cit_optexp"));
            pairs.Add(new Pair<double, string>(rowHeight * 1.5, "cit_wire_adj_len"));

            return pairs;
        }
        /// <summary>
        /// Picks a near-square rows-by-columns grid for numCavities items, with rows never larger
        /// than cols and rows × cols at least numCavities. Up to 3 items, zero included, gives one
        /// row of numCavities. Otherwise cols starts at the integer square root and rows is the
        /// rounded-up quotient, and the two are swapped if rows is larger. So 10 gives cols 3 and
        /// rows 4, returned as (3, 4); 5 gives (2, 3); 16 gives (4, 4).
        /// </summary>
        public static Pair<int, int> GetCavityInfoTableMatrix(int numCavities)
        {
            if (numCavities <= 3) return new Pair<int, int>(1, numCavities);

            int cols = (int)Math.Sqrt(numCavities);
            if (cols == 0) cols = 1;
            if (cols > numCavities) cols = numCavities;
            int divResult = numCavities / cols;
            int remain = numCavities % cols;
            int rows = (remain > 0) ? divResult + 1 : divResult;
            if (rows == 0) rows = 1;
            if (rows > cols) UsefulUtil.Swap(ref rows, ref cols);
            return new Pair<int, int>(rows, cols);
        }

        /// <summary>
        /// Returns the outer rectangle for a rows × cols grid of cells of the given size, with a
        /// gap of a tenth of oneRowHeight before, between and after the cells. The top-left corner
        /// is (x, y) and the grid grows right and down. With 2 rows, 3 cols, 10 × 5 cells and
        /// oneRowHeight 4.5, the gap is 0.45, x2 = x + 30 + 1.8 and y1 = y - (10 + 1.35).
        /// </summary>
        public static IFigure CreateConnectorF(
            double x, double y,
            int rows, int cols,
            double cvtyInfoTblWidth, double cvtyInfoTblHeight,
            double oneRowHeight)
        {
            //내부 선은 0.1mm로 한다. 
            double internalLineGap = oneRowHeight * 0.1;
            double x1 = x;
            double x2 = x + (cvtyInfoTblWidth * cols + internalLineGap * (cols + 1));
            double y1 = y - (cvtyInfoTblHeight * rows + internalLineGap * (rows + 1));
            double y2 = y;

            RectangleFigure connF = new RectangleFigure(x1, y1, x2, y2);

            return connF;
        }

        /// <summary>
        /// Returns the connector's outer rectangle for a single-column table holding rows cavity
        /// rows plus one more row, padded on every side by a tenth of rowHeight. The extra row
        /// matches the header that the EntityOperationInfo overload of CreateCavitySpecTable draws
        /// between y and y - rowHeight before the cavity rows begin.
        /// </summary>
        public static IFigure CreateConnectorByRow(
            double x, double y,
            double rowHeight, double colWidth,
            int rows)
        {
            // 바깥 다각형의 선들은 0.1로 한다.
            double internalLineGap = rowHeight * 0.1;
            double x1 = x - internalLineGap;
            double x2 = x + colWidth + internalLineGap;
            double y1 = y - ((rows + 1) * rowHeight + internalLineGap);
            double y2 = y + internalLineGap;

            RectangleFigure connF = new RectangleFigure(x1, y1, x2, y2);

            return connF;
        }
        /// <summary>
        /// Adds table rows for new cavity numbers to an existing connector and grows its rectangle
        /// to match, queuing every change in aas. uptConnF receives the enlarged rectangle copy. It
        /// stays null on any early return or when the connector figure is not a RectangleFigure.
        /// </summary>
        public static void UpdateCavityInfoRows(
            IEditModel em, List<AbstractAction> aas,
            string connectorId, Color cavityColor,
            bool selConnector,
            out IFigure uptConnF)
        {
            uptConnF = default;

            ICircuitDesign design = em.Design;
            string libraryId = em.LibraryId;

            List<TextFigure> cavityFs = EditHelper.GetCavityFs(design, connectorId);
            if (cavityFs.Count == 0) return;

            var rowHeight = CavityInfoRowHeight;
            // Only an edit model of Type -8000 supplies its own cavity count; any other type
            // passes 1 to UpdateCavityNumbers.
            int numOfCavities = 1; // 추가되는 단품은 번호만 바뀐다.
            if (em.Type == -8000)
                numOfCavities = em.NumOfCavities;

            List<WireInputData> wis = EditHelper.GetWireInputDatum(design, connectorId);
            // The returned list holds the cavity numbers to add, one table row each; an empty list
            // adds no rows, and the rectangle's Y1 is then lowered by zero.
            List<string> cvs = EditHelper.UpdateCavityNumbers(wis, cavityFs, numOfCavities);


            // The new rows start directly below the rows whose cavity number matches the one held
            // by the last wire input entry.
            string lcn = wis[wis.Count - 1].CavityNum;


            // Returns early when no cavity text carries that number.
            var ci = InsertCavityRowInfo(design, cavityFs, lcn, rowHeight);
            if (ci == default) return;

            // Returns early when the first entry of either factory dictionary is null. The new
            // rows are attached to the first NewSchms entry, whose ChildIds are changed directly
            // rather than through an action.
            SchmConn cpSchm = em.SchmFac.OrgSchms.Values.First();
            if (cpSchm == default) return;
            SchmConn npSchm = em.SchmFac.NewSchms.Values.First();
            if (npSchm == default) return;

            double ipx = ci.InsertX;
            double ipy = ci.InsertY;

            List<Pair<double, string>> spCols = CavitySpecCols(rowHeight);
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.MFG.ToString());
            Lctrl.ISelectionService selection = design.Presentor.SelectionService;
            // Each number gets a row one rowHeight below the previous one, starting at the
            // insertion point. Two numbers inserted at y -13.5 with height 4.5 occupy -18 to -13.5
            // and -22.5 to -18.
            foreach (string cv in cvs)
            {
                var fPair = CreateCavityRow(design,
                    cv, ipx, ipy, rowHeight,
                    spCols, cavityColor);

                // Every row is two entries, one for the number text and one for the cell compound.
                // Both are parented to npSchm and point at each other through MatchIds under the
                // keys cit_cavity_num and cit_row.
                SchmConn cavp = new SchmConn() { Type = -9999 };
                cavp.ParentId = npSchm.Id;
                SchmConn rowp = new SchmConn() { Type = -9998 };
                rowp.ParentId = npSchm.Id;

                IFigure f1 = fPair.FirstItem;
                IFigure f2 = fPair.SecondItem;

                f1.UniqueName = cavp.Id;
                f1.Category = cavp.Type;
                f2.UniqueName = rowp.Id;
                f2.Category = rowp.Type;

                rowp.MatchIds.Add(cavp.Id, "cit_cavity_num");
                cavp.MatchIds.Add(rowp.Id, "cit_row");

                npSchm.ChildIds.Add(cavp.Id, "cit_cavity_num");
                npSchm.ChildIds.Add(rowp.Id, "cit_row");

                aas.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, cavp));
                aas.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, rowp));

                aas.Add(new CreateFigureOnLayerAction(f1, layer, selection));
                aas.Add(new CreateFigureOnLayerAction(f2, layer, selection));

                ipy -= rowHeight;
            }

            // 커넥터 그림, 연결정보 갱신
            var connF = layer.FindFigure(connectorId);
            var controller = AppHelper.Controller(design, connectorId);
            IFigure ef = connF;
            // Only a rectangle connector is resized. A copy has its Y1 lowered by rowHeight for
            // each added row (2 rows × 4.5 = 9), and a ChangeFigureAction swaps the old figure for
            // the copy.
            if (ef is RectangleFigure r2)
            {
                IFigure newF = ef.Copy();
                RectangleFigure nr2 = newF as RectangleFigure;

                nr2.Y1 = nr2.Y1 - rowHeight * cvs.Count;

                // When selConnector is set, the change also carries a ControllerMaintainAction
                // built from the selection service, the connector's controller and both figures;
                // otherwise the plain change is queued.
                if (selConnector)
                {
                    aas.Add(new ChangeFigureAction(ef, newF, layer, selection)
                    { ControllerMaintainAction = new ControllerMaintainAction(
                    selection, controller, ef, newF) });

                }
                else
                {
                    aas.Add(new ChangeFigureAction(ef, newF, layer, selection));
                }

                uptConnF = newF;
            }
        }

        /// <summary>
        /// Adds one row for cavityNumber under the existing rows with that number, shifts
        /// everything below it down one row and lowers the connector rectangle's bottom by one row,
        /// all as actions queued in aas. Nothing is queued when the connector's schematic entry,
        /// its cavity texts or a row matching cavityNumber cannot be found.
        /// </summary>
        public static void InsertMultibindedCavityInfoRow(
            ICircuitDesign design, List<AbstractAction> aas,
            string connectorId,
            string cavityNumber, 
            double rowHeight, 
            Color cavityColor)
        {
            SchmConn connP = FindQueries.Schm(design, connectorId);
            if (connP == default) return;

            List<TextFigure> cavityFs = EditHelper.GetCavityFs(design, connectorId);
            if (cavityFs.Count == 0) return;

            InsertCavityInfo ci = InsertCavityRowInfo(design, cavityFs, cavityNumber, rowHeight);
            if (ci == default) return;

            double ipx = ci.InsertX;
            double ipy = ci.InsertY;

            List<Pair<double, string>> spCols = CavitySpecCols(rowHeight);
            // The new row's entries are attached to a SchmConn built from connP, and the
            // UpdateEntityAction queued first replaces connP with it in SchematicConnMgr.
            SchmConn newp = new SchmConn(connP);
            Pair<IFigure, IFigure> fPair = CreateCavityRow(design,
                    cavityNumber, ipx, ipy, rowHeight,
                    spCols, cavityColor);


            SchmConn cavp = new SchmConn() { Type = -9999 };
            cavp.ParentId = newp.Id;
            SchmConn rowp = new SchmConn() { Type = -9998 };
            rowp.ParentId = newp.Id;

            IFigure f1 = fPair.FirstItem;
            IFigure f2 = fPair.SecondItem;

            f1.UniqueName = cavp.Id;
            f1.Category = cavp.Type;
            f2.UniqueName = rowp.Id;
            f2.Category = rowp.Type;

            rowp.MatchIds.Add(cavp.Id, "cit_cavity_num");
            cavp.MatchIds.Add(rowp.Id, "cit_row");

            newp.ChildIds.Add(cavp.Id, "cit_cavity_num");
            newp.ChildIds.Add(rowp.Id, "cit_row");

            ILayer layer = AppHelper.GetLayer(
                design, MfgLayerCategory.MFG);
            Lctrl.ISelectionService selection = 
                design.Presentor.SelectionService;

            aas.Add(new UpdateEntityAction(
                design.CDocument.SchematicConnMgr, connP, newp));
            aas.Add(new CreateEntityAction(
                design.CDocument.SchematicConnMgr, cavp));
            aas.Add(new CreateEntityAction(
                design.CDocument.SchematicConnMgr, rowp));

            aas.Add(new CreateFigureOnLayerAction(f1, layer, selection));
            aas.Add(new CreateFigureOnLayerAction(f2, layer, selection));

            // The figures collected by InsertCavityRowInfo are the rows lying under the new row's
            // space, with their texts and child figures. Each of them moves down by rowHeight to
            // make room.
            foreach(IFigure fv in ci.Moves)
            {
                aas.Add(new MoveAction(fv, new Vector2D(0, -rowHeight)));
            }

            // 커넥터 그림, 연결정보 갱신
            var connF = layer.FindFigure(connectorId);
            var controller = AppHelper.Controller(design, connectorId);
            IFigure ef = connF;
            // The rectangle copy grows by exactly one row and its bound boxes are recomputed
            // before the change is queued with a ControllerMaintainAction.
            if (ef is RectangleFigure r2)
            {
                IFigure newF = ef.Copy();
                RectangleFigure nr2 = newF as RectangleFigure;

                nr2.Y1 = nr2.Y1 - rowHeight;
                newF.SetBoundBoxes();

                aas.Add(new ChangeFigureAction(ef, newF, layer, selection)
                { ControllerMaintainAction = new ControllerMaintainAction(
                    selection, controller, ef, newF) });
            }
        }
        /// <summary>
        /// Finds where a row for cavityNumber goes and which figures must move to make room. It
        /// returns null when no text equals cavityNumber. Otherwise InsertX and InsertY are the
        /// smallest X1 and Y1 over the first child rectangle of every row matched to those texts.
        /// For rows built by CreateCavityRow, Y1 is the lower edge, so this point is the
        /// bottom-left of the lowest matching row and becomes the new row's top.
        /// </summary>
        public static InsertCavityInfo InsertCavityRowInfo(
            ICircuitDesign design, 
            List<TextFigure> cavityTxts, 
            string cavityNumber, double rowHeight)
        {
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.MFG);
            InsertCavityInfo info = new InsertCavityInfo();
            List<string> cavityIds = new List<string>
                (cavityTxts.Where(t => t.Text.Equals(cavityNumber))
                .Select(tr => tr.UniqueName));
            if (cavityIds.Count == 0) return null;

            // 최초 커넥터가 컬럼자리 위치를 찾는다.
            double insertX = double.MaxValue;
            double insertY = double.MaxValue;
            foreach (string cavityId in cavityIds)
            {
                SchmConn schmTxt = FindQueries.Schm(design, cavityId);
                foreach (string rowId in schmTxt.MatchIds.Keys)
                {
                    CompoundFigure cptFigure = layer.FindFigure(rowId) as CompoundFigure;
                    if (cptFigure == default) continue;

                    foreach (IFigure f in cptFigure.Figures)
                    {
                        IRect rRect = cptFigure.Figures[0] as IRect;
                        if (rRect == default) continue;

                        // 왼쪽 최상단좌표를 기준으로 ip를 찾는다.
                        if (rRect.X1 < insertX) insertX = rRect.X1;
                        if (rRect.Y1 < insertY) insertY = rRect.Y1;
                    }
                }
            }

            // 새로 생성될 행정보의 하단이 될 기준 포인트
            double crit_y = insertY - rowHeight;

            // 최상단 포인트를 가진 행정보 + 커넥터의 자식들을 업데이트한다.
            foreach (TextFigure tf in cavityTxts)
            {
                SchmConn typeSchm = FindQueries.Schm(design, tf.UniqueName);

                foreach (string rowId in typeSchm.MatchIds.Keys)
                {
                    CompoundFigure cptFigure = layer.FindFigure(rowId) as CompoundFigure;
                    if (cptFigure == null) continue;

                    if (cptFigure.Figures.Count == 0) continue;

                    IRect rRect = cptFigure.Figures[0] as IRect;
                    if (rRect == default) continue;

                    if (rRect.Y1 > crit_y) continue;

                    // For each row that moves, the figures of the text entry's children, the text
                    // itself and the row compound are all added to Moves; children with no figure
                    // on the layer are skipped.
                    List<SchmConn> childs = EditHelper.FindAllChilds(design, typeSchm);
                    foreach (var c in childs)
                    {
                        var f = layer.FindFigure(c.Id);
                        if (f != null)
                            info.Moves.Add(f);
                    }

                    info.Moves.Add(tf);
                    info.Moves.Add(cptFigure);
                }
            }

            info.InsertX = insertX;
            info.InsertY = insertY;
            return info;
        }

        /// <summary>
        /// Rebuilds the cavity rows of a connector being edited. It queues deletion of every figure
        /// currently listed in newConnSchm.ChildIds, clears that dictionary, then queues rows
        /// numbered 1 to rows going downward from (x, y). A rows value of zero or less leaves the
        /// connector with no children.
        /// </summary>
        public static void CreateCavitySpecTable(
            List<AbstractAction> actions,
            IEditModel em, SchmConn newConnSchm,
            double x, double y, double rowHeight, int rows,
            List<Pair<double, string>> cols, Color cavityColor)
        {
            ILayer layer = AppHelper.GetLayer(em.Design, MfgLayerCategory.MFG);
            Lctrl.ISelectionService selection = em.Design.Presentor.SelectionService;

            double x1 = x;
            double y1 = y;
            Color titleColor = GraphicsHelper.GetComplementaryColor(em.Design.Presentor.View.SurfaceColor);

            foreach (string id in newConnSchm.ChildIds.Keys)
            {
                IFigure f = layer.FindFigure(id);
                if (f == null) continue;
                actions.Add(new DeleteFigureOnLayerAction(f, layer, selection));
            }
            // Clearing before the loop makes the new row ids the only entries left in ChildIds.
            newConnSchm.ChildIds.Clear();

            for (int i = 0; i < rows; i++)
            {
                // Row labels are the 1-based index as text, so they read 1, 2, 3 from top to
                // bottom.
                Pair<IFigure, IFigure> fPair = CreateCavityRow(em.Design,
                    (i + 1).ToString(), x, y1, rowHeight,
                    cols, cavityColor);

                SchmConn cavp = new SchmConn() { Type = -9999 };
                cavp.ParentId = newConnSchm.Id;
                SchmConn rowp = new SchmConn() { Type = -9998 };
                rowp.ParentId = newConnSchm.Id;

                IFigure f1 = fPair.FirstItem;
                IFigure f2 = fPair.SecondItem;

                f1.UniqueName = cavp.Id;
                f1.Category = cavp.Type;
                f2.UniqueName = rowp.Id;
                f2.Category = rowp.Type;

                rowp.MatchIds.Add(cavp.Id, "cit_cavity_num");
                cavp.MatchIds.Add(rowp.Id, "cit_row");

                newConnSchm.ChildIds.Add(cavp.Id, "cit_cavity_num");
                newConnSchm.ChildIds.Add(rowp.Id, "cit_row");

                actions.Add(new CreateEntityAction(em.Design.CDocument.SchematicConnMgr, cavp));
                actions.Add(new CreateEntityAction(em.Design.CDocument.SchematicConnMgr, rowp));

                actions.Add(new CreateFigureOnLayerAction(f1, layer, selection));
                actions.Add(new CreateFigureOnLayerAction(f2, layer, selection));

                y1 -= rowHeight;
            }
        }

        /// <summary>
        /// Builds a full table for a new connector without queuing actions. Figures go into
        /// eoi.CreateFigures paired with the MFG layer name, and entries go into
        /// eoi.CreateSchemCvties, for the caller to run later. The header row spans y to y -
        /// rowHeight, and the cavity rows start one row lower.
        /// </summary>
        public static void CreateCavitySpecTable(
            ICircuitDesign design,
            SchmConn connSchm, EntityOperationInfo eoi,
            double x, double y, double rowHeight, int rows,
            List<Pair<double, string>> cols, Color cavityColor,
            List<PartAdditionInfo> cavPais)
        {
            string layerName = MfgLayerCategory.MFG.ToString();
            Lctrl.ISelectionService selection = design.Presentor.SelectionService;

            double x1 = x;
            double y1 = y - rowHeight;
            Color titleColor = GraphicsHelper.GetComplementaryColor(design.Presentor.View.SurfaceColor);
            var top = CreateConnectorTableTopSubject(design, x, y,
                rowHeight, cols, titleColor);
            IFigure topF = top.FirstItem;
            List<IFigure> subjectFs = top.SecondItem;
            // The header compound gets an entry of type -12000 under the connector, and each title
            // text an entry of type -11999 under the header, keyed cit_subject_row and
            // cit_subject_row_txt.
            SchmConn topSchm = new SchmConn() { Type = -12000 };
            topSchm.ParentId = connSchm.Id;
            SetTypes(topSchm, topF);
            eoi.CreateFigures.Add(
                new Pair<IFigure, string>(topF, layerName));
            eoi.CreateSchemCvties.Add(topSchm);
            connSchm.ChildIds.Add(topSchm.Id, "cit_subject_row");
            foreach (IFigure f in subjectFs)
            {
                SchmConn subSchm = new SchmConn() { Type = -11999 };
                subSchm.ParentId = topSchm.Id;
                SetTypes(subSchm, f);
                eoi.CreateFigures.Add(
                    new Pair<IFigure, string>(f, layerName));
                eoi.CreateSchemCvties.Add(subSchm);
                topSchm.ChildIds.Add(subSchm.Id, "cit_subject_row_txt");
            }

            // nn labels entries that have no assignment figure with one more than the count of
            // entries kept before them. Entries whose assignment figure is not an IText, or has
            // empty text, are dropped and do not advance nn. For entries [text 5, none, none] the
            // labels are 5, 2, 3.
            int nn = 1;
            List<string> origArr = new List<string>();
            foreach (PartAdditionInfo pcpair in cavPais)
            {
                string addCav = string.Empty;
                var dpair = pcpair.AssignmentFigure;

                if (dpair != default)
                {
                    IText ttf = dpair as IText;
                    if (ttf == default) continue;

                    string tv = ttf.Text;
                    if (string.IsNullOrEmpty(tv)) continue;

                    addCav = tv;
                }
                else
                {
                    addCav = nn.ToString();
                }

                nn++;
                origArr.Add(addCav);
            }

            // 단품번호 추가 
            List<string> assyArr = origArr
                .Select(cav => new { cav, sortCav = cav.PadLeft(7, '0') })
                .OrderBy(a => a.sortCav)
                .Select(a => a.cav)
                .ToList();
            Pair<IFigure, IFigure> lstPair = new Pair<IFigure, IFigure>();
            foreach (string cav in assyArr)
            {
                lstPair = CreateCavityRow(design,
                    cav, x, y1, rowHeight, cols, cavityColor);

                SchmConn cavp = new SchmConn() { Type = -9999 };
                cavp.ParentId = connSchm.Id;
                SchmConn rowp = new SchmConn() { Type = -9998 };
                rowp.ParentId = connSchm.Id;

                IFigure f1 = lstPair.FirstItem;
                IFigure f2 = lstPair.SecondItem;

                SetTypes(cavp, f1);
                SetTypes(rowp, f2);
                rowp.MatchIds.Add(cavp.Id, "cit_cavity_num");
                cavp.MatchIds.Add(rowp.Id, "cit_row");

                connSchm.ChildIds.Add(cavp.Id, "cit_cavity_num");
                connSchm.ChildIds.Add(rowp.Id, "cit_row");

                eoi.CreateSchemCvties.Add(cavp);
                eoi.CreateSchemCvties.Add(rowp);

                eoi.CreateFigures.Add(new Pair<IFigure, string>(f1, layerName));
                eoi.CreateFigures.Add(new Pair<IFigure, string>(f2, layerName));

                y1 -= rowHeight;
            }
        }

        /// <summary>
        /// Ties a figure to its schematic entry: the figure's UniqueName takes the entry's Id and
        /// its Category takes the entry's Type, the same pairing other methods here assign by hand.
        /// </summary>
        public static void SetTypes(
            SchmConn schm,
            IFigure f)
        {
            f.UniqueName = schm.Id;
            f.Category = schm.Type;
        }

        /// <summary>
        /// Default row height used by CreateConnectorFigure and UpdateCavityInfoRows; all column
        /// widths, gaps and text heights scale from the row height passed in.
        /// </summary>
        public const double CavityInfoRowHeight = 4.5;

        /// <summary>
        /// Classifies a change from old value ov to current value cv: 1 for create, 2 for update, 3
        /// for delete, and -1 when both are null or empty or the two are equal. Null and empty
        /// count the same, so ("", "A") gives 1, ("A", "B") gives 2, (null, "") gives -1 and ("A",
        /// "") gives 3.
        /// </summary>
        public static int GetCUD(string ov, string cv)
        {
            if (string.IsNullOrEmpty(ov) &&
                string.IsNullOrEmpty(cv)) return -1;
            // Create
            if (string.IsNullOrEmpty(ov) &&
                !string.IsNullOrEmpty(cv)) return 1;
            // Update
            if (!string.IsNullOrEmpty(ov) &&
                !string.IsNullOrEmpty(cv))
            {
                // string.Equals here is ordinal and case-sensitive, so "a" against "A" counts as
                // an update.
                if (ov.Equals(cv)) return -1;
                return 2;
            }
            // Delete
            if (!string.IsNullOrEmpty(ov) &&
                string.IsNullOrEmpty(cv)) return 3;

            return -1;
        }

        /// <summary>
        /// Removes a wire's id from the cavity entry's ChildIds directly, then queues deletion of
        /// the wire's own entry and figure and of each of its children. When no schematic entry
        /// exists for the wire id, only the ChildIds removal happens.
        /// </summary>
        static void DeleteWireName(
            ICircuitDesign design,
            SchmConn cvtySchm, WireInputData wi,
            List<AbstractAction> actions)
        {
            string wnId = wi.WireId;

            cvtySchm.RmvChildId(wnId);
            SchmConn wnSchm = FindQueries.Schm(design, wnId);
            if (wnSchm == default) return;

            // Delete: out connector pin and child [pincolor, pinname]
            DeleteElement(design, wnId, actions);
            foreach (string cid in wnSchm.ChildIds.Keys)
            {
                DeleteElement(design, cid, actions);
            }
        }
        /// <summary>
        /// Queues up to three deletions for one id: the WhpaContact in EntityMgr when one has that
        /// id, the schematic entry, and the figure on the MFG layer when one is present. Nothing is
        /// queued when no schematic entry exists, even if a figure with that id is on the layer.
        /// </summary>
        static void DeleteElement(ICircuitDesign design, 
            string id, List<AbstractAction> actions)
        {
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.MFG);

            SchmConn schm = FindQueries.Schm(design, id);
            if (schm == default) return;

            WhpaContact dEnti = FindQueries
                .EntityGeneral<WhpaContact>(design, id);
            // 중계단품 여부
            if(dEnti != default)
            {
                actions.Add(new DeleteEntityAction(
                    design.CDocument.EntityMgr, dEnti));
            }
            actions.Add(new DeleteEntityAction(
                design.CDocument.SchematicConnMgr, schm));

            IFigure sf = layer.FindFigure(id);
            Lctrl.ISelectionService selection = design.Presentor.SelectionService;
            if(sf != default)
            {
                actions.Add(new DeleteFigureOnLayerAction(sf, layer, selection));
            }
        }


        /// <summary>
        /// Queues a text figure for val placed inside the cavity table cell found by tag, plus a
        /// new entry of type -9997 registered under contactSchm with that tag. A null or empty val
        /// queues nothing and leaves contactSchm unchanged. The cell is looked up in cvtTable when
        /// one is given, otherwise through cavitySchm.
        /// </summary>
        public static void AddWireSpecElement(
            ICircuitDesign design,
            SchmConn cavitySchm, SchmConn contactSchm,
            string val, string tag,
            double h, int hAlign, Color txtColor,
            List<AbstractAction> ats,
            Vector2D moveVec,
            IFigure cvtTable = default)
        {
            if (string.IsNullOrEmpty(val)) return;

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.MFG);

            SchmConn moutType = new SchmConn()
            {
                ParentId = contactSchm.Id,
                Type = -9997
            };
            // contactSchm.ChildIds changes right away, while the entry and the figure are only
            // queued.
            contactSchm.ChildIds.Add(moutType.Id, tag);

            // The text is built at the origin and measured with the view's handler so that its box
            // can be aligned to the cell.
            TextFigure ncf = new TextFigure(val, new PointD(0, 0), h);
            ncf.FillColor = txtColor;
            ncf.UniqueName = moutType.Id;
            ncf.Category = -9997;

            Rectangle2D ncTextR = FigureItemUtil
                .GetTextBoundBox(ncf, design.Presentor.View.ViewHandler );
            ncf.SetBoundBoxes(ncTextR);
            Vector2D tvc = new Vector2D(0, 0);
            // ncTable 중심으로부터 가로 세로 중심에 놓는다. 
            var cvtRext = default(IRectangle2D);
            if (cvtTable != default) cvtRext = EditHelper
                    .FindCellRectInCavityInfoTable(design, cvtTable, tag);
            else cvtRext = EditHelper
                    .FindCellRectInCavityInfoTable(design, cavitySchm, tag);
            // Vertical centers are always matched, and hAlign 1, 2 and 3 align left edges, centers
            // or right edges; a cell Left of 20 and a text Left of 0 give X 20 for hAlign 1. Any
            // other hAlign leaves X at 0, and without a cell the text stays at the origin.
            if (cvtRext != default)
            {
                // center v equals
                tvc.Y = cvtRext.CenterY - ncTextR.CenterY;
                switch (hAlign)
                {
                    // left
                    case 1: tvc.X = cvtRext.Left - ncTextR.Left; break;
                    // center
                    case 2: tvc.X = cvtRext.CenterX - ncTextR.CenterX; break;
                    // right
                    case 3: tvc.X = cvtRext.Right - ncTextR.Right; break;
                }
            }
            ncf.Move(tvc);

            //mv은 핀에 가까운 쪽에서 출력되게 하기 위함
            if (moveVec.X != 0 || moveVec.Y != 0)
                ncf.Move(moveVec);

            Lctrl.ISelectionService selection = design.Presentor.SelectionService;

            ats.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, moutType));
            ats.Add(new CreateFigureOnLayerAction(ncf, layer, selection));
        }

        /// <summary>
        /// Builds the header row: one rectangle per column, tagged like the cavity cells and
        /// grouped in a compound, plus one centered title text per column, returned separately.
        /// Titles come from a fixed seven-item list indexed by column, so cols is expected to have
        /// at most seven entries, in CavitySpecCols order. The title height is 0.635 of rowHeight,
        /// which is 2.8575 at 4.5.
        /// </summary>
        public static Pair<IFigure, List<IFigure>> CreateConnectorTableTopSubject(
            ICircuitDesign design,
            double x, double y, double rowHeight,
            List<Pair<double, string>> cols,
            Color subjectColor)
        {
            List<IFigure> subjectFs = new List<IFigure>();
            List<IFigure> subTitle = new List<IFigure>();

            double xc = x;
            double xs = x + cols[0].FirstItem;
            double ys = y - rowHeight;
            double ye = y;

            int ncols = cols.Count;

            List<string> titles = new List<string>()
            {
                        "CAV", "NAME", "MAT", "CSA","COL","OPTION", "ADJ"
            };

            Color rowFromSurfColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor);
            // xc is the running left edge, so each column starts where the previous one ended;
            // with widths 6.75 and 11.475, the second cell spans x + 6.75 to x + 18.225.
            for (int i = 0; i < ncols; i++)
            {
                if (i > 0)
                {
                    xc += cols[i - 1].FirstItem;
                }
                xs = xc + cols[i].FirstItem;

                RectangleFigure f = new RectangleFigure(xc, ys, xs, ye);
                f.Tag = cols[i].SecondItem;
                f.StrokeColor = rowFromSurfColor;
                subjectFs.Add(f);

                // title
                string ctitle = titles[i];
                var ncf = new TextFigure(ctitle, new PointD(x, y), rowHeight * 0.635);
                ncf.FillColor = subjectColor;
                Rectangle2D ncTextR = FigureItemUtil
                    .GetTextBoundBox(ncf, design.Presentor.View.ViewHandler);
                ncf.SetBoundBoxes(ncTextR);

                // center
                subTitle.Add(ncf);
                // Each title is moved so that the center of its measured box matches its cell's
                // center.
                IRectangle2D columnR = f.FitBox;
                Vector2D cvc = new Vector2D(
                columnR.CenterX - ncTextR.CenterX,
                columnR.CenterY - ncTextR.CenterY);

                ncf.Move(cvc);
            }

            CompoundFigure cptFigure = new CompoundFigure(subjectFs);
            return new Pair<IFigure, List<IFigure>>(cptFigure, subTitle);
        }

        /// <summary>
        /// Builds one cavity row whose top edge is y: cell rectangles laid left to right with the
        /// widths and tags from cols, grouped in a compound, plus a number text of 0.85 × rowHeight
        /// centered in the first cell. The pair is returned text first and compound second. Callers
        /// rely on that order when giving the text the cit_cavity_num entry and the compound the
        /// cit_row entry. cols needs at least one entry.
        /// </summary>
        public static Pair<IFigure, IFigure> CreateCavityRow(
            ICircuitDesign design,
            string cavityNumber,
            double x, double y,
            double rowHeight,
            List<Pair<double, string>> cols,
            Color cavityColor)
        {
            List<IFigure> cellFs = new List<IFigure>();

            double xc = x;
            double xs = x + cols[0].FirstItem;
            double ys = y - rowHeight;
            double ye = y;

            int ncols = cols.Count;

            // Cell strokes use the complement of the view's surface color, while the number text
            // uses cavityColor.
            Color rowFromSurfColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor);
            for (int i = 0; i < ncols; i++)
            {
                if (i > 0)
                {
                    xc += cols[i - 1].FirstItem;
                }
                xs = xc + cols[i].FirstItem;

                RectangleFigure f = new RectangleFigure(xc, ys, xs, ye);
                f.Tag = cols[i].SecondItem;
                f.StrokeColor = rowFromSurfColor;
                cellFs.Add(f);
            }

            CompoundFigure cptFigure = new CompoundFigure(cellFs);
            // cavity number

            TextFigure ncf = new TextFigure(cavityNumber, new PointD(x, y), rowHeight * 0.85);
            ncf.FillColor = cavityColor;
            Rectangle2D ncTextR = FigureItemUtil
                .GetTextBoundBox(ncf, design.Presentor.View.ViewHandler);

            ncf.SetBoundBoxes(ncTextR);

            // center
            IRectangle2D columnR = cellFs[0].FitBox;
            Vector2D cvc = new Vector2D(
                columnR.CenterX - ncTextR.CenterX,
                columnR.CenterY - ncTextR.CenterY);

            ncf.Move(cvc);

            return new Pair<IFigure, IFigure>(ncf, cptFigure);
        }

        /// <summary>
        /// Builds a three-line cell layout for one cavity from the first three colWidths. The first
        /// line holds number, wire name and color cells; the second holds adjust length, material
        /// and CSA; the third is one option cell spanning all three widths. colWidths needs at
        /// least three entries. Cell strokes use sc, but the number text is always red, and the
        /// pair comes back text first and compound second, as in CreateCavityRow.
        /// </summary>
        public static Pair<IFigure, IFigure> CreateCavityAndCavityInfoTable(
            ICircuitDesign design,
            string cavityNumber,
            double x, double y,
            double oneRowHeight,
            List<double> colWidths,
            Color sc)
        {
            List<IFigure> cellFs = new List<IFigure>();

            double xc = x;
            double yc = y - oneRowHeight;
            double xs = x + colWidths[0];
            double ye = y;

#region Cavity info table
            // With widths 6, 10 and 4 and height 4.5, the first line's cells span x to x+6, x+6 to
            // x+16 and x+16 to x+20, all between y - 4.5 and y.
            cellFs.Add(new RectangleFigure(xc, yc, xs, ye) { Tag = "cit_cavity_num" });

            xc = xs;
            xs = xc + colWidths[1];

            cellFs.Add(new RectangleFigure(xc, yc, xs, ye) { Tag = "cit_wire_name" });

            xc = xs;
            xs = xc + colWidths[2];

            cellFs.Add(new RectangleFigure(xc, yc, xs, ye) { Tag = "cit_wire_color" });


            //2열
            xc = x;
            yc = y - oneRowHeight * 2;
            xs = x + colWidths[0];
            ye = y - oneRowHeight;

            cellFs.Add(new RectangleFigure(xc, yc, xs, ye) { Tag = "cit_wire_adj_len" });

            xc = xs;
            xs = xc + colWidths[1];

            cellFs.Add(new RectangleFigure(xc, yc, xs, ye) { Tag = "cit_wire_mat" });

            xc = xs;
            xs = xc + colWidths[2];

            cellFs.Add(new RectangleFigure(xc, yc, xs, ye) { Tag = "cit_wire_csa" });

            //3열
            xc = x;
            yc = y - oneRowHeight * 3;
            // The option cell's right edge is the sum of the three widths, so it ends where the
            // two lines above it end.
            xs = x + colWidths[0] + colWidths[1] + colWidths[2];
            ye = y - oneRowHeight * 2;
            cellFs.Add(new RectangleFigure(xc, yc, xs, ye) { Tag = "cit_optexp" });

#endregion
            foreach (IFigure f in cellFs)
            {
                f.StrokeColor = sc;
            }

            CompoundFigure cptFigure = new CompoundFigure(cellFs);

            // cavity number
            TextFigure ncf = new TextFigure(cavityNumber, new PointD(x, y), oneRowHeight * 0.85);
            ncf.FillColor = Color.Red;
            Rectangle2D ncTextR = FigureItemUtil
                .GetTextBoundBox(ncf, design.Presentor.View.ViewHandler);

            ncf.SetBoundBoxes(ncTextR);

            // center
            IRectangle2D columnR = cellFs[0].FitBox;
            Vector2D cvc = new Vector2D(
                columnR.CenterX - ncTextR.CenterX,
                columnR.CenterY - ncTextR.CenterY);

            ncf.Move(cvc);

            return new Pair<IFigure, IFigure>(ncf, cptFigure);
        }
    }
}
