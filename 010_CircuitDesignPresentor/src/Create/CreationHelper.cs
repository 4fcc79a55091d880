/*
 * Builds connector outlines and the cavity information tables drawn inside them, and edits those
 * tables later by inserting rows. Creation works in two styles: one collects models, schematic
 * entities, figures and text actions in an EntityOperationInfo, and the other appends
 * AbstractAction objects to a caller's list in the order they must run. A typical path sizes a
 * rectangle outline from the cavity row count and registers model, schematic and figure through a
 * CreateSimpleConnector overload. A CreateCavitySpecTable overload then adds a header row and one
 * row per cavity or per wire. Each row is a cavity-number text paired with a compound of tagged
 * column rectangles, linked both ways through MatchIds and recorded in the connector's ChildIds.
 * Wire rows get a wire-name text and spec texts centred in the cells whose tags match, and row
 * insertion shifts every lower row down and stretches the outline by the same amount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Util;
using NetDataPkg.LibBaseData;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Holds no state of its own. Results go into the action lists or EntityOperationInfo objects
    /// the caller passes in, or are returned as new figures, so the caller decides when anything
    /// reaches the design.
    /// </summary>
    public static class CreationHelper
    {
        /// <summary>
        /// Height of one table row in drawing units. Every column width from CavitySpecCols, every
        /// gap and every text height below is a multiple of it, so changing it rescales the whole
        /// table: the seven column factors sum to 16.95, giving a table width of 16.95 × 4.5 =
        /// 76.275.
        /// </summary>
        public const double CavityInfoRowHeight = 4.5; //The One big table connector

        /// <summary>
        /// Places the connector at the top-left corner of pai.AssignmentFigure's fit box and gives
        /// it one data row per entry in cavPais plus a header row. The result is null when
        /// pai.AssignmentItem is not a WhpaNodeAttachment, because CreateSimpleConnector rejects
        /// it. Otherwise the returned info also carries the header row and every cavity row.
        /// </summary>
        public static EntityOperationInfo CreateConnector(ICircuitDesign design, PartAdditionInfo pai,
            List<PartAdditionInfo> cavPais, SchmConn parentS = null)
        {
            // Line colour, thickness and dash pattern are looked up by the Connector system
            // variable's name in the project settings. The pattern number is narrowed to short
            // before SettingUtility maps it to a DashStyle.
            ProjectSetting setting = design.Project.Setting;
            Color sysVarColor = FindSettings.LineColor(setting, SystemVariables.Connector.ToString());
            PenDecoration pencDeco = FindSettings.LineStyle(setting, SystemVariables.Connector.ToString());
            DashStyle sysVarDash = SettingUtility.GetDashStyle((short) pencDeco.LinePattern);

            double x = pai.AssignmentFigure.FitBox.Left;
            double y = pai.AssignmentFigure.FitBox.Top;
            double oneRowHeight = CavityInfoRowHeight;
            // The outline width is the sum of the column widths, so it always fits the table
            // exactly: 76.275 at the default row height.
            List<Pair<double, string>> cvtySpecCols = CavitySpecCols(oneRowHeight);
            double cvtyInfoTblWidth = cvtySpecCols.Sum(p => p.FirstItem);

            // One row per assignment entry. The header row is added by CreateConnectorByRow, which
            // sizes the outline for rows + 1.
            int rows = cavPais.Count; //by default
            EntityPack mainEnty = pai.AssignmentItem;
            IFigure connFig = CreateConnectorByRow(x, y, oneRowHeight, cvtyInfoTblWidth, rows);
            connFig.StrokeColor = sysVarColor;
            connFig.StrokeThickness = pencDeco.LineThickness;
            connFig.StrokeDashStyle = sysVarDash;
            // The four outline builders in this file (CreateConnector, both action-list
            // CreateConnectorCircuit overloads and CreateConnectorFigure) all set this same tag on
            // the rectangle they create.
            connFig.Tag = "TableExpression";
            // Built with the model id and an empty second argument. CreateSimpleConnector
            // overwrites Id and Type from the model anyway, so the figure, the schematic and the
            // model end up sharing one id.
            SchmConn connSchm = new SchmConn(mainEnty.Id, "", mainEnty);

            EntityOperationInfo eoi = CreateSimpleConnector(design, mainEnty, connFig,
                connSchm, parentS);

            // The table is built only after CreateSimpleConnector succeeds, because it fills the
            // same EntityOperationInfo and parents its rows to connSchm.
            if (eoi == null) return null;
            else
            {
                //Cavity Infomation Table
                CreateCavitySpecTable(design, connSchm, eoi, x, y, oneRowHeight, rows, cvtySpecCols, Color.Red, cavPais);
                return eoi;
            }
        }

        /// <summary>
        /// Unlike CreateConnector, this reuses the outline figure already held by the
        /// ConnectorManager without resizing it, and takes the rows from cm.Cavities. It returns
        /// null when the manager has no model or no figure, or when the model is not a
        /// WhpaNodeAttachment.
        /// </summary>
        public static EntityOperationInfo CreateConnectorCircuit(ICircuitDesign design, ConnectorManager cm)
        {
            // Both the model and the figure are required: the figure supplies the table position,
            // and the model supplies the id shared by figure and schematic.
            if (cm.ConnectorM == null) return null;
            if (cm.ConnectorFig == null) return null;

            double oneRowHeight = CavityInfoRowHeight;
            List<Pair<double, string>> cvtySpecCols = CavitySpecCols(oneRowHeight);

            // The table's header row starts at the existing figure's top-left corner.
            double x = cm.ConnectorFig.FitBox.Left;
            double y = cm.ConnectorFig.FitBox.Top;

            //Color, LineThickness
            ProjectSetting setting = design.Project.Setting;
            Color sysVarColor = FindSettings.LineColor(setting, SystemVariables.Connector.ToString());
            PenDecoration pencDeco = FindSettings.LineStyle(setting, SystemVariables.Connector.ToString());
            DashStyle sysVarDash = SettingUtility.GetDashStyle((short) pencDeco.LinePattern);
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            Int32 numCavity = FindQueries.GetNumberOfConnector(design);
            if (numCavity == -1)
            {
            }
            else
            {
                numCavity += 1;
            }

            /***SchmConn***/
            SchmConn connSchm = cm.NodeSchm;
            Whpa mainEnty = cm.ConnectorM;
            IFigure connFig = cm.ConnectorFig;
            SchmConn newConnSchm = new SchmConn(mainEnty.Id, "", mainEnty);
            // newConnSchm is the entity the cavity rows below are parented to, so it must be the
            // same object passed to CreateCavitySpecTable.
            EntityOperationInfo eoi = CreateSimpleConnector(design, mainEnty, connFig,
                newConnSchm, connSchm);

            if (eoi == null) return null;
            else
            {
                //Cavity Infomation Table
                CreateCavitySpecTable(design, newConnSchm, eoi, x, y, oneRowHeight, cm, cvtySpecCols, Color.Red);
                return eoi;
            }
        }

        /// <summary>
        /// Lays connectors side by side along the x axis. The outline's left side is placed at the
        /// incoming width, its top at y = 0, and on return width has grown by the outline's width.
        /// Starting from 0 at the default row height, the outline spans -0.45 to 76.725 and width
        /// becomes 77.175, so the next outline's left edge lands exactly on this one's right edge.
        /// </summary>
        public static void CreateConnectorCircuit(ICircuitDesign design, ConnectorManager cm,
            List<AbstractAction> actions, ref double width)
        {
            // Returns without touching width, so the next connector is placed where this one would
            // have been.
            if (design.Project == null) return;
            if (design.Project.Setting == null) return;
            ProjectSetting setting = design.Project.Setting;
            Color sysVarColor = FindSettings.LineColor(setting, SystemVariables.Connector.ToString());
            PenDecoration pencDeco = FindSettings.LineStyle(setting, SystemVariables.Connector.ToString());
            DashStyle sysVarDash = SettingUtility.GetDashStyle((short) pencDeco.LinePattern);
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            // x is the table's left side; CreateConnectorByRow pads the outline by one gap on each
            // side of it.
            double x = width;
            double y = 0;
            double oneRowHeight = CavityInfoRowHeight;
            List<Pair<double, string>> cvtySpecCols = CavitySpecCols(oneRowHeight);
            double cvtyInfoTblWidth = cvtySpecCols.Sum(p => p.FirstItem);

            int rows = 0;
            // Row count matches CreateCavitySpecTable: a cavity without wires takes one row, and a
            // cavity with wires takes one row per wire. For cavities {"1": two wires, "2": none}
            // this gives 3 rows, and the outline gets 4 including the header.
            foreach (string key in cm.Cavities.Keys)
            {
                if (!cm.Cavities.ContainsKey(key)) continue;
                int count = cm.Cavities[key].Count;
                if (count == 0) rows++;
                else rows += count;
            }

            Whpa mainEnty = cm.ConnectorM;
            IFigure connFig = CreateConnectorByRow(x, y, oneRowHeight, cvtyInfoTblWidth, rows);
            // Stops before anything is queued, leaving width unchanged.
            if (connFig == null) return;
            connFig.StrokeColor = sysVarColor;
            connFig.StrokeThickness = pencDeco.LineThickness;
            connFig.StrokeDashStyle = sysVarDash;
            // The outline takes the model id here, the same name CreateSimpleConnector gives it
            // before any action is queued.
            connFig.UniqueName = mainEnty.Id;
            connFig.Tag = "TableExpression";
            // Stores the new outline and its name on the manager, so later calls that read
            // cm.ConnectorFig, such as the overload below, rebuild from this figure.
            cm.ConnectorFig = connFig;
            cm.ConnectorId = connFig.UniqueName;

            // A zero vector: CreateSimpleConnector and the table builders move nothing when both
            // components are 0.
            Vector2D mv = new Vector2D(0, 0);

            SchmConn connSchm = new SchmConn(mainEnty.Id, "", mainEnty);
            // Queues the model, schematic and outline figure. The table rows are queued after
            // them, so the connector entity exists before its children when the actions run in
            // order.
            bool b = CreateSimpleConnector(actions, design, mainEnty, connFig, connSchm, mv, cm.NodeSchm);

            if (b)
            {
                //Cavity Infomation Table
                CreateCavitySpecTable(design, connSchm, actions, x, y, oneRowHeight, cm, cvtySpecCols, Color.Red, mv);
            }

            // Uses the outline's fit box width, which includes the gap on both sides.
            width = width + connFig.FitBox.Width;
        }

        /// <summary>
        /// Rebuilds the outline at the old figure's top-left corner, sized for the current cavity
        /// rows, and queues a fresh connector and table. When cm.Location is set, the same mv
        /// carries the outline's centre to that point and is passed to CreateSimpleConnector and
        /// CreateCavitySpecTable, so the outline and the table rows move together.
        /// </summary>
        public static void CreateConnectorCircuit(ICircuitDesign design, ConnectorManager cm,
            List<AbstractAction> actions)
        {
            ProjectSetting setting = design.Project.Setting;
            Color sysVarColor = FindSettings.LineColor(setting, SystemVariables.Connector.ToString());
            PenDecoration pencDeco = FindSettings.LineStyle(setting, SystemVariables.Connector.ToString());
            DashStyle sysVarDash = SettingUtility.GetDashStyle((short) pencDeco.LinePattern);
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            IFigure connFig = cm.ConnectorFig;
            if (connFig == null) return;
            // The old figure supplies only the anchor; the new outline is built from scratch.
            double x = connFig.FitBox.Left;
            double y = connFig.FitBox.Top;
            double oneRowHeight = CavityInfoRowHeight;
            List<Pair<double, string>> cvtySpecCols = CavitySpecCols(oneRowHeight);
            double cvtyInfoTblWidth = cvtySpecCols.Sum(p => p.FirstItem);

            int rows = 0;
            foreach (string key in cm.Cavities.Keys)
            {
                int count = cm.Cavities[key].Count;
                if (count == 0) rows++;
                else rows += count;
            }

            Whpa mainEnty = cm.ConnectorM;
            // Sized with the same row rule as the overload above, so adding wires to a cavity
            // lengthens the outline by one row per wire.
            IFigure newConnFig = CreateConnectorByRow(x, y, oneRowHeight, cvtyInfoTblWidth, rows);
            if (newConnFig == null) return;
            newConnFig.StrokeColor = sysVarColor;
            newConnFig.StrokeThickness = pencDeco.LineThickness;
            newConnFig.StrokeDashStyle = sysVarDash;
            newConnFig.UniqueName = connFig.UniqueName;
            Vector2D mv = new Vector2D(0, 0);

            // A location of (0, 0) means no target, and the rebuilt table stays at the old anchor.
            if (cm.Location.X != 0 || cm.Location.Y != 0)
            {
                // Move from the new outline's centre to the target. For a target of (100, 50) and
                // a centre of (38, -20), mv is (62, 70).
                double dx = cm.Location.X - newConnFig.FitBox.CenterX;
                double dy = cm.Location.Y - newConnFig.FitBox.CenterY;
                mv.X = dx;
                mv.Y = dy;
            }

            newConnFig.Tag = "TableExpression";
            SchmConn connSchm = new SchmConn(mainEnty.Id, "", mainEnty);
            // mv is applied to the outline inside CreateSimpleConnector and to each table figure
            // inside CreateCavitySpecTable, so all of them shift by the same amount.
            bool b = CreateSimpleConnector(actions, design, mainEnty, newConnFig, connSchm, mv, cm.NodeSchm);

            if (b)
            {
                //Cavity Infomation Table
                CreateCavitySpecTable(design, connSchm, actions, x, y, oneRowHeight, cm, cvtySpecCols, Color.Red, mv);
            }
        }

        /// <summary>
        /// Builds only an outline rectangle with the connector pen settings, sized for cm.Cavities
        /// and anchored at the origin. Nothing is registered or queued. It returns null when the
        /// design has no project or setting, or when cm is null.
        /// </summary>
        public static IFigure CreateConnectorFigure(ICircuitDesign design, ConnectorManager cm)
        {
            if (design.Project == null) return null;
            if (design.Project.Setting == null) return null;
            if (cm == null) return null;

            ProjectSetting setting = design.Project.Setting;
            Color sysVarColor = FindSettings.LineColor(setting, SystemVariables.Connector.ToString());
            PenDecoration pencDeco = FindSettings.LineStyle(setting, SystemVariables.Connector.ToString());
            DashStyle sysVarDash = SettingUtility.GetDashStyle((short) pencDeco.LinePattern);
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            double oneRowHeight = CavityInfoRowHeight;
            List<Pair<double, string>> cvtySpecCols = CavitySpecCols(oneRowHeight);
            double cvtyInfoTblWidth = cvtySpecCols.Sum(p => p.FirstItem);

            // Same row rule as the creation paths: one row for an empty cavity, otherwise one row
            // per wire.
            int rows = 0;

            foreach (string key in cm.Cavities.Keys)
            {
                if (!cm.Cavities.ContainsKey(key)) continue;
                int count = cm.Cavities[key].Count;
                if (count == 0) rows++;
                else rows += count;
            }

            // With the anchor at (0, 0), the rectangle spans -gap to width + gap across and
            // reaches gap above 0, so callers can move it by its own fit box.
            IFigure connFig = CreateConnectorByRow(0, 0, oneRowHeight, cvtyInfoTblWidth, rows);
            connFig.StrokeColor = sysVarColor;
            connFig.StrokeThickness = pencDeco.LineThickness;
            connFig.StrokeDashStyle = sysVarDash;
            connFig.UniqueName = connFig.UniqueName;
            connFig.Tag = "TableExpression";
            return connFig;
        }

        /// <summary>
        /// Queues the connector in a fixed order: model, schematic entity, outline figure, parent
        /// update, the Name text, an optional Option text, and a tree refresh. It returns false
        /// only when connF is null, and nothing is queued in that case. The figure's name and
        /// category and the schematic's id and type are taken from connM.
        /// </summary>
        public static bool CreateSimpleConnector(List<AbstractAction> actions, ICircuitDesign design, Whpa connM,
            IFigure connF, SchmConn connS, Vector2D mv, SchmConn parentS = null)
        {
            // Checked before connF is written to, so a false result leaves connS and the actions
            // list untouched.
            if (connF == null)
            {
                return false;
            }

            // Figure, schematic and model share one id. Other code finds the figure on its layer
            // by this id.
            string id = connM.Id;
            connF.UniqueName = id;
            connF.Category = connM.Type;
            connS.Id = id;
            connS.Type = connM.Type;

            EntityOperationInfo eoi = new EntityOperationInfo();
            string layerName = MfgLayerCategory.Connector.ToString();
            ILayer layer = AppHelper.GetLayer(design, layerName);
            ISelectionService ss = design.Presentor.SelectionService;

            /***Model***/
            SchmConn newParentS = null;
            // A copy of the parent gains the child, and the original and the copy become the two
            // sides of the UpdateEntityAction below. The connector records the copy's id as its
            // parent.
            if (parentS != null)
            {
                newParentS = new SchmConn(parentS);
                newParentS.AddChildId(connS);
                connS.ParentId = newParentS.Id;
            }

            // The outline is moved when either component of mv is non-zero.
            if (mv.X != 0 || mv.Y != 0)
            {
                // SetBoundBoxes runs after Move so that connF.FitBox, which the text creator reads
                // below, reflects the shifted position.
                connF.Move(mv);
                connF.SetBoundBoxes();
            }

            // The model is created in the currently active module from AccessConfigService.
            actions.Add(new CreateModelAction(design, connM, AccessConfigService.AccessConfiguration.ActiveModule));
            actions.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, connS));
            actions.Add(new CreateFigureOnLayerAction(connF, layer, ss));

            if (newParentS != null)
                actions.Add(new UpdateEntityAction(design.CDocument.SchematicConnMgr, parentS, newParentS));

            // A null or empty name becomes "", so a Name text action set is still requested.
            string ov = !string.IsNullOrEmpty(connM.Name) ? connM.Name : "";
            // The text creator is placed from the outline's fit box and reused for the Option text
            // by switching its _attr.
            MFGTextCreator tc = new MFGTextCreator(design, connS, connF.FitBox, "Name");
            actions.AddRange(tc.CreateActions(ov, null));

            // The Option text is added only when the model has an option expression.
            if (!string.IsNullOrEmpty(connM.OptionExpression))
            {
                ov = connM.OptionExpression;
                tc._attr = "Option";
                actions.AddRange(tc.CreateActions(ov, null));
            }

            // The tree refresh is queued last, after every entity it has to show.
            UpdateTreeAction oa = new UpdateTreeAction(design, true, false, false);
            actions.Add(oa);

            return true;
        }

        /// <summary>
        /// Returns the offset that centres cr horizontally under ur and puts cr's top 5.5 units
        /// below ur's bottom; y grows upward, as in the outline builders. For ur with centre x 40
        /// and bottom -80, and cr with centre x 10 and top 20, the move is (30, -80 - 20 - 5.5) =
        /// (30, -105.5).
        /// </summary>
        private static Vector2D MoveVector(IRectangle2D ur, /*unresisted*/
            IRectangle2D cr) //connector
        {
            double gap = 5.5;
            Vector2D mag = new Vector2D(ur.CenterX - cr.CenterX, ur.Bottom - cr.Top - gap);
            return mag;
        }

        /// <summary>
        /// Maps a library type string to an EntityType number with exact, case-sensitive matches.
        /// The strings are distinct, so at most one branch applies. Any other string, including
        /// null, yields -1.
        /// </summary>
        private static int GetEntityType(string libType)
        {
            // -1 is the no-match value returned when no string matches.
            EntityType type = unchecked((EntityType) (-1));
            if (libType == "Terminal")
                type = EntityType.CableTerminal;
            if (libType == "Tube")
                type = EntityType.STube;
            if (libType == "Clip")
                type = EntityType.Clip;
            if (libType == "ETC")
                type = EntityType.PartETC;
            if (libType == "Bracket")
                type = EntityType.PartBracket;
            if (libType == "Retainer")
                type = EntityType.PartRetainer;
            if (libType == "Label")
                type = EntityType.PartLabel;
            if (libType == "Duct")
                type = EntityType.Sleeve;

            return (int) type;
        }


        /// <summary>
        /// Collects the connector into a new EntityOperationInfo instead of queueing actions. It
        /// returns null when connM is not a WhpaNodeAttachment. Library sub-parts are added first,
        /// so eoi.CreateModels lists them before the connector model. Name, Order and Option texts
        /// go to TextActions, and a tree refresh goes to AddedObjectTreeNodeActions.
        /// </summary>
        public static EntityOperationInfo CreateSimpleConnector(ICircuitDesign design, EntityPack connM,
            IFigure connF, SchmConn connS, SchmConn parentS = null)
        {
            // Only WhpaNodeAttachment carries the LibraryId and Order this method needs; any other
            // entity type yields null.
            WhpaNodeAttachment wna = connM as WhpaNodeAttachment;
            if (wna == null) return null;

            string id = wna.Id;
            connF.UniqueName = id;
            connF.Category = wna.Type;
            connS.Id = id;
            connS.Type = wna.Type;

            // Figures are stored with a layer name rather than a layer object; whoever consumes
            // the info resolves the name.
            EntityOperationInfo eoi = new EntityOperationInfo();
            string layerName = MfgLayerCategory.Connector.ToString();

            // Same parent handling as the action-list overload, but the old/new pair is stored in
            // UpdateSchemCvties.
            SchmConn newParentS = null;
            if (parentS != null)
            {
                newParentS = new SchmConn(parentS);
                newParentS.AddChildId(connS);
                connS.ParentId = newParentS.Id;
            }

            // Must run after connF has its final geometry, because sub-part symbols are placed
            // relative to connF.FitBox.
            CreateConnectorSubPartFromLibrary(eoi,
                design,
                wna,
                connS,
                connF);

            // The connector's model, schematic and outline are added after the sub-parts the call
            // above collected.
            eoi.CreateModels.Add(wna);
            eoi.CreateSchemCvties.Add(connS);
            eoi.CreateFigures.Add(new Pair<IFigure, string>(connF, layerName));
            if (newParentS != null)
                eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>
                {
                    FirstItem = parentS,
                    SecondItem = newParentS
                });

            #region commandString

            // Texts are created in the order Name, Order and Option, each only when present,
            // except Name, which is always requested, as "" when empty.
            string onvName = !string.IsNullOrEmpty(wna.Name) ? wna.Name : "";
            MFGTextCreator tc = new MFGTextCreator(design, connS, connF.FitBox, "Name");
            eoi.TextActions.AddRange(tc.CreateActions(onvName, null));

            // Switching _attr on the same creator retargets it to the Order attribute without
            // rebuilding its position.
            if (!string.IsNullOrEmpty(wna.Order))
            {
                tc._attr = "Order";
                eoi.TextActions.AddRange(tc.CreateActions(wna.Order, null));
            }

            if (!string.IsNullOrEmpty(wna.OptionExpression))
            {
                string ovOption = wna.OptionExpression;
                tc._attr = "Option";
                eoi.TextActions.AddRange(tc.CreateActions(ovOption, null));
            }

            #endregion

            // Stored apart from the other actions so the consumer can run it after the entities
            // exist.
            UpdateTreeAction oa = new UpdateTreeAction(design, true, false, false);
            eoi.AddedObjectTreeNodeActions.Add(oa);

            return eoi;
        }

        /// <summary>
        /// Adds library sub-parts under a connector. It reads the library relation of
        /// wna.LibraryId, keeps child entries containing "PartChild/", and creates a Whpa model and
        /// a PartETC schematic child of connS for each child's library info. It then draws each
        /// part's main 2D symbol below the outline with a Name text showing the manufacturer and an
        /// optional Option text. Any missing input returns early with nothing added.
        /// </summary>
        private static void CreateConnectorSubPartFromLibrary(EntityOperationInfo eoi,
            ICircuitDesign design, WhpaNodeAttachment wna, SchmConn connS,
            IFigure connF)
        {
            if (wna == null) return;
            if (string.IsNullOrEmpty(wna.LibraryId)) return;
            if (design.Project == null) return;
            if (design.Project.Setting == null) return;
            // No relation data means no sub-parts.
            RelationData relD =
                CircuitDesignPresentor.Helper.Library.DBCommand.FindRelationData(wna.LibraryId);
            List<string> childIds = new List<string>();
            if (relD == null) return;
            foreach (string s in relD.ChildId)
            {
                // For an entry such as "PartChild/42", the kept id is "42", the text after the
                // first '/'.
                int parChdIndex = s.IndexOf("PartChild/");
                if (parChdIndex == -1) continue;
                string[] splits = s.Split('/');
                if (splits.IsValidIndex(1)) childIds.Add(splits[1]);
            }

            // No matching children means no library query at all.
            if (childIds.Count == 0) return;
            Dictionary<string, LibraryInfo> libInfos =
                CircuitDesignPresentor.Helper.Library.DBCommand.GetLibraryInfosByIds(childIds,
                    Apps.CircuitService);
            if (libInfos == null) return;

            // One text creator is reused for every sub-part; _attr, _schm and _bnd are reset per
            // symbol below.
            MFGTextCreator tc = new MFGTextCreator(design);
            tc._attr = "Name";
            Dictionary<string, Pair<string, int>> SchAttr = new Dictionary<string, Pair<string, int>>();

            Dictionary<string, PartSymbolInfo> newCPinfos = new Dictionary<string, PartSymbolInfo>();
            foreach (KeyValuePair<string, LibraryInfo> kv in libInfos)
            {
                LibraryInfo li = kv.Value;
                if (li == null) continue;
                if (li.LibBase == null)
                    continue;
                // The library type string decides which system variable, and so which pen, the
                // symbol gets; unknown types give -1.
                int entyNum = GetEntityType(li.LibBase.Type);

                Whpa tempWhpa = new Whpa();
                tempWhpa.PartNumber = li.LibBase.PARTNo;
                tempWhpa.Manufacturer = li.LibBase.Manufacturer;
                tempWhpa.LibraryId = li.LibBase.Id;
                // An empty Rev becomes revision 1. Convert.ToInt32 throws FormatException on a
                // non-numeric Rev.
                tempWhpa.UsedRevisionNumber =
                    string.IsNullOrEmpty(li.LibBase.Rev) ? 1 : Convert.ToInt32(li.LibBase.Rev);

                // The sub-part schematic type is fixed to PartETC, and its parent is the connector
                // id, the same id connS receives.
                SchmConn sub_connS = new SchmConn(tempWhpa.Id, "", tempWhpa);
                sub_connS.Type = (int) EntityType.PartETC;
                sub_connS.ParentId = wna.Id;

                eoi.CreateModels.Add(tempWhpa);
                eoi.CreateSchemCvties.Add(sub_connS);
                connS.AddChildId(sub_connS);
                PartSymbolInfo connPinfo = new PartSymbolInfo(entyNum, sub_connS, tempWhpa);
                // If the same library id appears twice, both get models and schematics, but only
                // the first is kept for symbol drawing.
                if (!newCPinfos.ContainsKey(li.LibBase.Id))
                    newCPinfos.Add(li.LibBase.Id, connPinfo);
            }

            // Symbols are looked up in one call for all collected library ids. The view is chosen
            // for this build (the call names none): TwoD, the view the property panel draws a
            // part's main symbol in (PnlGeneralLogic).
            Dictionary<string, BasicFigureContainer> libId_BfcMainSym =
                CircuitDesignPresentor.Helper.Library.DBCommand.GetMainSymbolFcMapByLibraryIds(newCPinfos.Keys, SymbolViewType.TwoD);
            // Keys returned by the symbol lookup that have no collected PartSymbolInfo, or that
            // have incomplete data, are skipped.
            foreach (string cpid in libId_BfcMainSym.Keys)
            {
                BasicFigureContainer bfc_MainSym = libId_BfcMainSym[cpid];

                if (bfc_MainSym == null) continue;
                if (bfc_MainSym.DefaultFigures == null) continue;

                if (!newCPinfos.ContainsKey(cpid)) continue;
                PartSymbolInfo cpinfo = newCPinfos[cpid];
                if (cpinfo == null) continue;
                if (cpinfo.Schm == null) continue;
                if (cpinfo.Enty == null) continue;
                SystemVariables sysVar = FindSettings.SystemVariableConvertor(cpinfo.Type);
                Color sysVarColor = FindSettings.LineColor(design.Project.Setting, sysVar.ToString());
                PenDecoration pencDeco = FindSettings.LineStyle(design.Project.Setting, sysVar.ToString());
                DashStyle sysVarDash = SettingUtility.GetDashStyle((short) pencDeco.LinePattern);

                // Only untagged default figures are drawn.
                List<IFigure> defaultFigures =
                    bfc_MainSym.DefaultFigures.Where(f => f.Tag == null).ToList();
                CompoundFigure cf = new CompoundFigure(defaultFigures);
                cf.UniqueName = cpinfo.ModelId;
                cf.Category = (int) EntityType.PartETC;

                // Each child of the compound takes the stroke colour of the library figure at the
                // same index; the compound's own pen is then set from the settings.
                int count = defaultFigures.Count;
                for (int i = 0; i < count; i++)
                {
                    if (cf.Figures.IsValidIndex(i) || defaultFigures.IsValidIndex(i))
                        cf.Figures[i].StrokeColor = defaultFigures[i].StrokeColor;
                }

                cf.StrokeColor = sysVarColor;
                cf.StrokeThickness = pencDeco.LineThickness;
                cf.StrokeDashStyle = sysVarDash;

                // The symbol is centred under the connector outline with the 5.5 gap.
                // SetBoundBoxes after Move keeps cf.FitBox current for the text placement below.
                Vector2D mag = MoveVector(connF.FitBox, cf.FitBox);

                cf.Move(mag);
                cf.SetBoundBoxes();

                eoi.CreateFigures.Add(new Pair<IFigure, string>(cf, MfgLayerCategory.Connector.ToString()));

                // _schm and _bnd retarget the shared creator to this sub-part, and its Name text
                // is placed in the moved symbol's box.
                tc._attr = "Name";
                tc._schm = cpinfo.Schm;
                tc._bnd = cf.FitBox;
                String name = "";
                // The Name text shows the manufacturer, and stays empty when the entity is not a
                // Whpa.
                Whpa part = cpinfo.Enty as Whpa;
                if (part != null)
                    name = part.Manufacturer;
                eoi.TextActions.AddRange(tc.CreateActions(name, null));

                if (!string.IsNullOrEmpty(cpinfo.Enty.OptionExpression))
                {
                    tc._attr = "Option";
                    eoi.TextActions.AddRange(tc.CreateActions(cpinfo.Enty.OptionExpression, null));
                }
            }
        }

        /// <summary>
        /// Lays out per-cavity three-row info tables on a grid of rows × cols, left to right and
        /// then top to bottom, starting one gap inside (x, y). Placing stops once every entry of
        /// cavPais is used. With a row height of 4.5 the gap is 0.45, and each table sits
        /// cvtyInfoTblWidth + 0.45 to the right of the previous one.
        /// </summary>
        private static void CreateCavityAndTables(EntityOperationInfo eoi,
            ICircuitDesign design, SchmConn connSchm, List<PartAdditionInfo> cavPais,
            double x, double y, int rows, int cols, double cvtyInfoTblWidth, double cvtyInfoTblHeight,
            double oneRowHeight, List<double> colWidths)
        {
            string layerName = MfgLayerCategory.Connector.ToString();
            // The gap is 10% of a row height, the same padding CreateConnectorF adds around each
            // table.
            double gap = oneRowHeight * 0.1;
            double nextX = x + gap; // Cavity Info Tables are aligned in left of caivty
            double nextY = y - gap; // Cavity Info Tables are aligned in top of caivty

            int pcnt = cavPais.Count;
            int pi = 0;

            Color revColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor); //Cavity Number Text Color

            for (int row = 0; row < rows; row++)
            {
                for (int col = 0; col < cols; col++)
                {
                    // break leaves only the column loop, so the remaining rows still step nextY
                    // down but place nothing.
                    if (pi == pcnt)
                    {
                        break;
                    }

                    PartAdditionInfo pai = cavPais[pi];
                    // Cavities are numbered from 1 by position unless the assignment figure is a
                    // text, whose Text is used instead.
                    string cavityNumber = (pi + 1).ToString();

                    IText tempText = pai.AssignmentFigure as IText;
                    if (tempText != null) cavityNumber = tempText.Text;
                    Pair<IFigure, IFigure> pairO = CreateCavityAndCavityInfoTable(design, cavityNumber,
                        nextX, nextY, oneRowHeight, colWidths, revColor);

                    // Each cavity yields a Cavity entity for the number text and a
                    // CavityInfomationTable entity for the cell compound, both parented to the
                    // connector.
                    SchmConn childConnSchm1 = new SchmConn
                        { Type = (int)EntityType.Cavity, ParentId = connSchm.Id };
                    SchmConn childConnSchm2 = new SchmConn
                        { Type = (int)EntityType.CavityInfomationTable, ParentId = connSchm.Id };

                    IFigure childConnFig1 = pairO.FirstItem;
                    IFigure childConnFig2 = pairO.SecondItem;

                    childConnFig1.UniqueName = childConnSchm1.Id;
                    childConnFig1.Category = childConnSchm1.Type;
                    childConnFig2.UniqueName = childConnSchm2.Id;
                    childConnFig2.Category = childConnSchm2.Type;

                    // MatchIds links the number and the table to each other, and the connector's
                    // ChildIds records both with their tags; InsertCavityRowInfo later follows
                    // MatchIds to find a number's table.
                    childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                    childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                    connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                    connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");
                    connSchm.AddChildId(childConnSchm2);

                    eoi.CreateSchemCvties.Add(childConnSchm1);
                    eoi.CreateSchemCvties.Add(childConnSchm2);
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig1, layerName));
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig2, layerName));

                    // The next table starts one table width plus one gap to the right.
                    nextX += cvtyInfoTblWidth + gap;
                    pi++;
                }

                // Moving to the next grid row goes one table height plus one gap down and returns
                // to the left margin.
                nextY -= cvtyInfoTblHeight + gap;
                nextX = x + gap;
            }
        }

        /// <summary>
        /// Widths for the three-column per-cavity block used by CreateCavityAndCavityInfoTable:
        /// 1.5, 3.25 and 2.0 row heights, which is 6.75, 14.625 and 9.0 at 4.5, a block 30.375
        /// wide.
        /// </summary>
        public static List<double> GetCavityInfoTableColumnWiths(double rowHeight)
        {
            List<double> widths = new List<double>()
            {
                (rowHeight * 1.5), (rowHeight * 3.25), (rowHeight * 2.0)
            };

            return widths;
        }

        /// <summary>
        /// Column widths and cell tags for the single-line table, in display order. At 4.5 they are
        /// 6.75, 11.475, 14.625, 7.425, 6.75, 22.5 and 6.75, summing to 76.275. The header captions
        /// in CreateConnectorTableTopSubject are picked by the same index, and cell lookups find
        /// text positions by these tags.
        /// </summary>
        public static List<Pair<double, string>> CavitySpecCols(double rowHeight)
        {
            return new List<Pair<double, string>>
            {
                new Pair<double, string>(rowHeight * 1.5, "cit_cavity_num"),
                new Pair<double, string>(rowHeight * 2.55, "cit_wire_name"),
                new Pair<double, string>(rowHeight * 3.25, "cit_wire_mat"),
                new Pair<double, string>(rowHeight * 1.65, "cit_wire_csa"),
                new Pair<double, string>(rowHeight * 1.50, "cit_wire_color"),
                new Pair<double, string>(rowHeight * 5.0, "cit_optexp"),
                new Pair<double, string>(rowHeight * 1.5, "cit_wire_adj_len"),
            };
        }

        /// <summary>
        /// Chooses a near-square grid for numCavities tables and returns the smaller count first.
        /// Up to 3 cavities gives (1, n); 0 and negative inputs also land there. For 10, rows = 3,
        /// cols = 3 with remainder 1, so cols becomes 4, and after the swap the result is (3, 4),
        /// 12 cells for 10 tables. For 5 the result is (2, 3).
        /// </summary>
        public static Pair<int, int> GetCavityInfoTableMatrix(int numCavities)
        {
            if (numCavities <= 3)
                return new Pair<int, int>(1, numCavities);

            // The integer square root, rounded down, is the starting count.
            int rows = (int) Math.Sqrt(numCavities);
            if (rows == 0) rows = 1;
            if (rows > numCavities) rows = numCavities;
            int cols = numCavities / rows;
            int r = numCavities % rows;
            // Any remainder needs one extra column, so that rows × cols covers every cavity.
            if (cols > 0 && r > 0) cols++; //meanRemainder enforcer
            if (cols == 0) cols = 1;
            // The swap leaves cols no larger than rows, so the pair is ordered smaller, larger.
            if (cols > rows) UsefulUtil.Swap(ref cols, ref rows);
            return new Pair<int, int>(cols, rows);
        }


        //Connector Table Outline
        public static IFigure CreateConnectorF(double x, double y, int rows, int cols,
            double cvtyInfoTblWidth, double cvtyInfoTblHeight, double oneRowHeight)
        {
            // Outline for the grid layout: cols tables across and rows down, with a gap between
            // them and on every side. For two by two blocks of 30.375 × 13.5 at a row height of
            // 4.5, the right side is at x + 60.75 + 1.35 and the bottom at y - (27 + 1.35); the
            // top-left corner is (x, y) itself.
            double gap = oneRowHeight * 0.1;

            double left = x;
            double right = x + (cvtyInfoTblWidth * cols + gap * (cols + 1));
            double bottom = y - (cvtyInfoTblHeight * rows + gap * (rows + 1));
            double top = y;

            RectangleFigure rf = new RectangleFigure(left, bottom, right, top);

            return rf;
        }

        //Connector Table Outline
        public static IFigure CreateConnectorByRow(double x, double y, double rowHeight,
            double colWidth, int rows)
        {
            // Outline for the single-column table: the rows data rows plus one header row, padded
            // by one gap on every side. With a row height of 4.5, a width of 76.275 and 3 rows, it
            // spans x - 0.45 to x + 76.725 across and y + 0.45 down to y - 18.45.
            double gap = rowHeight * 0.1;

            double left = x - gap;
            double right = x + colWidth + gap;
            // The +1 reserves the header row that every CreateCavitySpecTable overload except the
            // edit-model one draws at y.
            double bottom = y - ((rows + 1) * rowHeight + gap);
            double top = y + gap;

            RectangleFigure rf = new RectangleFigure(left, bottom, right, top);

            return rf;
        }

        /// <summary>
        /// Inserts rows for the cavity numbers that EditHelper.UpdateCavityNumbers reports as new.
        /// The rows go just below the rows of the last wire input's cavity. Every figure below that
        /// point moves down by one row per new cavity, and the outline is lengthened by the same
        /// total. uptConnF receives the lengthened outline copy, or stays null when nothing is
        /// inserted or the outline is not a RectangleFigure.
        /// </summary>
        public static void UpdateCavityInfoRows(IEditModel em, List<AbstractAction> aas, string connectorId,
            Color cavityColor, bool selConnector, out IFigure uptConnF)
        {
            uptConnF = null;
            ICircuitDesign design = em.Design;
            string primeShemId = em.LibraryId;

            List<TextFigure> exCavityFs = EditHelper.GetCavityFs(design, connectorId);
            if (exCavityFs.Count == 0) return;

            double oneRowHeight = CavityInfoRowHeight;

            // Entities other than connectors are treated as having one cavity.
            int numOfCavities = 1;
            if (em.Type == (int) EntityType.Connector)
                numOfCavities = em.NumOfCavities;

            List<WireInputData> wireInputs = EditHelper.GetWireInputDatum(design, connectorId);
            List<string> newCavityNums =
                EditHelper.UpdateCavityNumbers(wireInputs, exCavityFs, numOfCavities);
            // wireInputs must hold at least one entry, because the last one is read by index; its
            // cavity number decides where the new rows go.
            string lastCav = wireInputs[wireInputs.Count - 1].CavityNum;
            InsertCavityInfo ici = InsertCavityRowInfo(design, exCavityFs, lastCav, oneRowHeight);
            if (ici == null) return;

            // First() throws on an empty collection. The new rows are parented to the first new
            // schematic, and their ids are added to its ChildIds.
            SchmConn labelSchm = em.SchmFac.OrgSchms.Values.First();
            if (labelSchm == null) return;
            SchmConn connSchm = em.SchmFac.NewSchms.Values.First();
            if (connSchm == null) return;

            double insertX = ici.InsertX;
            double insertY = ici.InsertY;
            List<Pair<double, string>> cvtySpecCols = CavitySpecCols(oneRowHeight);
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector.ToString());
            ISelectionService ss = design.Presentor.SelectionService;

            // New rows stack downward from the insert point, one row height apart, in the order
            // UpdateCavityNumbers returned them.
            foreach (string cavityNumber in newCavityNums)
            {
                Pair<IFigure, IFigure> pairO = CreateCavityRow(design, cavityNumber,
                    insertX, insertY, oneRowHeight, cvtySpecCols, cavityColor);
                SchmConn childConnSchm1 = new SchmConn
                    { Type = (int) EntityType.Cavity, ParentId = connSchm.Id };
                SchmConn childConnSchm2 = new SchmConn
                    { Type = (int) EntityType.CavityInfomationTable, ParentId = connSchm.Id };

                IFigure childConnFig1 = pairO.FirstItem;
                IFigure childConnFig2 = pairO.SecondItem;

                childConnFig1.UniqueName = childConnSchm1.Id;
                childConnFig1.Category = childConnSchm1.Type;
                childConnFig2.UniqueName = childConnSchm2.Id;
                childConnFig2.Category = childConnSchm2.Type;

                childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");

                aas.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, childConnSchm1));
                aas.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, childConnSchm2));
                aas.Add(new CreateFigureOnLayerAction(childConnFig1, layer, ss));
                aas.Add(new CreateFigureOnLayerAction(childConnFig2, layer, ss));
                // Keeps each new row directly below the previous one, so n new rows occupy n row
                // heights.
                insertY -= oneRowHeight;
            }

            // Every figure below the insert point moves down to make room for the new rows.
            foreach (IFigure f in ici.Moves)
            {
                // The shift equals the space taken by the new rows: two new cavities at 4.5 move
                // everything below by -9.
                aas.Add(new MoveAction(f, new Vector2D(0, -oneRowHeight * newCavityNums.Count)));
            }

            // The outline is found by the connector id on the Connector layer. When it is a
            // rectangle, a copy with Y1 lowered by the same total replaces it through
            // ChangeFigureAction, and with selConnector the figure controller is kept in step with
            // the swap.
            IFigure nc = layer.FindFigure(connectorId);
            IFigureController ctr = AppHelper.Controller(design, connectorId);
            IFigure ef = nc;
            RectangleFigure efx = ef as RectangleFigure;
            if (efx != null)
            {
                IFigure f2 = ef.Copy();
                RectangleFigure f2x = f2 as RectangleFigure;
                // Lowering Y1 by the same total stretches the outline to cover the rows that were
                // pushed down.
                f2x.Y1 -= oneRowHeight * newCavityNums.Count;
                if (selConnector)
                {
                    aas.Add(new ChangeFigureAction(ef, f2, layer, ss)
                    {
                        ControllerMaintainAction = new ControllerMaintainAction(ss, ctr, ef, f2)
                    });
                }
                else
                {
                    aas.Add(new ChangeFigureAction(ef, f2, layer, ss));
                }

                uptConnF = f2;
            }
        }

        /// <summary>
        /// Adds one row carrying cavityNumber directly under the lowest existing row with that
        /// number, moving lower figures down by one row and lengthening the outline. Unlike
        /// UpdateCavityInfoRows, the connector schematic is replaced by an updated copy that holds
        /// the two new children.
        /// </summary>
        public static void InsertMultibindedCavityInfoRow(ICircuitDesign design, List<AbstractAction> aas,
            string connectorId, string cavityNumber, double rowHeight, Color cavityColor)
        {
            SchmConn cnctSchm = FindQueries.Schm(design, connectorId);
            if (cnctSchm == null) return;

            List<TextFigure> exCavityFs = EditHelper.GetCavityFs(design, connectorId);
            if (exCavityFs.Count == 0) return;
            // A null result means no cavity text carries this number, and then nothing is queued.
            InsertCavityInfo ici = InsertCavityRowInfo(design, exCavityFs, cavityNumber, rowHeight);
            if (ici == null) return;

            double insertX = ici.InsertX;
            double insertY = ici.InsertY;
            List<Pair<double, string>> cvtySpecCols = CavitySpecCols(rowHeight);
            // A copy so the original stays intact as the old side of the UpdateEntityAction below.
            SchmConn connSchm = new SchmConn(cnctSchm);
            Pair<IFigure, IFigure> pairO = CreateCavityRow(design, cavityNumber,
                insertX, insertY, rowHeight, cvtySpecCols, cavityColor);
            SchmConn childConnSchm1 = new SchmConn
                { Type = (int) EntityType.Cavity, ParentId = connSchm.Id };
            SchmConn childConnSchm2 = new SchmConn
                { Type = (int) EntityType.CavityInfomationTable, ParentId = connSchm.Id };
            IFigure childConnFig1 = pairO.FirstItem;
            IFigure childConnFig2 = pairO.SecondItem;

            childConnFig1.UniqueName = childConnSchm1.Id;
            childConnFig1.Category = childConnSchm1.Type;
            childConnFig2.UniqueName = childConnSchm2.Id;
            childConnFig2.Category = childConnSchm2.Type;
            childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
            childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
            connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
            connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);
            ISelectionService ss = design.Presentor.SelectionService;

            // The connector update is queued before the children's creation, followed by their
            // figures and then the moves.
            aas.Add(new UpdateEntityAction(design.CDocument.SchematicConnMgr, cnctSchm, connSchm));
            aas.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, childConnSchm1));
            aas.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, childConnSchm2));
            aas.Add(new CreateFigureOnLayerAction(childConnFig1, layer, ss));
            aas.Add(new CreateFigureOnLayerAction(childConnFig2, layer, ss));

            foreach (IFigure f in ici.Moves)
            {
                // Exactly one row height, since exactly one row is inserted.
                aas.Add(new MoveAction(f, new Vector2D(0, -rowHeight)));
            }


            IFigure nc = layer.FindFigure(connectorId);
            IFigureController ctr = AppHelper.Controller(design, connectorId);

            IFigure ef = nc;
            RectangleFigure efx = ef as RectangleFigure;
            if (efx != null)
            {
                IFigure f2 = ef.Copy();
                RectangleFigure f2x = f2 as RectangleFigure;

                // SetBoundBoxes after changing Y1 keeps the copy's bounds in line with its new
                // size.
                f2x.Y1 -= rowHeight;
                f2.SetBoundBoxes();

                aas.Add(new ChangeFigureAction(ef, f2, layer, ss)
                {
                    ControllerMaintainAction = new ControllerMaintainAction(ss, ctr, ef, f2)
                });
            }
        }

        /// <summary>
        /// Finds the insert point and the figures to move for a row placed after cavityNumber.
        /// Among the tables matched to texts equal to cavityNumber, the lowest bottom (min Y1) and
        /// leftmost X1 of each table's first figure become the insert point. Every cavity row whose
        /// table bottom lies at or below insert Y minus one row height is listed to move, together
        /// with its text and child figures. Returns null when no text matches.
        /// </summary>
        public static InsertCavityInfo InsertCavityRowInfo(ICircuitDesign design,
            List<TextFigure> cavityTxts, string cavityNumber, double rowHeight)
        {
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            InsertCavityInfo ici = new InsertCavityInfo();
            // Exact, case-sensitive text match; a cavity with several wire rows yields several
            // ids.
            List<string> matchedIds = new List<string>(cavityTxts
                .Where(tr => tr.Text.Equals(cavityNumber))
                .Select(tr => tr.UniqueName));

            if (matchedIds.Count == 0) //for old document
                return null;

            // Starting at MaxValue lets the first rectangle found set both values. If no matched
            // table is a CompoundFigure, both stay at MaxValue.
            double compX = double.MaxValue;
            double compY = double.MaxValue;
            foreach (string id in matchedIds)
            {
                SchmConn schm = FindQueries.Schm(design, id);
                foreach (string mchdId in schm.MatchIds.Keys)
                {
                    string matchedId = mchdId;
                    CompoundFigure compFig = layer.FindFigure(matchedId) as CompoundFigure;
                    if (compFig == null) continue;
                    foreach (IFigure f in compFig.Figures)
                    {
                        IRect rfx = compFig.Figures[0] as IRect; //First figure is always rectangle
                        if (rfx == null)
                        {
                        }
                        else
                        {
                            if (rfx.X1 < compX)
                                compX = rfx.X1;
                            if (rfx.Y1 < compY)
                                compY = rfx.Y1;
                        }
                    }
                }
            }

            // Rows below the insert point have bottoms at or under this value. With matching rows
            // whose bottom is at 45.5 and a row height of 4.5, the limit is 41: a row with its
            // bottom at 41 moves, while the matching rows, whose bottom is 45.5, stay.
            double last_rfy1 = compY - rowHeight;
            foreach (TextFigure tf in cavityTxts)
            {
                SchmConn tfSchm = FindQueries.Schm(design, tf.UniqueName);
                foreach (string mchdId in tfSchm.MatchIds.Keys)
                {
                    string matchedId = mchdId;
                    CompoundFigure compFig = layer.FindFigure(matchedId) as CompoundFigure;
                    if (compFig == null) continue;
                    if (compFig.Figures.Count == 0) continue;
                    IRect rfx = compFig.Figures[0] as IRect;
                    if (rfx == null) continue;
                    // Rows at or above the insert point stay where they are.
                    if (rfx.Y1 > last_rfy1) continue;
                    // Children of the cavity text, such as wire names and their spec texts, move
                    // with the row so they stay inside its cells.
                    List<SchmConn> childSchms = EditHelper.FindAllChilds(design, tfSchm);
                    foreach (SchmConn cSchm in childSchms)
                    {
                        IFigure cf = layer.FindFigure(cSchm.Id);
                        if (cf != null)
                            ici.Moves.Add(cf);
                    }

                    ici.Moves.Add(tf);
                    ici.Moves.Add(compFig);
                }
            }

            // The new row's top edge is the lowest matching row's bottom edge, and its left edge
            // is shared with the table.
            ici.InsertX = compX;
            ici.InsertY = compY;
            return ici;
        }

        /// <summary>
        /// Rebuilds the rows of an edited connector without a header. Every figure listed in
        /// newConnSchm.ChildIds is queued for deletion and the list is cleared. Rows numbered 1 to
        /// rows are then created from y downward, one row height apart, each registered and queued
        /// as two entities and two figures.
        /// </summary>
        public static void CreateCavitySpecTable(List<AbstractAction> actions, Gui.Property.IEditModel em,
            SchmConn newConnSchm, double x, double y, double rowHeight, int rows,
            List<Pair<double, string>> cols, Color cavityColor)
        {
            ILayer layer = AppHelper.GetLayer(em.Design, MfgLayerCategory.Connector);
            ISelectionService ss = em.Design.Presentor.SelectionService;

            double nextX = x;
            double nextY = y;

            Color revColor = GraphicsHelper
                .GetComplementaryColor(em.Design.Presentor.View.SurfaceColor); //Cavity Number Text Color

            //Prev system delete
            foreach (string id in newConnSchm.ChildIds.Keys)
            {
                // Ids without a figure on the Connector layer are skipped; only figures are queued
                // for deletion here.
                IFigure f = layer.FindFigure(id);
                if (f == null) continue;
                actions.Add(new DeleteFigureOnLayerAction(f, layer, ss));
            }

            // Cleared before the new rows are added, so ChildIds afterwards lists only the rows
            // built here.
            newConnSchm.ChildIds.Clear();

            // Numbers come from the loop index, not from the old rows, so a table rebuilt with 4
            // rows is always numbered 1 to 4.
            for (int i = 0; i < rows; i++)
            {
                Pair<IFigure, IFigure> pairO = CreateCavityRow(em.Design, (i + 1).ToString(),
                    x, nextY, rowHeight, cols, cavityColor);
                SchmConn childConnSchm1 = new SchmConn
                    { Type = (int) EntityType.Cavity, ParentId = newConnSchm.Id };
                SchmConn childConnSchm2 = new SchmConn
                    { Type = (int) EntityType.CavityInfomationTable, ParentId = newConnSchm.Id };
                IFigure childConnFig1 = pairO.FirstItem;
                IFigure childConnFig2 = pairO.SecondItem;

                childConnFig1.UniqueName = childConnSchm1.Id;
                childConnFig1.Category = childConnSchm1.Type;
                childConnFig2.UniqueName = childConnSchm2.Id;
                childConnFig2.Category = childConnSchm2.Type;
                childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                newConnSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                newConnSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");

                actions.Add(new CreateEntityAction(em.Design.CDocument.SchematicConnMgr, childConnSchm1));
                actions.Add(new CreateEntityAction(em.Design.CDocument.SchematicConnMgr, childConnSchm2));
                actions.Add(new CreateFigureOnLayerAction(childConnFig1, layer, ss));
                actions.Add(new CreateFigureOnLayerAction(childConnFig2, layer, ss));

                nextY -= rowHeight;
            }
        }

        /// <summary>
        /// Builds the header row at y, then data rows from y - rowHeight downward, with cavities
        /// ordered by key left-padded to seven '0's. An empty cavity gets one bare row, and a
        /// cavity with wires gets one row per wire, each carrying a wire name and spec texts.
        /// Returns before anything is added when cm.Cavities is null or empty, and after the header
        /// when the wire spec map is unavailable.
        /// </summary>
        public static void CreateCavitySpecTable(ICircuitDesign design, SchmConn connSchm,
            EntityOperationInfo eoi,
            double x, double y, double rowHeight, ConnectorManager cm,
            List<Pair<double, string>> cols, Color cavityColor)
        {
            // With no cavities, not even the header is created.
            if (cm.Cavities == null) return;
            if (cm.Cavities.Count == 0) return;

            // A zero vector: wire texts stay where they are centred in their cells.
            Vector2D mv = new Vector2D(0, 0);
            string layerName = MfgLayerCategory.Connector.ToString();

            ISelectionService ss = design.Presentor.SelectionService;
            EntityManager eMgr = design.CDocument.SchematicConnMgr;

            Dictionary<string, List<WireData>> cvties = cm.Cavities;
            double nextX = x;
            // The first data row sits one row below the header.
            double nextY = y - rowHeight;

            Color revColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor); //Cavity Number Text Color

            // The header returns one compound of cell rectangles and a separate text per caption,
            // so each caption can get its own schematic entity.
            Pair<IFigure, List<IFigure>> pairO =
                CreateConnectorTableTopSubject(design, x, y, rowHeight, cols, revColor);
            IFigure cvtyTblTopSbjRowF = pairO.FirstItem;
            List<IFigure> cvtyTblTopSbjRowTxtFs = pairO.SecondItem;

            #region Table_Top_Subject

            // The header row and its caption texts form a second level: captions are children of
            // the header entity, not of the connector.
            SchmConn cvtyTblTopSbjRowConnSchm = new SchmConn
                { Type = (int) EntityType.CavityInfomationTable_TopSubjectRow, ParentId = connSchm.Id };
            SetTypes(cvtyTblTopSbjRowConnSchm, cvtyTblTopSbjRowF);

            //Every Sub for Top Row is On Eo Actions
            eoi.CreateFigures.Add(new Pair<IFigure, string>(cvtyTblTopSbjRowF, layerName));
            eoi.CreateSchemCvties.Add(cvtyTblTopSbjRowConnSchm);
            // The connector lists the header under "cit_subject_row", alongside the cavity rows'
            // "cit_cavity_num" and "cit_row" entries.
            connSchm.ChildIds.Add(cvtyTblTopSbjRowConnSchm.Id, "cit_subject_row");


            // Every caption text becomes a TopSubjectRowText child of the header entity, recorded
            // with the tag "cit_subject_row_txt".
            foreach (IFigure rf in cvtyTblTopSbjRowTxtFs)
            {
                SchmConn cntSchm = new SchmConn
                {
                    Type = (int) EntityType.CavityInfomationTable_TopSubjectRowText,
                    ParentId = cvtyTblTopSbjRowConnSchm.Id
                };

                eoi.CreateFigures.Add(new Pair<IFigure, string>(rf, layerName));
                eoi.CreateSchemCvties.Add(cntSchm);
                cvtyTblTopSbjRowConnSchm.ChildIds.Add(cntSchm.Id, "cit_subject_row_txt");
                SetTypes(cntSchm, rf);
            }

            #endregion

            // This map from material + CSA + colour strings to wire library ids is how
            // CreateContactEntity finds a wire's library entry; without it no data rows are built.
            Dictionary<string, string> specToWireIds = OperatorUtil.GetWireSpecs();
            if (specToWireIds == null) return;
            // Splitting on these characters keeps the first bracketed part of the option code:
            // "A(B)C" splits into "A", "B" and "C", and the cell shows "B". A code without
            // brackets has no second part and is shown whole.
            char[] parathNetters = new char[] {'[', '(', '{', '<', ']', ')', '}', '>'};
            // Padding makes numeric keys sort by value: "2" becomes "0000002" and "10" becomes
            // "0000010", so 2 comes before 10. Keys of seven or more characters are compared
            // unchanged.
            Dictionary<string, List<WireData>> sortedCavties =
                cvties.Select(cav => new
                {
                    cav = cav,
                    cavKey = cav.Key.PadLeft(7, '0')
                })
                .OrderBy(a => a.cavKey)
                .Select(a => new
                    {
                        key = a.cav.Key,
                        val = a.cav.Value
                    })
                .ToDictionary(c => c.key, c => c.val);
            foreach (string cavKey in sortedCavties.Keys)
            {
                // A cavity without wires still gets a numbered row, so every cavity appears in the
                // table.
                if (sortedCavties[cavKey].Count == 0) //If it does not have Wire
                {
                    Pair<IFigure, IFigure> rowPair = CreateCavityRow(design, cavKey,
                        x, nextY, rowHeight, cols, cavityColor);

                    SchmConn childConnSchm1 = new SchmConn
                        { Type = (int) EntityType.Cavity, ParentId = connSchm.Id };
                    SchmConn childConnSchm2 = new SchmConn
                        { Type = (int) EntityType.CavityInfomationTable, ParentId = connSchm.Id };

                    IFigure childConnFig1 = rowPair.FirstItem;
                    IFigure childConnFig2 = rowPair.SecondItem;

                    SetTypes(childConnSchm1, childConnFig1);
                    SetTypes(childConnSchm2, childConnFig2);

                    childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                    childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                    connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                    connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");
                    nextY -= rowHeight;

                    eoi.CreateSchemCvties.Add(childConnSchm1);
                    eoi.CreateSchemCvties.Add(childConnSchm2);
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig1, layerName));
                    eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig2, layerName));
                }
                else //It has wires
                {
                    // Each wire gets its own row repeating the cavity number, matching the row
                    // count used to size the outline.
                    foreach (WireData wire in sortedCavties[cavKey])
                    {
                        Pair<IFigure, IFigure> rowPair = CreateCavityRow(design, cavKey,
                            x, nextY, rowHeight, cols, cavityColor);

                        SchmConn childConnSchm1 = new SchmConn
                            { Type = (int) EntityType.Cavity, ParentId = connSchm.Id };
                        SchmConn childConnSchm2 = new SchmConn
                            { Type = (int) EntityType.CavityInfomationTable, ParentId = connSchm.Id };

                        IFigure childConnFig1 = rowPair.FirstItem;
                        IFigure childConnFig2 = rowPair.SecondItem;

                        SetTypes(childConnSchm1, childConnFig1);
                        SetTypes(childConnSchm2, childConnFig2);

                        childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                        childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                        connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                        connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");
                        nextY -= rowHeight;
                        if (wire != null)
                        {
                            // CavityNum is read back from the row's number text, which was created
                            // from cavKey.
                            WireInputData wi = new WireInputData
                            {
                                CavityId = childConnFig1.UniqueName,
                                CavityNum = (childConnFig1 as IText).Text
                            };
                            wi.Material = wire.MAT;
                            wi.Name = wire.WIRE;
                            wi.Csa = wire.SQUA.ToString();
                            wi.Color = wire.COL;
                            wi.OptionExpression = wire.APPCODE;

                            // Compared against an empty old value, a wire with a WIRE name gives
                            // 1, so SetWireName creates a fresh name and contact. An empty name
                            // gives -1, and SetWireName's last branch applies.
                            int cud = GetCUD(string.Empty, wi.Name);
                            // 0.575 of a row height, 2.5875 at 4.5, a little smaller than the
                            // 0.635 used for header captions.
                            double textHeight = rowHeight * 0.575;
                            SchmConn wSchm = SetWireName(design, cud, childConnSchm1, wi, textHeight,
                                specToWireIds, eoi.EtcActions,
                                mv, childConnFig2);
                            // wSchm is null when no library wire matches the MAT + SQUA + COL key,
                            // and then none of the spec texts are added.
                            if (wSchm != null)
                            {
                                // Split runs twice here: once to test for a second part and once
                                // to take it.
                                string cellOpt = wire.APPCODE.Split(parathNetters).IsValidIndex(1)
                                    ? wire.APPCODE.Split(parathNetters)[1]
                                    : wire.APPCODE;
                                //Mat..
                                AddWireSpecElement(design, childConnSchm1, wSchm, wire.MAT,
                                    "cit_wire_mat", textHeight, 2, Color.Cyan,
                                    eoi.EtcActions, mv, childConnFig2);

                                //Csa
                                AddWireSpecElement(design, childConnSchm1, wSchm, wire.SQUA.ToString(),
                                    "cit_wire_csa", textHeight, 2, Color.Cyan,
                                    eoi.EtcActions, mv, childConnFig2);

                                //Color
                                AddWireSpecElement(design, childConnSchm1, wSchm, wire.COL,
                                    "cit_wire_color", textHeight, 2, Color.Cyan,
                                    eoi.EtcActions, mv, childConnFig2);
                                //OptExprssion
                                AddWireSpecElement(design, childConnSchm1, wSchm, cellOpt,
                                    "cit_optexp", textHeight, 2, Color.FromArgb(255, 255, 128),
                                    eoi.EtcActions, mv, childConnFig2);
                            }
                        }

                        // Row entities go into the info after their wire texts have been added to
                        // EtcActions.
                        eoi.CreateSchemCvties.Add(childConnSchm1);
                        eoi.CreateSchemCvties.Add(childConnSchm2);
                        eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig1, layerName));
                        eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig2, layerName));
                    }
                }
            }
        }

        /// <summary>
        /// Same layout as the eoi overload, but everything is queued directly as actions and every
        /// row and wire text is shifted by mv, as is the header row.
        /// </summary>
        public static void CreateCavitySpecTable(ICircuitDesign design,
            SchmConn connSchm, List<AbstractAction> actions,
            double x, double y, double rowHeight,
            ConnectorManager cm, List<Pair<double, string>> cols, Color cavityColor,
            Vector2D mv)
        {
            // The action form needs the ILayer object itself, so it is resolved once here for
            // every CreateFigureOnLayerAction.
            string layerName = MfgLayerCategory.Connector.ToString();
            ILayer layer = AppHelper.GetLayer(design, layerName);
            ISelectionService ss = design.Presentor.SelectionService;
            EntityManager eMgr = design.CDocument.SchematicConnMgr;

            Dictionary<string, List<WireData>> cvties = cm.Cavities;
            double nextX = x;
            double nextY = y - rowHeight;

            Color revColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor); //Cavity Number Text Color

            Pair<IFigure, List<IFigure>> pairO =
                CreateConnectorTableTopSubject(design, x, y, rowHeight, cols, revColor);
            IFigure cvtyTblTopSbjRowF = pairO.FirstItem;
            List<IFigure> cvtyTblTopSbjRowTxtFs = pairO.SecondItem;

            #region Table_Top_Subject

            SchmConn cvtyTblTopSbjRowConnSchm = new SchmConn
                { Type = (int) EntityType.CavityInfomationTable_TopSubjectRow, ParentId = connSchm.Id };
            SetTypes(cvtyTblTopSbjRowConnSchm, cvtyTblTopSbjRowF);
            // The header is moved before its creation action is queued, so the figure enters the
            // layer at the shifted place.
            if (mv != null)
            {
                cvtyTblTopSbjRowF.Move(mv);
                cvtyTblTopSbjRowF.SetBoundBoxes();
            }
            // In this overload the header figure is queued before its entity, whereas the data
            // rows below queue entities first.
            actions.Add(new CreateFigureOnLayerAction(cvtyTblTopSbjRowF, layer, ss));
            actions.Add(new CreateEntityAction(eMgr, cvtyTblTopSbjRowConnSchm));
            connSchm.ChildIds.Add(cvtyTblTopSbjRowConnSchm.Id, "cit_subject_row");

            foreach (IFigure rf in cvtyTblTopSbjRowTxtFs)
            {
                SchmConn cntSchm = new SchmConn
                {
                    Type = (int) EntityType.CavityInfomationTable_TopSubjectRowText,
                    ParentId = cvtyTblTopSbjRowConnSchm.Id
                };
                SetTypes(cntSchm, rf);
                if (mv != null)
                {
                    rf.Move(mv);
                    rf.SetBoundBoxes();
                }
                actions.Add(new CreateFigureOnLayerAction(rf, layer, ss));
                actions.Add(new CreateEntityAction(eMgr, cntSchm));
                cvtyTblTopSbjRowConnSchm.ChildIds.Add(cntSchm.Id, "cit_subject_row_txt");
            }

            #endregion

            // Same early stop as the EntityOperationInfo overload: without the spec map only the
            // header is queued.
            Dictionary<string, string> specToWireIds = OperatorUtil.GetWireSpecs();
            if (specToWireIds == null) return;
            char[] parathNetters = new char[] {'[', '(', '{', '<', ']', ')', '}', '>'};
            Dictionary<string, List<WireData>> sortedCavties =
                cvties.Select(cav => new
                {
                    cav = cav,
                    cavKey = cav.Key.PadLeft(7, '0')
                })
                .OrderBy(a => a.cavKey)
                .Select(a => new
                    {
                        key = a.cav.Key,
                        val = a.cav.Value
                    })
                .ToDictionary(c => c.key, c => c.val);
            // Same ordering and row rules as the EntityOperationInfo overload; only the output
            // form and the mv shift differ.
            foreach (string cavKey in sortedCavties.Keys)
            {
                if (sortedCavties[cavKey].Count == 0) //If it does not have Wire
                {
                    Pair<IFigure, IFigure> rowPair = CreateCavityRow(design, cavKey,
                        x, nextY, rowHeight, cols, cavityColor);
                    SchmConn childConnSchm1 = new SchmConn
                        { Type = (int) EntityType.Cavity, ParentId = connSchm.Id };
                    SchmConn childConnSchm2 = new SchmConn
                        { Type = (int) EntityType.CavityInfomationTable, ParentId = connSchm.Id };
                    IFigure childConnFig1 = rowPair.FirstItem;
                    IFigure childConnFig2 = rowPair.SecondItem;

                    SetTypes(childConnSchm1, childConnFig1);
                    SetTypes(childConnSchm2, childConnFig2);

                    childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                    childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                    connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                    connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");
                    nextY -= rowHeight;

                    // Rows are moved after creation and before queueing, and empty rows carry no
                    // text to shift.
                    if (mv != null)
                    {
                        childConnFig1.Move(mv);
                        childConnFig1.SetBoundBoxes();
                        childConnFig2.Move(mv);
                        childConnFig2.SetBoundBoxes();
                    }

                    // Entities are queued before figures, so each figure's UniqueName refers to an
                    // existing schematic when the actions run in order.
                    actions.Add(new CreateEntityAction(eMgr, childConnSchm1));
                    actions.Add(new CreateEntityAction(eMgr, childConnSchm2));
                    actions.Add(new CreateFigureOnLayerAction(childConnFig1, layer, ss));
                    actions.Add(new CreateFigureOnLayerAction(childConnFig2, layer, ss));
                }
                else //It has wires
                {
                    // One row per wire, as in the EntityOperationInfo overload.
                    foreach (WireData wire in sortedCavties[cavKey])
                    {
                        Pair<IFigure, IFigure> rowPair = CreateCavityRow(design, cavKey,
                            x, nextY, rowHeight, cols, cavityColor);
                        SchmConn childConnSchm1 = new SchmConn
                            { Type = (int) EntityType.Cavity, ParentId = connSchm.Id };
                        SchmConn childConnSchm2 = new SchmConn
                            { Type = (int) EntityType.CavityInfomationTable, ParentId = connSchm.Id };
                        IFigure childConnFig1 = rowPair.FirstItem;
                        IFigure childConnFig2 = rowPair.SecondItem;

                        SetTypes(childConnSchm1, childConnFig1);
                        SetTypes(childConnSchm2, childConnFig2);

                        childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                        childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                        connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                        connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");
                        nextY -= rowHeight;

                        if (wire != null)
                        {
                            WireInputData wi = new WireInputData
                            {
                                CavityId = childConnFig1.UniqueName,
                                CavityNum = (childConnFig1 as IText).Text
                            };
                            wi.Material = wire.MAT;
                            wi.Name = wire.WIRE;
                            wi.Csa = wire.SQUA.ToString();
                            wi.Color = wire.COL;
                            wi.OptionExpression = wire.APPCODE;

                            // Wire texts look up their cell in childConnFig2 while it is still
                            // unshifted, then apply mv themselves; the row figures are moved
                            // afterwards, so texts and cells end up aligned.
                            int cud = GetCUD(string.Empty, wi.Name);
                            double textHeight = rowHeight * 0.575;
                            SchmConn wSchm = SetWireName(design, cud, childConnSchm1, wi, textHeight,
                                specToWireIds, actions,
                                mv, childConnFig2);
                            if (wSchm != null)
                            {
                                string cellOpt = wire.APPCODE.Split(parathNetters).IsValidIndex(1)
                                    ? wire.APPCODE.Split(parathNetters)[1]
                                    : wire.APPCODE;
                                //Mat..
                                AddWireSpecElement(design, childConnSchm1, wSchm, wire.MAT,
                                    "cit_wire_mat", textHeight, 2, Color.Cyan, actions, mv,
                                    childConnFig2);

                                //Csa
                                AddWireSpecElement(design, childConnSchm1, wSchm, wire.SQUA.ToString(),
                                    "cit_wire_csa", textHeight, 2, Color.Cyan, actions,
                                    mv, childConnFig2);

                                //Color
                                AddWireSpecElement(design, childConnSchm1, wSchm, wire.COL,
                                    "cit_wire_color", textHeight, 2, Color.Cyan, actions, mv,
                                    childConnFig2);
                                //OptExprssion
                                AddWireSpecElement(design, childConnSchm1, wSchm, cellOpt,
                                    "cit_optexp", textHeight, 2, Color.FromArgb(255, 255, 128),
                                    actions, mv, childConnFig2);
                            }
                        }

                        // The row figures are moved only now, after the wire texts have read the
                        // unshifted cell positions.
                        if (mv != null)
                        {
                            childConnFig1.Move(mv);
                            childConnFig1.SetBoundBoxes();
                            childConnFig2.Move(mv);
                            childConnFig2.SetBoundBoxes();
                        }

                        // Each row's wire texts are already in the list, ahead of the row's own
                        // entities and figures.
                        actions.Add(new CreateEntityAction(eMgr, childConnSchm1));
                        actions.Add(new CreateEntityAction(eMgr, childConnSchm2));
                        actions.Add(new CreateFigureOnLayerAction(childConnFig1, layer, ss));
                        actions.Add(new CreateFigureOnLayerAction(childConnFig2, layer, ss));
                    }
                }
            }
        }

        /// <summary>
        /// Builds the header and one row per usable entry of cavPais. A text assignment figure
        /// supplies the cavity number; an entry without a figure gets a running counter. Rows are
        /// sorted like the ConnectorManager overloads. The rows argument does not limit the loop.
        /// </summary>
        public static void CreateCavitySpecTable(ICircuitDesign design, SchmConn connSchm,
            EntityOperationInfo eoi,
            double x, double y, double rowHeight, int rows,
            List<Pair<double, string>> cols, Color cavityColor,
            List<PartAdditionInfo> cavPais)
        {
            string layerName = MfgLayerCategory.Connector.ToString();
            ISelectionService ss = design.Presentor.SelectionService;

            double nextX = x;
            // Data rows start one row below the header drawn at y.
            double nextY = y - rowHeight;

            Color revColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor); //Cavity Number Text Color

            Pair<IFigure, List<IFigure>> pairO = CreateConnectorTableTopSubject(
                design, x, y, rowHeight, cols, revColor);
            IFigure cvtyTblTopSbjRowF = pairO.FirstItem;
            List<IFigure> cvtyTblTopSbjRowTxtFs = pairO.SecondItem;

            #region Table_Top_Subject

            SchmConn cvtyTblTopSbjRowConnSchm = new SchmConn
                { Type = (int) EntityType.CavityInfomationTable_TopSubjectRow, ParentId = connSchm.Id };
            SetTypes(cvtyTblTopSbjRowConnSchm, cvtyTblTopSbjRowF);
            eoi.CreateFigures.Add(new Pair<IFigure, string>(cvtyTblTopSbjRowF, layerName));
            eoi.CreateSchemCvties.Add(cvtyTblTopSbjRowConnSchm);
            connSchm.ChildIds.Add(cvtyTblTopSbjRowConnSchm.Id, "cit_subject_row");

            foreach (IFigure rf in cvtyTblTopSbjRowTxtFs)
            {
                SchmConn cntSchm = new SchmConn
                {
                    Type = (int) EntityType.CavityInfomationTable_TopSubjectRowText,
                    ParentId = cvtyTblTopSbjRowConnSchm.Id
                };
                SetTypes(cntSchm, rf);
                eoi.CreateFigures.Add(new Pair<IFigure, string>(rf, layerName));
                eoi.CreateSchemCvties.Add(cntSchm);
                cvtyTblTopSbjRowConnSchm.ChildIds.Add(cntSchm.Id, "cit_subject_row_txt");
            }

            #endregion


            // The counter advances only for kept entries. For pais [no figure, text "7", no
            // figure] the keys are "1", "7" and "3", and after sorting the rows read 1, 3, 7.
            int pi = 1; //First Assign
            List<string> cavities = new List<string>();
            foreach (PartAdditionInfo pai in cavPais)
            {
                string cavKey = string.Empty;
                IFigure tf = pai.AssignmentFigure;
                if (tf != null)
                {
                    IText txt = tf as IText;
                    // An entry whose figure is not a text, or whose text is empty, is skipped
                    // without advancing the counter.
                    if (txt == null) continue;

                    string o_cav = txt.Text;
                    if (string.IsNullOrEmpty(o_cav)) continue;
                    cavKey = o_cav;
                }
                else
                {
                    // Entries without an assignment figure are numbered by position among the kept
                    // entries.
                    cavKey = pi.ToString();
                }

                pi++;
                cavities.Add(cavKey);
            }


            // Same seven-character zero padding as the other overloads, so "3" sorts before "10".
            // Duplicate keys stay, giving duplicate rows.
            var fcs = cavities.Select(cav => new { cav = cav, sortCav = cav.PadLeft(7, '0') })
                .OrderBy(a => a.sortCav);
            List<String> cavities_Sorted = fcs.Select(a => a.cav).ToList();
            Pair<IFigure, IFigure> cav1 = new Pair<IFigure, IFigure>();
            // Each key becomes one row pair, registered and stepped down exactly as in the other
            // overloads.
            foreach (string cavity in cavities_Sorted)
            {
                string cavKey = cavity;
                cav1 = CreateCavityRow(design, cavKey, x, nextY, rowHeight, cols, cavityColor);

                SchmConn childConnSchm1 = new SchmConn
                    {Type = (int) EntityType.Cavity, ParentId = connSchm.Id};
                SchmConn childConnSchm2 = new SchmConn
                    {Type = (int) EntityType.CavityInfomationTable, ParentId = connSchm.Id};

                IFigure childConnFig1 = cav1.FirstItem;
                IFigure childConnFig2 = cav1.SecondItem;
                SetTypes(childConnSchm1, childConnFig1);
                SetTypes(childConnSchm2, childConnFig2);

                childConnSchm2.MatchIds.Add(childConnSchm1.Id, "cit_cavity_num");
                childConnSchm1.MatchIds.Add(childConnSchm2.Id, "cit_row");
                connSchm.ChildIds.Add(childConnSchm1.Id, "cit_cavity_num");
                connSchm.ChildIds.Add(childConnSchm2.Id, "cit_row");


                eoi.CreateSchemCvties.Add(childConnSchm1);
                eoi.CreateSchemCvties.Add(childConnSchm2);
                eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig1, layerName));
                eoi.CreateFigures.Add(new Pair<IFigure, string>(childConnFig2, layerName));

                nextY -= rowHeight;
            }
        }
        
        /// <summary>
        /// The figure takes the schematic's id and type, which is how layer.FindFigure(schm.Id) and
        /// the Category checks elsewhere pair the two. It must run after the schematic has its
        /// final Id and Type.
        /// </summary>
        public static void SetTypes(SchmConn schm, IFigure f)
        {
            f.UniqueName = schm.Id;
            f.Category = schm.Type;
        }

        /// <summary>
        /// Compares an old value ov with a current value cv to pick an operation: both empty gives
        /// -1 (nothing), only cv set gives 1 (create), both set and different gives 2 (update),
        /// both set and equal gives -1, and only ov set gives 3 (delete).
        /// </summary>
        public static int GetCUD(string ov, string cv)
        {
            if (string.IsNullOrEmpty(ov) && string.IsNullOrEmpty(cv)) return -1;
            else if (string.IsNullOrEmpty(ov) && !string.IsNullOrEmpty(cv)) return 1;
            else if (!string.IsNullOrEmpty(ov) && !string.IsNullOrEmpty(cv))
            {
                // string.Equals compares ordinally, so "a" and "A" count as different and give 2.
                if (ov.Equals(cv)) return -1;
                else return 2;
            }
            else if (!string.IsNullOrEmpty(ov) && string.IsNullOrEmpty(cv)) return 3;

            return -1;
        }

        /// <summary>
        /// Applies the operation GetCUD picked to a cavity's wire name. 1 creates a name under a
        /// new id, 2 deletes the old name and creates a new one, and 3 deletes only. Any other
        /// value rebuilds the existing wire: its spec texts are deleted, the schematic is replaced
        /// by a clone with the same id, and the contact is rebuilt from wi. The result is the
        /// schematic new spec texts attach to, or null.
        /// </summary>
        public static SchmConn SetWireName(ICircuitDesign design, int cud, SchmConn cvtySchm,
            WireInputData wi, double h, Dictionary<string, string> specToWireIds,
            List<AbstractAction> actions, Vector2D moveVec, IFigure cvtTable = null)
        {
            SchmConn result = null;
            // Create and update generate a new id, so an updated wire name never reuses the old
            // one.
            if (cud == 1) //Create
            {
                string id = Generator.NewId();
                result = CreateWireName(design, id, cvtySchm, wi, h, specToWireIds, actions, moveVec, cvtTable);
            }
            else if (cud == 2) //Update
            {
                DeleteWireName(design, cvtySchm, wi, actions);
                string id = Generator.NewId();
                result = CreateWireName(design, id, cvtySchm, wi, h, specToWireIds, actions, moveVec, cvtTable);
            }
            else if (cud == 3) //Delete
            {
                //Wire Name Delete
                DeleteWireName(design, cvtySchm, wi, actions);
            }
            else //Do Nothing
            {
                // The existing wire is found by wi.WireId; when it is missing, nothing is queued
                // and null is returned.
                SchmConn wireSchm = FindQueries.Schm(design, wi.WireId);
                if (wireSchm != null)
                {
                    SchmConn cloneWireSchm = new SchmConn(wireSchm);
                    // Setting Id again keeps the clone's id equal to the original's, so the update
                    // replaces the same entity.
                    cloneWireSchm.Id = wireSchm.Id;
                    // The original's keys are enumerated while ids are removed from the clone, so
                    // the enumeration is not changed during the loop.
                    foreach (string wSchmId in wireSchm.ChildIds.Keys)
                    {
                        cloneWireSchm.RmvChildId(wSchmId);
                        DeleteElement(design, wSchmId, actions);
                    }

                    actions.Add(new UpdateEntityAction(design.CDocument.SchematicConnMgr, wireSchm, cloneWireSchm));
                    result = cloneWireSchm;
                    WhpaContact whpaC =
                        FindQueries.EntityGeneral<WhpaContact>(design, wi.WireId);
                    // The contact is rebuilt from wi, so edited material, CSA or colour values
                    // take effect; the update is queued only when a contact already exists.
                    WhpaContact clopWhpaC = CreateContactEntity(wi.WireId, wi, specToWireIds);
                    if (whpaC != null)
                    {
                        actions.Add(new UpdateEntityAction(design.CDocument.EntityMgr, whpaC, clopWhpaC));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a wire-name text centred in the row's "cit_wire_name" cell, a schematic child of
        /// the cavity, and a WhpaContact. It returns null, queueing nothing, when no contact can be
        /// built for the wire's spec. The text is shifted by moveVec after centring.
        /// </summary>
        private static SchmConn CreateWireName(ICircuitDesign design, string id, SchmConn cvtySchm,
            WireInputData wi, double h, Dictionary<string, string> specToWireIds, List<AbstractAction> actions,
            Vector2D moveVec, IFigure cvtTable = null)
        {
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);
            IRectangle2D cvtySchm_WireName = null;
            // The cell is looked up in the given table figure when there is one, otherwise through
            // the cavity schematic.
            if (cvtTable != null)
                cvtySchm_WireName =
                    EditHelper.FindCellRectInCavityInfoTable(design, cvtTable, "cit_wire_name");
            else
                cvtySchm_WireName =
                    EditHelper.FindCellRectInCavityInfoTable(design, cvtySchm, "cit_wire_name");
            Vector2D mag = new Vector2D(0, 0);
            TextFigure text = new TextFigure(wi.Name, new PointD(0, 0), h);
            text.FillColor = Color.Cyan;
            text.Category = (int) EntityType.ConnectorCavityWireName;
            text.UniqueName = id;


            // The text's bounds are measured through the view handler, so centring uses the
            // rendered size; SetBoundBoxes stores them before the move.
            Rectangle2D revTxtBnd = FigureItemUtil.GetTextBoundBox(text, design.Presentor.View.ViewHandler);
            text.SetBoundBoxes(revTxtBnd);
            if (cvtySchm_WireName != null)
            {
                // Moves the text's centre onto the cell's centre: a cell centre of (20, -7) and a
                // text centre of (3, 1) give a move of (17, -8). Without a cell the text stays at
                // the origin.
                mag.X = cvtySchm_WireName.CenterX - revTxtBnd.CenterX;
                mag.Y = cvtySchm_WireName.CenterY - revTxtBnd.CenterY;
            }
            else
            {
                mag.X = 0;
                mag.Y = 0;
            }

            text.Move(mag);
            // Applied after centring, so the text keeps its place relative to a cell that is also
            // shifted by moveVec.
            if (moveVec.X != 0 || moveVec.Y != 0)
            {
                text.Move(moveVec);
            }

            // The name's schematic is typed ConnectorCavityWireName and is parented to the cavity
            // text's schematic.
            SchmConn schm = new SchmConn(id, "",
                EntityType.ConnectorCavityWireName);
            schm.ParentId = cvtySchm.Id;
            cvtySchm.AddChildId(schm);

            // The contact needs a library wire id for its spec; the queued actions add it first,
            // then the schematic and the text.
            WhpaContact whpaC = CreateContactEntity(id, wi, specToWireIds);
            if (whpaC == null) return null;
            ISelectionService ss = design.Presentor.SelectionService;
            actions.Add(new CreateEntityAction(design.CDocument.EntityMgr, whpaC));
            actions.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, schm));
            actions.Add(new CreateFigureOnLayerAction(text, layer, ss));


            return schm;
        }

        /// <summary>
        /// Removes the wire id from the cavity's children, then queues deletion of the wire and of
        /// every sub-element listed in its ChildIds. When the wire schematic is not found, only the
        /// id removal happens.
        /// </summary>
        private static void DeleteWireName(ICircuitDesign design, SchmConn cvtySchm,
            WireInputData wi, List<AbstractAction> actions)
        {
            string wId = wi.WireId;
            // Removal from cvtySchm happens before the lookup, so the cavity drops the id even
            // when the wire schematic no longer exists.
            cvtySchm.RmvChildId(wId);
            SchmConn wSchm = FindQueries.Schm(design, wId);
            if (wSchm == null) return;

            // The wire itself is queued before its spec texts.
            DeleteElement(design, wId, actions);
            foreach (string subId in wSchm.ChildIds.Keys)
            {
                DeleteElement(design, subId, actions);
            }
        }

        /// <summary>
        /// Queues deletion of everything registered under one id: the contact when present, the
        /// schematic, and the figure with that name on the Connector layer. Nothing is queued when
        /// no schematic has the id.
        /// </summary>
        private static void DeleteElement(ICircuitDesign design, string id, List<AbstractAction> actions)
        {
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);
            SchmConn wSchm = FindQueries.Schm(design, id);
            if (wSchm == null) return;
            WhpaContact whpaC =
                FindQueries.EntityGeneral<WhpaContact>(design, id);
            // Spec texts have no contact entity, so this branch is skipped for them.
            if (whpaC != null)
            {
                actions.Add(new DeleteEntityAction(design.CDocument.EntityMgr, whpaC));
            }

            actions.Add(new DeleteEntityAction(design.CDocument.SchematicConnMgr, wSchm));

            // The figure is found by the same id through the naming rule SetTypes and
            // CreateWireName keep.
            IFigure text = layer.FindFigure(id);
            ISelectionService ss = design.Presentor.SelectionService;
            if (text != null)
            {
                actions.Add(new DeleteFigureOnLayerAction(text, layer, ss));
            }
        }

        /// <summary>
        /// Builds a contact for a wire and resolves its library entry. The spec key joins material,
        /// CSA and colour with no separator, so "M1", "0.5" and "R" give "M10.5R". It returns null
        /// when the key has no library id or the library has no base data for it.
        /// </summary>
        private static WhpaContact CreateContactEntity(string id, WireInputData wi,
            Dictionary<string, string> specToWireIds)
        {
            // Must match the key format of the map OperatorUtil.GetWireSpecs returns; any mismatch
            // yields an empty id and a null contact.
            string spec = wi.Material + wi.Csa + wi.Color;
            String wireLibId = "";
            if (specToWireIds.ContainsKey(spec))
                wireLibId = specToWireIds[spec];

            WhpaContact c = new WhpaContact
            {
                Id = id,
                CavityNumber = wi.CavityNum,
                Name = wi.Name,
                ConnectionName = wi.Name,
                Material = wi.Material,
                Csa = wi.Csa,
                Color = wi.Color,
                AdjLen = wi.AdjLen,
                OptionExpression = wi.OptionExpression,
                Direction = wi.Direction,
                LibraryId = wireLibId
            };

            // The contact is built first but returned only when a library wire backs it.
            if (string.IsNullOrEmpty(wireLibId)) return null;
            LibraryBasis baseData = CircuitDesignPresentor.Helper.Library.DBCommand.FindBaseData(wireLibId);
            if (baseData == null) return null;
            // Revision rules as for sub-parts: empty means 1, and Convert.ToInt32 throws on
            // non-numeric text.
            if (string.IsNullOrEmpty(baseData.Rev))
                c.UsedRevisionNumber = 1;
            else
                c.UsedRevisionNumber = Convert.ToInt32(baseData.Rev);

            return c;
        }

        /// <summary>
        /// Adds one spec text, such as material or colour, to a wire. The text's schematic is a
        /// ConnectorCavityWireOption child of contactSchm under the given tag. The text is centred
        /// vertically in the cell with that tag and aligned horizontally by hAlign: 1 left, 2
        /// centre, 3 right; any other value leaves x unchanged. Every call in this file passes 2.
        /// </summary>
        public static void AddWireSpecElement(ICircuitDesign design,
            SchmConn cavitySchm, SchmConn contactSchm, string val,
            string tag, double h, int hAlign, Color txtColor,
            List<AbstractAction> ats, Vector2D moveVec, IFigure cvtTable = null)
        {
            // Empty values add nothing, so a missing colour leaves its cell blank.
            if (string.IsNullOrEmpty(val)) return;
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);
            // The parent is the wire-name schematic, so deleting a wire through DeleteWireName
            // also reaches these texts.
            SchmConn schm = new SchmConn {ParentId = contactSchm.Id};
            schm.Type = (int) EntityType.ConnectorCavityWireOption;
            // The tag is recorded as the child's value, pairing each spec text with its column.
            contactSchm.ChildIds.Add(schm.Id, tag);

            TextFigure tf = new TextFigure(val, new PointD(0, 0), h);
            tf.UniqueName = schm.Id;
            tf.Category = (int) EntityType.ConnectorCavityWireOption;
            tf.FillColor = txtColor;
            Rectangle2D revTxtBnd = FigureItemUtil.GetTextBoundBox(tf, design.Presentor.View.ViewHandler);
            tf.SetBoundBoxes(revTxtBnd);
            Vector2D mag = new Vector2D(0, 0);
            IRectangle2D cvtSchm_tag = null;
            if (cvtTable != null)
                cvtSchm_tag = EditHelper.FindCellRectInCavityInfoTable(design, cvtTable, tag);
            else
                cvtSchm_tag = EditHelper.FindCellRectInCavityInfoTable(design, cavitySchm, tag);
            // Without a matching cell the text stays at the origin, apart from moveVec.
            if (cvtSchm_tag != null)
            {
                mag.Y = cvtSchm_tag.CenterY - revTxtBnd.CenterY;
                // For right alignment the text's right edge lands on the cell's right edge: a cell
                // right of 70 and a text right of 5 give a move of 65 in x.
                switch (hAlign)
                {
                    case 1:
                        mag.X = cvtSchm_tag.Left - revTxtBnd.Left;
                        break;
                    case 2:
                        mag.X = cvtSchm_tag.CenterX - revTxtBnd.CenterX;
                        break;
                    case 3:
                        mag.X = cvtSchm_tag.Right - revTxtBnd.Right;
                        break;
                }
            }

            // Alignment is applied before moveVec, so a shifted table keeps its texts in their
            // cells.
            tf.Move(mag);

            // As in CreateWireName, the shift is applied only when some component is non-zero.
            if (moveVec.X != 0 || moveVec.Y != 0)
                tf.Move(moveVec);
            ISelectionService ss = design.Presentor.SelectionService;
            ats.Add(new CreateEntityAction(design.CDocument.SchematicConnMgr, schm));
            ats.Add(new CreateFigureOnLayerAction(tf, layer, ss));
        }

        /// <summary>
        /// Top Table
        /// </summary>
        public static Pair<IFigure, List<IFigure>> CreateConnectorTableTopSubject(ICircuitDesign design,
            double x, double y, double rowHeight, List<Pair<double, string>> cols, Color subjectColor)
        {
            // Rectangles go into one compound, while captions stay separate so each gets its own
            // schematic entity.
            List<IFigure> cvties = new List<IFigure>();
            List<IFigure> texts = new List<IFigure>();
            double nextX = x; // Cavity Info Tables are aligned in left of caivty
            // The header occupies y - rowHeight to y, the band the callers leave free by starting
            // data rows at y - rowHeight.
            double nextY = y - rowHeight; // Cavity Info Tables are aligned in top of caivty
            double moveX = x + cols[0].FirstItem;
            double moveY = y;


            int colCount = cols.Count;
            // Captions are picked by column index, so cols may have at most seven entries, in the
            // order CavitySpecCols defines.
            List<string> subjects = new List<string>()
            {
                "CAV", "NAME", "MAT", "CSA", "COL", "OPTION", "ADJ"
            };

            Color revColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor); //Cavity Number Text Color

            // Each cell starts where the previous one ended: at 4.5, column 0 spans x to x + 6.75
            // and column 1 spans x + 6.75 to x + 18.225.
            for (int i = 0; i < colCount; i++)
            {
                if (i > 0)
                {
                    nextX += cols[i - 1].FirstItem;
                }

                moveX = nextX + cols[i].FirstItem;
                RectangleFigure rf = new RectangleFigure(nextX, nextY, moveX, moveY);
                rf.Tag = cols[i].SecondItem;
                rf.StrokeColor = revColor;
                cvties.Add(rf);

                string stg = subjects[i];
                // Caption height is 0.635 of a row height, 2.8575 at 4.5; the caption is measured
                // and then centred in its cell.
                TextFigure tf = new TextFigure(stg, new PointD(x, y), rowHeight * 0.635);
                tf.FillColor = subjectColor;
                Rectangle2D revTxtBnd = FigureItemUtil.GetTextBoundBox(tf, design.Presentor.View.ViewHandler);
                tf.SetBoundBoxes(revTxtBnd);

                texts.Add(tf);

                IRectangle2D rfBnd = rf.FitBox;
                Vector2D mag = new Vector2D(rfBnd.CenterX - revTxtBnd.CenterX, rfBnd.CenterY - revTxtBnd.CenterY);
                tf.Move(mag);
            }

            // The compound holds the cells in column order, so the caller's cell lookups by tag
            // match this layout.
            CompoundFigure cmpF = new CompoundFigure(cvties);
            return new Pair<IFigure, List<IFigure>>(cmpF, texts);
        }
        
        
        /// <summary>
        /// 1:N, N:1 Cell Type * col count Expression
        /// </summary>
        public static Pair<IFigure, IFigure> CreateCavityRow(ICircuitDesign design, string cavityNumber,
            double x, double y, double rowHeight, List<Pair<double, string>> cols, Color cavityColor)
        {
            // Returns the cavity-number text first and the cell compound second; every caller
            // treats FirstItem as the Cavity entity's figure and SecondItem as the table's.
            List<IFigure> figures = new List<IFigure>();
            double nextX = x; // Cavity Info Tables are aligned in left of caivty
            // The row spans y - rowHeight to y with the same column edges as the header, so the
            // cells line up under their captions.
            double nextY = y - rowHeight; // Cavity Info Tables are aligned in top of caivty
            double moveX = x + cols[0].FirstItem;
            double moveY = y;


            int colCount = cols.Count;

            Color revColor = GraphicsHelper
                .GetComplementaryColor(design.Presentor.View.SurfaceColor); //Cavity Number Text Color

            for (int i = 0; i < colCount; i++)
            {
                if (i > 0)
                {
                    nextX += cols[i - 1].FirstItem;
                }

                moveX = nextX + cols[i].FirstItem;

                RectangleFigure rf = new RectangleFigure(nextX, nextY, moveX, moveY);
                rf.Tag = cols[i].SecondItem;
                rf.StrokeColor = revColor;
                figures.Add(rf);
            }

            CompoundFigure cmpF = new CompoundFigure(figures);

            // Number height is 0.85 of a row height, 3.825 at 4.5. The number is centred in the
            // first cell, the "cit_cavity_num" column.
            TextFigure tx = new TextFigure(cavityNumber, new PointD(x, y), rowHeight * 0.85);
            tx.FillColor = cavityColor;
            Rectangle2D revTxtBnd = FigureItemUtil.GetTextBoundBox(tx, design.Presentor.View.ViewHandler);
            tx.SetBoundBoxes(revTxtBnd);

            IRectangle2D rfBnd = figures[0].FitBox;
            Vector2D mag = new Vector2D(rfBnd.CenterX - revTxtBnd.CenterX, rfBnd.CenterY - revTxtBnd.CenterY);
            tx.Move(mag);

            // The cell rectangles take revColor, the complement of the view surface colour, while
            // the number takes cavityColor.
            return new Pair<IFigure, IFigure>(tx, cmpF);
        }


        /// <summary>
        /// Builds a three-row block for one cavity: row 1 holds number, name and colour cells; row
        /// 2 holds adjusted length, material and CSA; row 3 is one merged option cell spanning all
        /// three widths. colWidths needs at least three entries. The block is 3 × oneRowHeight
        /// tall, 13.5 at 4.5, and 30.375 wide with GetCavityInfoTableColumnWiths.
        /// </summary>
        public static Pair<IFigure, IFigure> CreateCavityAndCavityInfoTable(ICircuitDesign design,
            string cavityNumber, double x, double y, double oneRowHeight, List<double> colWidths, Color sc)
        {
            // The first rectangle added is the cavity-number cell; the number text is centred on
            // figures[0] below.
            List<IFigure> figures = new List<IFigure>();

            //Row: 1, Col 1
            double nextX = x; // Cavity Info Tables are aligned in left of caivty
            double nextY = y - oneRowHeight; // Cavity Info Tables are aligned in top of cavity
            double moveX = x + colWidths[0];
            double moveY = y;
            figures.Add(new RectangleFigure(nextX, nextY, moveX, moveY)
                {Tag = "cit_cavity_num"});

            nextX = moveX;
            moveX = nextX + colWidths[1];

            //Row:1, Col 2
            figures.Add(new RectangleFigure(nextX, nextY, moveX, moveY)
                {Tag = "cit_wire_name"});
            nextX = moveX;
            moveX = nextX + colWidths[2];

            //Row:1, Col 3
            figures.Add(new RectangleFigure(nextX, nextY, moveX, moveY)
                {Tag = "cit_wire_color"});

            // Row 2 reuses the row-1 column edges, so its cells stack exactly under those of row
            // 1.
            nextX = x;
            nextY = y - oneRowHeight * 2;
            moveX = x + colWidths[0];
            moveY = y - oneRowHeight;

            //Row:2, Col 1
            figures.Add(new RectangleFigure(nextX, nextY, moveX, moveY)
                {Tag = "cit_wire_adj_len"});


            nextX = moveX;
            moveX = nextX + colWidths[1];

            //Row:2, Col 2
            figures.Add(new RectangleFigure(nextX, nextY, moveX, moveY)
                {Tag = "cit_wire_mat"});


            nextX = moveX;
            moveX = nextX + colWidths[2];

            //Row:2, Col 3
            figures.Add(new RectangleFigure(nextX, nextY, moveX, moveY)
                {Tag = "cit_wire_csa"});

            // The merged option cell spans the total of the three widths.
            nextX = x;
            nextY = y - oneRowHeight * 3;
            moveX = x + colWidths[0] + colWidths[1] + colWidths[2];
            moveY = y - oneRowHeight * 2;

            //Row:3, Col 1 ~ 3 Merge

            figures.Add(new RectangleFigure(nextX, nextY, moveX, moveY)
                {Tag = "cit_optexp"});


            // Every cell takes the stroke colour sc passed in.
            foreach (IFigure f in figures)
            {
                f.StrokeColor = sc;
            }

            CompoundFigure cmpF = new CompoundFigure(figures);


            // The number text is red whatever sc is, and it is centred in the first cell.
            TextFigure tx = new TextFigure(cavityNumber, new PointD(x, y), oneRowHeight * 0.85);
            tx.FillColor = Color.Red;
            Rectangle2D revTxtBnd = FigureItemUtil.GetTextBoundBox(tx, design.Presentor.View.ViewHandler);
            tx.SetBoundBoxes(revTxtBnd);

            IRectangle2D rfBnd = figures[0].FitBox;
            Vector2D mag = new Vector2D(rfBnd.CenterX - revTxtBnd.CenterX, rfBnd.CenterY - revTxtBnd.CenterY);
            tx.Move(mag);

            // Same order as CreateCavityRow: the text first and the compound second, matching how
            // CreateCavityAndTables reads the pair.
            return new Pair<IFigure, IFigure>(tx, cmpF);
        }
    }
}
